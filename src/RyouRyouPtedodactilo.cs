/*
 * Gives the player a second beast-transformation skill set. Start caches the player and PlayerMain
 * objects once and moves this object under PlayerMain. Update polls input for a hybrid form
 * available at any tier, plus three skills gated by desbloqueables and positive stamina. Setting
 * active makes Update run PowerDuration, which ends the form after powerUp seconds and restores
 * attack, speed and the attack circle. Doriki-priced handlers raise the tier or extend powerUp,
 * and the component destroys itself once PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;

public class RyouRyouPtedodactilo : MonoBehaviour
{
    Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject headPtero;
    public GameObject pteroWaveFall;
    public GameObject zoanForm;

    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    [Header("PhoenixMale")]
    public Sprite leg;
    public Sprite Arm1, Arm2, torso, head, tail;
    [Header("PhoenixMale")]
    public Sprite FArm1;
    public Sprite FArm2, FlegR, FlegL, Ftorso, Fhead, FHair;

    [Header("GearPower")]
    public float powerUpLimit;
    [Header("GearPower")]
    public float powerUp;
    public bool active;

    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        this.transform.parent = playerMain.transform;
        // Starts with no form running, so PowerDuration is not called until a skill sets active.
        active = false;
    }
    void Update()
    {
        // player and playerMain are the objects cached in Start; only their positions are used
        // here, refreshed each frame.
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        this.transform.position = new Vector3(playerMain.transform.position.x, playerMain.transform.position.y, playerMain.transform.position.z);

        // The hybrid form is offered at tier 0. Higher skills need desbloqueables of 1, 2 and 3
        // respectively, and each also needs stamina above zero.
        if (PlayerStats.Instance.stamina > 0)
        {
            HibridForm();
        }
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            JumpAttack();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            HeadAttack();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ZoanForm();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            powerUp = 0;
            Destroy(this.gameObject);
        }
        if (active)
        {
            PowerDuration();
        }
    }
    public void HibridForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            AttackCircle.SetActive(true);
            active = true;
            Hibrid();
        }
    }
    public void JumpAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // An airborne S press spawns the wave at the attack circle and then enters the hybrid form
        // through Hibrid. It therefore costs Hibrid's 10 stamina, applies its sprites and speed 7,
        // and starts the form timer, but it does not switch the attack circle on itself.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            active = true;
            Instantiate(pteroWaveFall, AttackCircle.transform.position, Quaternion.identity);
            Hibrid();
        }
    }
    public void HeadAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires when S is pressed with either arrow held. While airborne with tier 2 unlocked, the
        // same press also runs JumpAttack, and the two together spend 35 stamina.
        if ((Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow)) || (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow)))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(headPtero, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Needs Q held, Down pressed and the player grounded. It spends 50 stamina and starts the
        // form timer.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded)
        {
            AttackCircle.SetActive(true);
            active = true;
            PlayerStats.Instance.stamina -= 50;

            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
            PlayerMove.Instance.Desactivate();
        }
    }
    public void PowerDuration()
    {
        // Elapsed seconds build up until they exceed powerUp; with powerUp raised to 10 by two
        // upgrades, the form lasts just over 10 seconds. The timer resets to 0 when the form ends,
        // so the next activation starts from the beginning.
        powerUpLimit += Time.deltaTime * 1;
        if (powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;

            PlayerStats.Instance.Aparence();

            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;
            PlayerMove.Instance.speed = 5f;
            AttackCircle.SetActive(false);
        }
    }
    public void Hibrid()
    {
        // genero 0 takes the male sprite set and 1 takes the female set, which also replaces the
        // suplement sprite; other values change no sprites.
        if (PlayerStats.Instance.genero == 0)
        {//male
            PlayerStats.Instance.rArmSprite1.sprite = Arm1;
            PlayerStats.Instance.rArmSprite2.sprite = Arm2;
            PlayerStats.Instance.lArmSprite1.sprite = Arm1;
            PlayerStats.Instance.lArmSprite2.sprite = Arm2;

            PlayerStats.Instance.lLegSprite2.sprite = leg;
            PlayerStats.Instance.rLegSprite2.sprite = leg;
            PlayerStats.Instance.headSprite.sprite = head;
            PlayerStats.Instance.torsoSprite.sprite = torso;
        }// fim male
        if (PlayerStats.Instance.genero == 1)
        {//female
            PlayerStats.Instance.rArmSprite1.sprite = FArm1;
            PlayerStats.Instance.rArmSprite2.sprite = FArm2;
            PlayerStats.Instance.lArmSprite1.sprite = FArm1;
            PlayerStats.Instance.lArmSprite2.sprite = FArm2;

            PlayerStats.Instance.lLegSprite2.sprite = FlegL;
            PlayerStats.Instance.rLegSprite2.sprite = FlegR;
            PlayerStats.Instance.headSprite.sprite = Fhead;
            PlayerStats.Instance.suplement.sprite = FHair;
            PlayerStats.Instance.torsoSprite.sprite = Ftorso;
        }//fim female
        // Rebuilt from base ATK, so repeated hybrid activations do not stack.
        PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
        PlayerStats.Instance.stamina -= 10;
        PlayerMove.Instance.speed = 7f;
    }

    public void OpenButton()
    {
        // Each call flips openPanel and shows or hides the upgrade panel to match.
        if (openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }

        if (openPanel)
        {
            upgradePanel.SetActive(true);
        }
        else
        {
            upgradePanel.SetActive(false);
        }
    }
    public void UnlokeFirst()
    {
        // Tiers cost 150, 350 and 550 doriki. Each sets desbloqueables outright and destroys the
        // buttons of its own and lower tiers.
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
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
    public void IncreaseGearDuration()
    {
        // 50 doriki buys 5 more seconds of powerUp and adds 3 to ZoanLimit.instance.powerUpLimit.
        if (PlayerStats.Instance.doriki >= 50)
        {
            powerUp = powerUp + 5f;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
            ZoanLimit.instance.powerUpLimit += 3;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching a trigger tagged RumbleBall spawns the zoan prefab at the player at no cost and
        // without starting the form timer.
        if (collision.tag == "RumbleBall")
        {
            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
        }
    }
}
