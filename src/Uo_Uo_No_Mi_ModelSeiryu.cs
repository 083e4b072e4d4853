/*
 * Drives one fruit's moves for the player. Each frame Update checks stamina and the unlocked tier
 * in desbloqueables, and each move method reads a key combination, spends stamina, raises
 * PlayerStats totalATK and spawns a prefab at the attack circle or at the player. Every move sets
 * active and zeroes powerUpLimit, which starts the shared timer that PowerDuration advances until
 * it passes powerUp; it then restores attack, speed and the circle. Start must run before any
 * move, because it caches the attack circle and the tagged player objects and puts this object
 * under PlayerMain. The panel methods trade doriki for higher tiers and longer power time.
 */
using UnityEngine;

public class Uo_Uo_No_Mi_ModelSeiryu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if more than one instance exists, the most recently awakened one wins.
    /// </summary>
    public static Uo_Uo_No_Mi_ModelSeiryu instance;

    Animator m_Animator;
   
    [Header("Objects")]
    public int desbloqueables;

    public GameObject boroBreath;
    public GameObject cloud;
    public GameObject zoanForm;
    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;

    [Header("PhoenixMale")]
    public Sprite leg;
    public Sprite Arm1;
    public Sprite Arm2;
    public Sprite torso;
    public Sprite head;
    public Sprite tail;

    [Header("PhoenixMale")]
    public Sprite FArm1;
    public Sprite FArm2;
    public Sprite FlegR;
    public Sprite FlegL;
    public Sprite Ftorso;
    public Sprite Fhead;
    public Sprite FHair;

    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;

    [Header("GearPower")]
    public float powerUpLimit;
    [Header("GearPower")]
    public float powerUp;

    /// <summary>
    /// True while a power is running; Update calls PowerDuration only then.
    /// </summary>
    public bool active;

    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        // Parents this controller to the PlayerMain object, so it moves with the player.
        transform.parent = playerMain.transform;

        active = false;

    }
    void Update()
    {
        if (PlayerStats.Instance.stamina > 0)
        {
            HibridForm();
        }

        // The tiers are cumulative. With desbloqueables at 3, all three checks pass, so
        // BoroBreath, Cloud and ZoanForm each read input every frame.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina>0)
        {
            BoroBreath();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            Cloud();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ZoanForm();
        }

        // Once akumaNoMi reaches 2 this controller removes itself; powerUp is zeroed first, so the
        // duration check below ends a running power this frame, before the object goes.
        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            powerUp = 0;
            Destroy(gameObject);
        }

        if (active == true)
        {
            PowerDuration();
        }
    }

    public void HibridForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Hybrid form needs no unlock; like the tiers it needs stamina above zero.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Q must be held and Up pressed this frame, so holding both keys fires the hybrid only
            // once.
            AttackCircle.SetActive(true);

            active = true;
            powerUpLimit = 0;
            Hibrid();
        }
    }
    public void BoroBreath()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so this reads as S pressed this frame while either horizontal
        // arrow is held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            AttackCircle.SetActive(true);
            active = true;
            powerUpLimit = 0;
            // The only check before this is stamina above zero, so a cast at 5 stamina leaves -10.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;
            // totalATK is rebuilt from base ATK rather than added to, so it replaces the hybrid's
            // +10 with +20 instead of reaching +30.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;

            Instantiate(boroBreath, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void Cloud()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKey(KeyCode.S) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            AttackCircle.SetActive(true);
            active = true;
            powerUpLimit = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;

            GameObject cl = Instantiate(cloud, AttackCircle.transform.position, Quaternion.identity);

            // The cloud is moved right after Instantiate, so it ends one unit above the player
            // rather than at the attack circle.
            cl.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 1, player.transform.position.z);
        }
    }
    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires only while the animator reports the player grounded. Unlike the other moves, it
        // spends no stamina and leaves totalATK alone.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded == true)
        {
            AttackCircle.SetActive(true);
            active = true;
            powerUpLimit = 0;

            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
            PlayerMove.Instance.Desactivate();
        }
    }

    /// <summary>
    /// Adds frame time to powerUpLimit. With powerUp at 10, the power ends on the first frame the
    /// total passes 10 seconds; a new activation before then restarts the count from 0.
    /// </summary>
    public void PowerDuration()
    {
        powerUpLimit += Time.deltaTime;

        if( powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;

            PlayerStats.Instance.Aparence();

            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;
            // Speed returns to 5 here, undoing the 7 that Hibrid sets.
            PlayerMove.Instance.speed = 5f;
            AttackCircle.SetActive(false);
        }
    }

    public void Hibrid()
    {
        // Only genero 0 and 1 have sprite sets. Any other value keeps the current sprites, but the
        // attack, stamina and speed changes below still apply.
        if(PlayerStats.Instance.genero == 0)
        {
            PlayerStats.Instance.rArmSprite1.sprite = Arm1;
            PlayerStats.Instance.rArmSprite2.sprite = Arm2;

            PlayerStats.Instance.lArmSprite1.sprite = Arm1;
            PlayerStats.Instance.lArmSprite2.sprite = Arm2;

            // This set uses one leg sprite for both legs; the genero 1 set has separate left and
            // right legs.
            PlayerStats.Instance.lLegSprite2.sprite = leg;
            PlayerStats.Instance.rLegSprite2.sprite = leg;

            PlayerStats.Instance.headSprite.sprite = head;    
            PlayerStats.Instance.torsoSprite.sprite = torso;
        }

        if (PlayerStats.Instance.genero == 1)
        {
            PlayerStats.Instance.rArmSprite1.sprite = FArm1;
            PlayerStats.Instance.rArmSprite2.sprite = FArm2;

            PlayerStats.Instance.lArmSprite1.sprite = FArm1;
            PlayerStats.Instance.lArmSprite2.sprite = FArm2;

            PlayerStats.Instance.lLegSprite2.sprite = FlegL;
            PlayerStats.Instance.rLegSprite2.sprite = FlegR;

            PlayerStats.Instance.headSprite.sprite = Fhead;

            // Only the genero 1 set fills the suplement slot.
            PlayerStats.Instance.suplement.sprite = FHair;
            PlayerStats.Instance.torsoSprite.sprite = Ftorso;
        }

        // Rebuilt from base ATK, so repeated hybrid activations do not stack.
        PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
        PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 10;
        // Raised from the 5 that PowerDuration restores when the power ends.
        PlayerMove.Instance.speed = 7f;
    }

    //Opcion Desbloqueables AkumaNoMi
    public void OpenButton()
    {
        // Flips openPanel and then shows or hides the panel to match, so each call toggles it.
        if (openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }
        if (openPanel == true)
        {
            upgradePanel.SetActive(true);
        }
        else
        {
            upgradePanel.SetActive(false);
        }
    }
    /// <summary>
    /// Spends 150 doriki only when that much is held; otherwise nothing changes.
    /// </summary>
    public void UnlokeFirst()
    {
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    /// <summary>
    /// Sets the tier to 2 outright, so it can be bought straight from tier 0 for 350 alone. It also
    /// removes the first button.
    /// </summary>
    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    /// <summary>
    /// Tier 3 costs 550 doriki and removes all three buttons, whichever were bought before.
    /// </summary>
    public void UnlokeThird()
    {
        if (PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }

    /// <summary>
    /// Each purchase costs 50 doriki, adds 5 seconds to powerUp and adds 3 to
    /// ZoanLimit.instance.powerUpLimit. With powerUp at 10, one purchase makes it 15.
    /// </summary>
    public void IncreaseGearDuration()
    {
        if(PlayerStats.Instance.doriki >= 50)
        {
            powerUp = powerUp + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
            ZoanLimit.instance.powerUpLimit = ZoanLimit.instance.powerUpLimit + 3;
        }
    }
}
