/*
 * Gives the player hybrid and animal-form skills. Each frame it follows PlayerMain and reads key
 * combinations; on a match it drives the shared Animator, spends stamina, sets totalATK and speed
 * on the singletons and spawns attack prefabs. The hybrid form needs no unlock, while claws, tail
 * and full form are gated by desbloqueables, bought with doriki through the upgrade panel. Hybrid
 * and full form set active, and PowerDuration then counts seconds in powerUpLimit until they pass
 * powerUp. At that point it restores the normal look, attack, speed and attack circle. The
 * component destroys itself once PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class NekoNekoJaguar : MonoBehaviour
{

    private Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;
    public GameObject claws;
    public GameObject tailAtk;
    public GameObject zoanForm;
    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;
    /// <summary>
    /// Found by the Torso tag; TailAtk parents each tail to it.
    /// </summary>
    GameObject torsoATK;

    //PhoenixMale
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
    /// True while the hybrid or full form runs. Update keeps calling PowerDuration until
    /// PowerDuration clears this.
    /// </summary>
    public bool active;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        torsoATK = GameObject.FindGameObjectWithTag("Torso");
        transform.parent = playerMain.transform;
        openPanel = false;
    }

    // Update is called once per frame
    void Update()
    {
        
        // References are looked up again every frame rather than kept from Start, and this
        // object's position is copied from PlayerMain.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        torsoATK = GameObject.FindGameObjectWithTag("Torso");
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
            TailAtk();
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

        if (active == true)
        {
            PowerDuration();
        }

    }
    public void HibridForm()
    {

        m_Animator = PlayerAnimator.instance.anim;
        // Q held with Up pressed starts the hybrid form. It needs no unlock; like the tiers it
        // needs stamina above zero.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            
            AttackCircle.SetActive(true);
            active = true;
            // Hibrid swaps the sprites and applies the bonuses, then PowerDuration runs once right
            // away, so the timer starts counting on the activation frame.
            Hibrid();
            if (active == true)
            {
                PowerDuration();
            }

            if (PlayerStats.Instance.akumaNoMi >= 2)
            {
                powerUp = 0;
                Destroy(this.gameObject);
            }
        }
    }
    public void ClawAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 4);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 10;
            // totalATK is set to base ATK plus 10, which replaces any current bonus instead of
            // adding to it.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(claws, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void TailAtk()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 15;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 15;
            // The tail spawns at the attack circle, then takes the torso as parent and copies its
            // rotation, so it follows the torso.
            GameObject tail = Instantiate(tailAtk, AttackCircle.transform.position, Quaternion.identity);
            tail.transform.parent = torsoATK.transform;
            tail.transform.rotation = torsoATK.transform.rotation;
        }
    }
    public void ZoanForm()
    {
        
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded == true)
        {
            AttackCircle.SetActive(true);
            // This shares active and powerUpLimit with the hybrid form, so activating while a form
            // is running does not restart the timer.
            active = true;
            PlayerStats.Instance.stamina -= 50;
            Instantiate(zoanForm, player.transform.position, Quaternion.identity);
            // Unlike the hybrid form, the full form swaps no sprites here; it spawns the zoanForm
            // prefab and calls PlayerMove.Desactivate.
            PlayerMove.Instance.Desactivate();
        }
    }
    public void PowerDuration()
    {
        // Worked case: with powerUp 5 at 60 frames per second, the form ends on the first frame
        // after about 300 frames push powerUpLimit past 5. With powerUp 0 it ends on the first
        // call.
        powerUpLimit += Time.deltaTime;
        if (powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;
            // Ending restores appearance through Aparence, resets attack to base, sets speed to 5
            // and hides the attack circle, undoing what Hibrid and the attacks set.
            PlayerStats.Instance.Aparence();
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;
            PlayerMove.Instance.speed = 5;
            AttackCircle.SetActive(false);
        }

    }
    public void Hibrid()
    {

        // Only genero 0 and 1 swap sprites; any other value still gets the attack, stamina and
        // speed changes below.
        if (PlayerStats.Instance.genero == 0)
        {
            PlayerStats.Instance.rArmSprite1.sprite = Arm1;
            PlayerStats.Instance.rArmSprite2.sprite = Arm2;
            PlayerStats.Instance.lArmSprite1.sprite = Arm1;
            PlayerStats.Instance.lArmSprite2.sprite = Arm2;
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
            PlayerStats.Instance.suplement.sprite = FHair;
            PlayerStats.Instance.torsoSprite.sprite = Ftorso;
            
        }
        // Rebuilt from base ATK, so repeated hybrid activations do not stack.
        PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
        // Costs 10 stamina and raises speed to 7; PowerDuration sets it to 5 when the form ends.
        PlayerStats.Instance.stamina -= 10;
        PlayerMove.Instance.speed = 7;
    }
    /// <summary>
    /// Flips openPanel and shows or hides the upgrade panel to match.
    /// </summary>
    public void OpenButton()
    {
        if(openPanel == false)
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
    /// <summary>
    /// The unlocks assign the tier directly at 150, 350 and 550 doriki. Each one also removes the
    /// buttons of the cheaper tiers, so the tier cannot be set lower afterwards.
    /// </summary>
    public void UnlokeFirst()
    {
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki -= 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki -= 350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if (PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki -= 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
    /// <summary>
    /// For 50 doriki, this adds 5 seconds to powerUp and 3 to ZoanLimit's powerUpLimit. Doriki 120
    /// becomes 70 and powerUp 10 becomes 15; below 50 doriki nothing changes.
    /// </summary>
    public void IncreaseGearDuration()
    {
        if (PlayerStats.Instance.doriki >= 50 )
        {
            powerUp += 5;
            PlayerStats.Instance.doriki -= 50;
            ZoanLimit.instance.powerUpLimit += 3;
        }
    }

}
