/*
 * Ship shop. Holding E inside the trigger opens a panel. Each purchase method takes its price as
 * an argument, charges PlayerStats only when money covers it, and stores the choice there. Update
 * copies the six sale sprites into preview images every frame and shows the part group for the
 * current hull size.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShipTrader : MonoBehaviour
{
    public Image mask1;  
    public Image mask2;
    public Image proaB1;
    public Image proaB2;
    public Image proaS1;
    public Image proaS2;
    


    /// <summary>
    /// Each sprite is both shown in its preview image and stored into PlayerStats when bought.
    /// </summary>
    public Sprite mask1SPR, mask2SPR, proaB1SPR, proaB2SPR, proaS1SPR, proaS2SPR;
    
    public GameObject panel;
    public GameObject BigShipStuffs;
    public GameObject SmallShipStuffs;
    /// <summary>
    /// Set by the hull purchases and read by Update every frame. It does not read shipSize back, so
    /// its serialized value applies until a purchase.
    /// </summary>
    public bool bigShip;

    void Start()
    {
        
    }

    void Update()
    {
        mask1.sprite = mask1SPR;
        mask2.sprite = mask2SPR;
        proaB1.sprite = proaB1SPR;
        proaB2.sprite = proaB2SPR;
        proaS1.sprite = proaS1SPR;
        proaS2.sprite = proaS2SPR;
        

        // Exactly one of the two groups is active at any time.
        if (bigShip)
        {
            BigShipStuffs.SetActive(true);
            SmallShipStuffs.SetActive(false);
        }
        else
        {
            BigShipStuffs.SetActive(false);
            SmallShipStuffs.SetActive(true);
        }
    }


    /// <summary>
    /// Example: with 3000 money, SmallShip(2500) leaves 500 and sets shipSize to 1, while
    /// SmallShip(3500) changes nothing. A price equal to the balance is accepted.
    /// </summary>
    public void SmallShip(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;
            PlayerStats.Instance.shipSize = 1;
            bigShip = false;
        }
    }

    public void BigShip(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;
            PlayerStats.Instance.shipSize = 2;
            bigShip = true;
        }
    }

    /// <summary>
    /// The bought mask replaces whatever mascara held before, including a mask bought earlier.
    /// </summary>
    public void MaskOne(int money) 
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.mascara = mask1SPR;

        }   
    }
    public void MaskTwo(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.mascara = mask2SPR;

        }
    }

    /// <summary>
    /// All four bow methods write the same estrivor field, so the last one bought replaces any
    /// earlier one, S or B.
    /// </summary>
    public void ProaSOne(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.estrivor = proaS1SPR;

        }
    }

    public void ProaSTwo(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.estrivor = proaS2SPR;

        }
    }

    public void ProaBOne(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.estrivor = proaB1SPR;

        }
    }

    public void ProaBTwo(int money)
    {
        if (PlayerStats.Instance.money >= money)
        {
            PlayerStats.Instance.money -= money;

            PlayerStats.Instance.estrivor = proaB2SPR;

        }
    }

    /// <summary>
    /// Hides the panel; the stay callback reopens it on a later step if E is still held inside the
    /// trigger.
    /// </summary>
    public void Close()
    {
        panel.SetActive(false);
    }

    /// <summary>
    /// Only the stay callback opens the panel, since E is usually pressed after the player has
    /// already entered. E is read as held, since physics steps and frames don't line up one to one.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKey(KeyCode.E))
        {
            panel.SetActive(true);
        }
    }
}
