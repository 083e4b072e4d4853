using UnityEngine;
using TMPro;

public class BrawlerStyle : MonoBehaviour
{
    public static BrawlerStyle Instance;
    //syncronize animations
    private Animator m_Animator;
    //items needed to fight
    public int desbloqueables;
    public GameObject meteorCannon;
    private GameObject AttackCircle;
    private GameObject player;
    private GameObject playerMain;

    //UI
    public GameObject upgradePanel;
    public GameObject button1;                  
    public GameObject button2;
    public GameObject button3;
    public bool openPanel;

    public void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        //spawn points
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        // The attack script follows the PlayerMain object; both tagged objects and
        // PlayerStats.attackCircle must exist at Start.
        transform.parent = playerMain.transform;

        //panel is not active
        openPanel = false;
    }

    // Update is called once per frame
    void Update()
    {
        //call functions
        NormalAttack();

        // Stamina only has to be above 0, so one move can push it negative; for example 10 stamina
        // minus 50 for the meteor cannon leaves -40.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            JumpKick();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            UpPunch();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            MeteorCannon();
        }
    }
    public void NormalAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;      //reference to animator

        //if press X when player is ground all go as normal
        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == true)
        {
            m_Animator.SetBool("StyleAttack", true);        
            m_Animator.SetInteger("Type", 4);                       //this is the normal attack
            m_Animator.SetInteger("NumberAttack", 1);               //actual attack choosen
            AttackCircle.SetActive(true);                           //atk collider
            PlayerMove.Instance.speed = 0.0f;                       //stop moving when use atack
        }
    }

    public void JumpKick()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // when player is in air and press X, use jump kick attack
        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0.0f;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;             //consume of stamina
            // totalATK is set from base ATK plus a fixed bonus rather than added to, so bonuses
            // never stack: +10 kick, +20 uppercut, +50 meteor.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;                  //increase ATK when jump
        }
    }
    public void UpPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // if player press X and up the same time, activate
        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 3);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0.0f;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20;   //consume stamina
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;      //consume damage when use this punch attack
        }
    }

    //activate meteor cannon prefab,
    public void MeteorCannon()
    {
        m_Animator = PlayerAnimator.instance.anim;

        //if player press X and Down Arrow
        if (Input.GetKey(KeyCode.X) && Input.GetKeyDown(KeyCode.DownArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);               
            m_Animator.SetInteger("NumberAttack", 4);           //meteor Cannon number 4 Attack
            PlayerMove.Instance.speed = 0.0f;
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;               //consume stamina
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;                  //consume ATK
            // A meteor prefab spawns on every trigger with no cooldown beyond the stamina check.
            Instantiate(meteorCannon, AttackCircle.transform.position, Quaternion.identity);        //the prefab
        }

    }

    public void OpenButton()
    {
        //UI button for panel of upgrades
        if(openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }

        if(openPanel == true)
        {
            upgradePanel.SetActive(true);
        }
        else
        {
            upgradePanel.SetActive(false);
        }
    }

    //desbloqueables attacks for a consume of doriki
    //unlock the first upgrade and destroy button that you used for buy
    public void UnlokeFirst()
    {
        // Each tier costs the full price shown, not a difference from the previous tier; tiers 1
        // to 3 cost 150, 350 and 550 doriki.
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // These assign the level directly, so buying a lower tier after a higher one lowers
            // desbloqueables.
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
            // Destroy on an already destroyed button is ignored, so removing the lower-tier
            // buttons again is harmless.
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
}
