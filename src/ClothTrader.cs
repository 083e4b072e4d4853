/*
 * Runs a paid outfit shop for the player. Standing in this object's trigger and holding E opens
 * the panel. While the panel is open, Update keeps the price label and the two preview images
 * matched to PlayerStats.genero. Each purchase method checks PlayerStats.money against the single
 * requiredMoney price and deducts it. It then writes the chosen sprites both onto PlayerStats'
 * live renderers and into its stored sprite fields. Body options replace the torso, both arms and
 * both legs; head options replace the head, plus the suplement slot for genero 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothTrader : MonoBehaviour
{
    /// <summary>
    /// Rewritten every frame with the price, so requiredMoney 250 shows "$ 250" even while the
    /// panel is hidden.
    /// </summary>
    public Text text;
    public GameObject panel;
    public Image imagen1;
    public Image imagen2;
    /// <summary>
    /// One price shared by all four purchase options, so changing it changes the cost of every
    /// option.
    /// </summary>
    public int requiredMoney;
    /// <summary>
    /// Male sprites for option one. The same arm sprites go to both arms, and the same leg sprites
    /// go to both legs.
    /// </summary>
    [Header("Sprites1")]
    public Sprite bodySprite;
    public Sprite armSprite1;
    public Sprite armSprite2;
    public Sprite legSprite1;
    public Sprite legSprite2;
    public Sprite head1;
    /// <summary>
    /// Male sprites for option two, used by BodyopcionTwo and HeeadopcionTwo.
    /// </summary>
    [Header("Sprites2")]
    public Sprite body2Sprite;
    public Sprite arm2Sprite1;
    public Sprite arm2Sprite2;
    public Sprite leg2Sprite1;
    public Sprite leg2Sprite2;
    public Sprite head2;
    /// <summary>
    /// Female sprites for option one. Unlike the male sets, the right (FR) and left (FL) legs take
    /// separate sprites. The two head sprites fill the head and suplement slots.
    /// </summary>
    [Header("Sprites1Female1")]
    public Sprite FbodySprite1;
    public Sprite Farm1Sprite1;
    public Sprite Farm2Sprite1;
    public Sprite FRleg1Sprite1;
    public Sprite FRleg2Sprite1;
    public Sprite FLleg1Sprite1;
    public Sprite FLleg2Sprite1;
    public Sprite F1Head1;
    public Sprite F2Head1;

    /// <summary>
    /// Female sprites for option two, laid out like the group above and used by the two option-two
    /// methods.
    /// </summary>
    [Header("Sprites1Female1")]
    public Sprite FbodySprite2;
    public Sprite Farm1Sprite2;
    public Sprite Farm2Sprite2;
    public Sprite FRleg1Sprite2;
    public Sprite FRleg2Sprite2;
    public Sprite FLleg1Sprite2;
    public Sprite FLleg2Sprite2;
    public Sprite F1Head2;
    public Sprite F2Head2;
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start so the shop only appears through OnTriggerStay2D.
        panel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "$ " + requiredMoney.ToString();
        // The preview images show each option's torso for the current genero. A genero other than
        // 0 or 1 leaves whatever sprites were last set.
        if (PlayerStats.Instance.genero == 0)
        {
            imagen1.sprite = bodySprite;
            imagen2.sprite = body2Sprite;
        }
        if (PlayerStats.Instance.genero == 1)
        {
            imagen1.sprite = FbodySprite1;
            imagen2.sprite = FbodySprite2;

        }
    }
    public void BodyopcionOne()
    {
        // Equal counts as enough: money 100 with requiredMoney 100 buys and leaves 0, while 99
        // buys nothing.
        if(PlayerStats.Instance.money >= requiredMoney){
            if (PlayerStats.Instance.genero == 0)
            {
                // The deduction sits inside each genero branch, so a genero outside 0 and 1 costs
                // nothing and changes nothing. Only one branch runs, because genero is not changed
                // between the two checks.
                PlayerStats.Instance.money -= requiredMoney;
                // The renderer assignments change what is drawn now. The matching stored fields
                // set below keep the same sprites recorded in PlayerStats.
                PlayerStats.Instance.rArmSprite1.sprite = armSprite1;
                PlayerStats.Instance.rArmSprite2.sprite = armSprite2;
                PlayerStats.Instance.lArmSprite1.sprite = armSprite1;
                PlayerStats.Instance.lArmSprite2.sprite = armSprite2;
                PlayerStats.Instance.lLegSprite2.sprite = legSprite2;
                PlayerStats.Instance.lLegSprite1.sprite = legSprite1;
                PlayerStats.Instance.rLegSprite2.sprite = legSprite2;
                PlayerStats.Instance.rLegSprite1.sprite = legSprite1;
                PlayerStats.Instance.torsoSprite.sprite = bodySprite;
                PlayerStats.Instance.rArm1 = armSprite1;
                PlayerStats.Instance.rArm2 = armSprite2;
                PlayerStats.Instance.lArm1 = armSprite1;
                PlayerStats.Instance.lArm2 = armSprite2;
                PlayerStats.Instance.lLeg2 = legSprite2;
                PlayerStats.Instance.lLeg1 = legSprite1;
                PlayerStats.Instance.rLeg2 = legSprite2;
                PlayerStats.Instance.rLeg1 = legSprite1;
                PlayerStats.Instance.torso = bodySprite;
            }
            if (PlayerStats.Instance.genero == 1)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.rArmSprite1.sprite = Farm1Sprite1;
                PlayerStats.Instance.rArmSprite2.sprite = Farm2Sprite1;
                PlayerStats.Instance.lArmSprite1.sprite = Farm1Sprite1;
                PlayerStats.Instance.lArmSprite2.sprite = Farm2Sprite1;
                PlayerStats.Instance.lLegSprite2.sprite = FLleg2Sprite1;
                PlayerStats.Instance.lLegSprite1.sprite = FLleg1Sprite1;
                PlayerStats.Instance.rLegSprite2.sprite = FRleg2Sprite1;
                PlayerStats.Instance.rLegSprite1.sprite = FRleg1Sprite1;
                PlayerStats.Instance.torsoSprite.sprite = FbodySprite1;
                PlayerStats.Instance.rArm1 = Farm1Sprite1;
                PlayerStats.Instance.rArm2 = Farm2Sprite1;
                PlayerStats.Instance.lArm1 = Farm1Sprite1;
                PlayerStats.Instance.lArm2 = Farm2Sprite1;
                PlayerStats.Instance.lLeg2 = FLleg2Sprite1;
                PlayerStats.Instance.lLeg1 = FLleg1Sprite1;
                PlayerStats.Instance.rLeg2 = FRleg2Sprite1;
                PlayerStats.Instance.rLeg1 = FRleg1Sprite1;
                PlayerStats.Instance.torso = FbodySprite1;
            }
        }
    }
    public void FemaleChangeOne()
    {
    }
    /// <summary>
    /// Same flow as BodyopcionOne, using the option-two sprite groups at the same price.
    /// </summary>
    public void BodyopcionTwo()
    {
        if (PlayerStats.Instance.money >= requiredMoney)
        {
            if (PlayerStats.Instance.genero == 0)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.rArmSprite1.sprite = arm2Sprite1;
                PlayerStats.Instance.rArmSprite2.sprite = arm2Sprite2;
                PlayerStats.Instance.lArmSprite1.sprite = arm2Sprite1;
                PlayerStats.Instance.lArmSprite2.sprite = arm2Sprite2;
                PlayerStats.Instance.lLegSprite2.sprite = leg2Sprite2;
                PlayerStats.Instance.lLegSprite1.sprite = leg2Sprite1;
                PlayerStats.Instance.rLegSprite2.sprite = leg2Sprite2;
                PlayerStats.Instance.rLegSprite1.sprite = leg2Sprite1;
                PlayerStats.Instance.torsoSprite.sprite = body2Sprite;
                PlayerStats.Instance.rArm1 = arm2Sprite1;
                PlayerStats.Instance.rArm2 = arm2Sprite2;
                PlayerStats.Instance.lArm1 = arm2Sprite1;
                PlayerStats.Instance.lArm2 = arm2Sprite2;
                PlayerStats.Instance.lLeg2 = leg2Sprite2;
                PlayerStats.Instance.lLeg1 = leg2Sprite1;
                PlayerStats.Instance.rLeg2 = leg2Sprite2;
                PlayerStats.Instance.rLeg1 = leg2Sprite1;
                PlayerStats.Instance.torso = body2Sprite;
            }
            if (PlayerStats.Instance.genero == 1)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.rArmSprite1.sprite = Farm1Sprite2;
                PlayerStats.Instance.rArmSprite2.sprite = Farm2Sprite2;
                PlayerStats.Instance.lArmSprite1.sprite = Farm1Sprite2;
                PlayerStats.Instance.lArmSprite2.sprite = Farm2Sprite2;
                PlayerStats.Instance.lLegSprite2.sprite = FLleg2Sprite2;
                PlayerStats.Instance.lLegSprite1.sprite = FLleg1Sprite2;
                PlayerStats.Instance.rLegSprite2.sprite = FRleg2Sprite2;
                PlayerStats.Instance.rLegSprite1.sprite = FRleg1Sprite2;
                PlayerStats.Instance.torsoSprite.sprite = FbodySprite2;
                PlayerStats.Instance.rArm1 = Farm1Sprite2;
                PlayerStats.Instance.rArm2 = Farm2Sprite2;
                PlayerStats.Instance.lArm1 = Farm1Sprite2;
                PlayerStats.Instance.lArm2 = Farm2Sprite2;
                PlayerStats.Instance.lLeg2 = FLleg2Sprite2;
                PlayerStats.Instance.lLeg1 = FLleg1Sprite2;
                PlayerStats.Instance.rLeg2 = FRleg2Sprite2;
                PlayerStats.Instance.rLeg1 = FRleg1Sprite2;
                PlayerStats.Instance.torso = FbodySprite2;
            }
        }
    }
    /// <summary>
    /// Male heads change one slot. Female heads change two slots, head and suplement, each on both
    /// the renderer and the stored field.
    /// </summary>
    public void HeeadopcionOne()
    {
        if (PlayerStats.Instance.money >= requiredMoney)
        {
            if (PlayerStats.Instance.genero == 0)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.headSprite.sprite = head1;
                PlayerStats.Instance.head = head1;
            }
            if (PlayerStats.Instance.genero == 1)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.headSprite.sprite = F1Head1;
                PlayerStats.Instance.suplement.sprite = F2Head1;
                PlayerStats.Instance.head = F1Head1;
                PlayerStats.Instance.suplementitem = F2Head1;

            }
        }
    }
    /// <summary>
    /// Option-two counterpart of HeeadopcionOne, charging the same requiredMoney.
    /// </summary>
    public void HeeadopcionTwo()
    {
        if (PlayerStats.Instance.money >= requiredMoney)
        {
            if (PlayerStats.Instance.genero == 0)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.headSprite.sprite = head2;
                PlayerStats.Instance.head = head2;
            }
            if (PlayerStats.Instance.genero == 1)
            {
                PlayerStats.Instance.money -= requiredMoney;
                PlayerStats.Instance.headSprite.sprite = F1Head2;
                PlayerStats.Instance.suplement.sprite = F2Head2;
                PlayerStats.Instance.head = F1Head2;
                PlayerStats.Instance.suplementitem = F2Head2;

            }
        }
    }
    /// <summary>
    /// Hides the panel. If the player is still in the trigger holding E, the next stay callback
    /// shows it again.
    /// </summary>
    public void Close()
    {
        panel.SetActive(false);
    }
    /// <summary>
    /// E is read as held, not as pressed this frame, since a stay callback runs on physics steps,
    /// which don't line up with frames one to one.
    /// </summary>
    public void OnTriggerStay2D(Collider2D other)
    {
        // The tag check keeps other colliders in the trigger from opening the shop.
        if (other.tag == "Player" && Input.GetKey(KeyCode.E))
        {
            panel.SetActive(true);
        }
    }
}
