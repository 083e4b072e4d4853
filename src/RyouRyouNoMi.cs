/*
 * Adds beast-transformation skills to the player. Start and Update find the player, PlayerMain and
 * Torso objects by tag and keep this object on PlayerMain. Update polls input for a hybrid form
 * that needs no tier, plus three skills gated by desbloqueables and positive stamina. The two
 * forms set active, which makes Update run PowerDuration: it counts seconds in powerUpLimit until
 * they pass powerUp, then restores appearance, attack, speed and the attack circle. Doriki-priced
 * handlers raise the tier or lengthen powerUp, and the component destroys itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;

public class RyouRyouNoMi : MonoBehaviour
{
    Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject claws;
    public GameObject tailAtk;
    public GameObject zoanForm;

    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;
    GameObject torsoATK;

    [Header("PhoenixMale")]
    public Sprite leg;
    public Sprite Arm1, Arm2, torso, head, tail;
    [Header("PhoenixMale")]
    public Sprite FArm1;
    public Sprite FArm2, FlegR, FlegL, Ftorso, Fhead, FHair;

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
    public bool active;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        torsoATK = GameObject.FindGameObjectWithTag("Torso");

        this.transform.parent = playerMain.transform;
        openPanel = false;
    }
    void Update()
    {
        // The references are looked up again every frame, so objects replaced or re-tagged while
        // this component runs are picked up on the next frame.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        torsoATK = GameObject.FindGameObjectWithTag("Torso");

        // Copies PlayerMain's position every frame on top of the parenting done in Start.
        this.transform.position = new Vector3(playerMain.transform.position.x, playerMain.transform.position.y, playerMain.transform.position.z);

        if (PlayerStats.Instance.stamina > 0)
        {
            HibridForm();
        }
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            ClawAttack();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            JumpTail();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ZoanForm();
        }
        // powerUp is zeroed before Destroy. If a form is still active, the PowerDuration call just
        // below finds elapsed time above 0 and restores the normal state in this same frame.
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

        // Available at tier 0 while stamina is above zero; costs 10 stamina inside Hibrid.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            AttackCircle.SetActive(true);
            active = true;
            Hibrid();
        }
    }
    public void ClawAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires when S is pressed with either Left or Right held. Once tier 2 is unlocked, an
        // airborne S press with an arrow held also runs JumpTail, so both fire and together spend
        // 25 stamina.
        if ((Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow)) || (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow)))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0f;
            PlayerStats.Instance.stamina -= 10;
            // totalATK becomes base ATK plus 10. It returns to ATK only when PowerDuration ends an
            // active form.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            Instantiate(claws, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void JumpTail()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerMove.Instance.speed = 0f;
            PlayerStats.Instance.stamina -= 15;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 15;

            GameObject tail = Instantiate(tailAtk, AttackCircle.transform.position, Quaternion.identity);
            // The tail is spawned at the attack circle, then moved 0.34 units below the torso. It
            // is parented to the torso so it follows the torso's motion, and it takes the torso's
            // rotation.
            tail.transform.position = new Vector3(torsoATK.transform.position.x, torsoATK.transform.position.y - 0.34f, transform.position.z);
            tail.transform.parent = torsoATK.transform;
            tail.transform.rotation = torsoATK.transform.rotation;
        }
    }
    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Needs Q held, Down pressed in this frame and the player on the ground.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded)
        {
            AttackCircle.SetActive(true);
            active = true;
            // Setting active starts the PowerDuration timer, so the form ends after powerUp
            // seconds. Activating again while already active does not reset powerUpLimit, so time
            // from the earlier start still counts.
            PlayerStats.Instance.stamina -= 50;

            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
            PlayerMove.Instance.Desactivate();
        }
    }
    public void PowerDuration()
    {
        // Adds this frame's seconds. With powerUp at 5 and 60 frames per second, the form ends
        // after about 300 frames; with powerUp at 0, the first call already ends it.
        powerUpLimit += Time.deltaTime * 1;
        if (powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;

            PlayerStats.Instance.Aparence();

            // The end-of-form path undoes Hibrid's changes by setting attack back to base ATK and
            // speed from 7 back to 5.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;
            PlayerMove.Instance.speed = 5f;
            AttackCircle.SetActive(false);
        }
    }
    public void Hibrid()
    {
        // Only genero values 0 and 1 swap sprites; any other value still applies the attack,
        // stamina and speed changes below. Only the female branch replaces the suplement sprite.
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
        // Toggles openPanel, then shows the panel when it is true and hides it when it is false.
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
        // Tiers cost 150, 350 or 550 doriki. Each sets desbloqueables directly and removes the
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
        // Each 50 doriki adds 5 seconds to powerUp and 3 to ZoanLimit.instance.powerUpLimit. With
        // 120 doriki, two purchases leave 20 and add 10 seconds.
        if (PlayerStats.Instance.doriki >= 50)
        {
            powerUp = powerUp + 5f;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
            ZoanLimit.instance.powerUpLimit += 3;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // A trigger tagged RumbleBall spawns the zoan prefab at the player with no tier, stamina
        // or grounded check, and without setting active.
        if (collision.tag == "RumbleBall")
        {
            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
        }
    }
}
