/*
 * Draws the player HUD from PlayerStats.Instance every frame once GenderCharacter.Instance reports
 * a selected player. It also runs the upgrade panel: OpenButton toggles it, and each upgrade
 * button trades 50 doriki for +5 on one stat. The bounty box is shown only for faction 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUI : MonoBehaviour
{
    public Image PlayerFace;
    public Sprite faceSprite;

    public Text Doriki;
    public Text bounty;
    public Text Money;

    public Text lp;
    public Text pp;
    public Text atk;
    public Text def;

    public int bountyInt;

    public Image LP;
    public Image Stamina;

    public GameObject Bounty;

    public GameObject upgradePanel;
    public bool openPanel;

    void Start()
    {
        Bounty.SetActive(false);
    }
    void Update()
    {
        // Nothing is drawn before a character has been picked.
        if(GenderCharacter.Instance.playerSelected == true)
        {
            faceSprite = PlayerStats.Instance.headSprite.sprite;
            PlayerFace.sprite = faceSprite;


            // Bar fill is the ratio of current to total: LP 30 of 120 fills 0.25.
            LP.fillAmount = PlayerStats.Instance.LP / PlayerStats.Instance.TotalLP;
            Stamina.fillAmount = PlayerStats.Instance.stamina / PlayerStats.Instance.totalStamina;

            Money.text = "Money: " + PlayerStats.Instance.money.ToString();

            Doriki.text = "Doriki: " + PlayerStats.Instance.doriki.ToString();

            TextStats();

            if(PlayerStats.Instance.faccion == 0)
            {
                Bounty.SetActive(true);
                bounty.text = "Bounty: " + PlayerStats.Instance.bounty.ToString();
            }

            // A faction other than 0 or 1 leaves the bounty box as it was.
            if(PlayerStats.Instance.faccion == 1)
            {
                Bounty.SetActive(false);
            }
        }
    }

    public void TextStats()
    {
        // LP and PP show the totals, while ATK and DEF show the working values.
        lp.text = "LP:" + PlayerStats.Instance.TotalLP.ToString();
        pp.text = "PP:" + PlayerStats.Instance.totalStamina.ToString();
        atk.text = "ATK:" + PlayerStats.Instance.ATK.ToString();
        def.text = "DEF:" + PlayerStats.Instance.DEF.ToString();
    }

    public void OpenButton()
    {
        // Flips the flag, then shows or hides the panel to match it.
        if(openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }

        if(openPanel)
        {
            upgradePanel.SetActive(true);
        }

        if (!openPanel)
        {
            upgradePanel.SetActive(false);
        }
    }

    public void UpLP()
    {
        // Doriki 120 buys two upgrades and leaves 20; a third upgrade is refused.
        if(PlayerStats.Instance.doriki >= 50)
        {
            // Raises only the maximum, so a full bar of 100 drops to about 0.95 until LP is
            // refilled.
            PlayerStats.Instance.TotalLP = PlayerStats.Instance.TotalLP + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
        }

    }
    public void UpPP()
    {
        if (PlayerStats.Instance.doriki >= 50)
        {
            PlayerStats.Instance.totalStamina = PlayerStats.Instance.totalStamina + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
        }
    }
    public void UpATK()
    {
        if (PlayerStats.Instance.doriki >= 50)
        {
            PlayerStats.Instance.ATK = PlayerStats.Instance.ATK + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
        }
    }
    public void UpDEF()
    {
        if (PlayerStats.Instance.doriki >= 50)
        {
            PlayerStats.Instance.DEF = PlayerStats.Instance.DEF + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
        }
    }
}
