using UnityEngine;
using UnityEngine.UI;
using TMPro;


//weapons seller region
public class WeaponsSeller : MonoBehaviour
{
    // avaible weapons
    public Sprite gun1;
    public Sprite gun2;
    public Sprite sword1;
    public Sprite sword2;
    public Sprite clima1;
    public Sprite clima2;
    public Sprite noWeapond;

    //UI
    public Image img1;
    public Image img2;
    public int moneyRequired;
    public GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //if not civilian style, replace image buy
        if(PlayerStats.Instance.estiloDePelea != 1 || PlayerStats.Instance.estiloDePelea != 3 || PlayerStats.Instance.estiloDePelea != 5)
        {
            img1.sprite = noWeapond;
            img2.sprite = noWeapond;
        }

        //if is other fight style, replace image buy
        if(PlayerStats.Instance.estiloDePelea == 1)
        {
            img1.sprite = sword1;
            img2.sprite = sword2;
        }
        if (PlayerStats.Instance.estiloDePelea == 3)
        {
            img1.sprite = gun1;
            img2.sprite = gun2;
        }

        if (PlayerStats.Instance.estiloDePelea == 5)
        {
            img1.sprite = clima1;
            img2.sprite = clima2;
        }
    }

    /// <summary>
    /// Refused, with no charge, below the price or for a style with no weapon (only 1, 3 and 5 have one).
    /// </summary>
    public void WapondSellerOne()
    {
        //buy weapon selected in panel
        if (PlayerStats.Instance.money < moneyRequired || (PlayerStats.Instance.estiloDePelea != 1 && PlayerStats.Instance.estiloDePelea != 3 && PlayerStats.Instance.estiloDePelea != 5))
        {
            return;
        }
        PlayerStats.Instance.money = PlayerStats.Instance.money - moneyRequired;

        //replace final weapon sprite
        if(PlayerStats.Instance.estiloDePelea == 1)
        {
            PlayerGunAndSword.instance.spr.sprite = sword1;
        }

        if (PlayerStats.Instance.estiloDePelea == 3)
        {
            PlayerGunAndSword.instance.spr.sprite = gun1;
        }

        if (PlayerStats.Instance.estiloDePelea == 5)
        {
            PlayerGunAndSword.instance.spr.sprite = clima1;
        }

    }

    /// <summary>
    /// Same as the first offer, but equips the second sprite of the current style.
    /// </summary>
    public void WapondSellerTwo()
    {
        if (PlayerStats.Instance.money < moneyRequired || (PlayerStats.Instance.estiloDePelea != 1 && PlayerStats.Instance.estiloDePelea != 3 && PlayerStats.Instance.estiloDePelea != 5))
        {
            return;
        }
        PlayerStats.Instance.money = PlayerStats.Instance.money - moneyRequired;

        if (PlayerStats.Instance.estiloDePelea == 1)
        {
            PlayerGunAndSword.instance.spr.sprite = sword2;
        }

        if (PlayerStats.Instance.estiloDePelea == 3)
        {
            PlayerGunAndSword.instance.spr.sprite = gun2;
        }

        if (PlayerStats.Instance.estiloDePelea == 5)
        {
            PlayerGunAndSword.instance.spr.sprite = clima2;
        }
    }

    public void Close()
    {
        panel.SetActive(false);
    }

    /// <summary>
    /// The panel only opens, it is never closed here; Close must be wired to a UI button. E is read
    /// as held, since physics steps and frames don't line up one to one.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKey(KeyCode.E))
        {
            panel.SetActive(true);
        }
    }
}
