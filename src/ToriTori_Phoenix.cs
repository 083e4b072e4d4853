/*
 * Controls the phoenix forms and exposes itself through a static Instance set in Awake. Each
 * ability sets active, and while active is true Update runs PowerDuration. That method adds frame
 * time to powerUpLimit until it passes powerUp, then restores the looks and sets gravity back to
 * 1. Hibrid, which three of the abilities call, swaps the arm and leg sprites, lowers gravity,
 * adds 5 LP and costs 10 stamina. The hybrid form needs no unlock, while the other three abilities
 * need desbloqueables and positive stamina. IncreaseGearDuration spends doriki to lengthen powerUp
 * and to raise ZoanLimit's limit.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro; 
public class ToriTori_Phoenix : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if more than one exists the last to wake is the one returned.
    /// </summary>
    public static ToriTori_Phoenix Instance;


    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;

    public GameObject phoenixGuard;

    public GameObject phoenixFall;

    public GameObject zoanForm;

    private GameObject player;
    

    private GameObject AttackCircle;

    private GameObject playerMain;



    [Header("Phoenix")]
    public Sprite leg;

    [Header("Phoenix")]
    public Sprite Arm1;

    [Header("Phoenix")]
    public Sprite Arm2;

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

    public void Awake() 
    { 
        Instance = this;
    } 
    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
        // Starting inactive keeps PowerDuration from running until an ability turns a form on.
        active = false;


    }

    void Update()
    {
        // The hybrid form has no tier or stamina gate, so its 10-stamina cost can push stamina
        // below zero.
        HibridForm();

        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
           Guard();
        }
        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
           JumpAttack();
        }
        if(desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
           ZoanForm();
        }

       

         if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            // powerUp is cleared before removal, so the duration below ends a running form this frame.
            powerUp = 0;
            Destroy(gameObject);
        }

        if(active)
        {
          PowerDuration();   
        }
       
        
    }
    public void HibridForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Q is held and Up is pressed, the reverse of the S combos, which press S and hold a
        // direction.
        if(Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.UpArrow))
        {
          
           AttackCircle.SetActive(true);
           active = true;
           
           Hibrid();
        }
    }
    public void Guard()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs S held, C pressed and the player grounded; its only cost is the 10 stamina in
        // Hibrid.
        if(Input.GetKey(KeyCode.S) && Input.GetKeyDown(KeyCode.C) && PlayerAnimator.instance.grounded)
        {

            AttackCircle.SetActive(true);
            active = true;

            Instantiate(phoenixGuard, player.transform.position, Quaternion.identity);
            
            Hibrid();
        }
    }
    
    public void JumpAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKeyDown(KeyCode.S) && !PlayerAnimator.instance.grounded)
        {
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 3);
            m_Animator.SetInteger ("NumberAttack", 1);
            AttackCircle.SetActive(true);
            active = true;
            
            Instantiate(phoenixFall, player.transform.position, Quaternion.identity);

            Hibrid();
            // Gravity 10 pulls the player down fast for the dive; set after Hibrid, whose 0.5
            // would overwrite it.
            PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 10;
        }
    }

    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded)
        {
            AttackCircle.SetActive(true);
            active = true;
            Instantiate(zoanForm, player.transform.position, Quaternion.identity);

            // Unlike the other three abilities it does not call Hibrid, so it changes neither
            // sprites, gravity, LP nor stamina.
            PlayerMove.Instance.Desactivate();
        }
    }

    public void PowerDuration()
    {
       
        // Turning on another form while active does not reset this timer, so the form still ends
        // when the first one would: with powerUp 5 at 60 fps, about 300 frames after it started.
        powerUpLimit = powerUpLimit + Time.deltaTime;

        if(powerUpLimit > powerUp)
        {
        powerUpLimit = 0;
        active = false;

        PlayerStats.Instance.Aparence();

        // Setting gravity to 1 undoes both the 0.5 from Hibrid and the 10 from JumpAttack.
        PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 1;
            
        }

        

    }

    public void Hibrid()
    {

       PlayerStats.Instance.rArmSprite1.sprite = Arm1;
        
         PlayerStats.Instance.rArmSprite2.sprite = Arm2;

        PlayerStats.Instance.lArmSprite1.sprite = Arm1;
        
         PlayerStats.Instance.lArmSprite2.sprite = Arm2;


        PlayerStats.Instance.lLegSprite2.sprite = leg;

        PlayerStats.Instance.rLegSprite2.sprite = leg;

        PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 0.5f;


        // Each call adds 5 LP and removes 10 stamina, so using Guard twice gives +10 LP and -20
        // stamina.
        PlayerStats.Instance.LP =  PlayerStats.Instance.LP + 5;

        PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina - 10;
    }

    
    public void OpenButton()
    {
        if(!openPanel)
        {
            openPanel = true;
        }else{
            openPanel = false;
        }

        if(openPanel)
        {
            upgradePanel.SetActive(true);
        }else{
            upgradePanel.SetActive(false);
        }

    }

     public void UnlokeFirst()
    {
        if(PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;

            desbloqueables = 1;
            Destroy(button1);
        }

        
    }

    public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }

        
        
    }

    public void UnlokeThird()
    {
        if(PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }

        
        
    }

    /// <summary>
    /// Each purchase costs 50 doriki and adds 5 seconds to powerUp (10 becomes 15) and 3 to
    /// ZoanLimit's limit; the purchases can repeat without a cap.
    /// </summary>
    public void IncreaseGearDuration()
    {
        if(PlayerStats.Instance.doriki >= 50)
        {
            powerUp = powerUp + 5f; 
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 50;
            ZoanLimit.instance.powerUpLimit = ZoanLimit.instance.powerUpLimit + 3;
        }

    }
    
}
