/*
 * Handles the age abilities each frame. A spawn with S and Q held is always polled and costs 5
 * stamina with no tier or stamina gate. Three more abilities are gated by desbloqueables and
 * positive stamina, and most of them spawn at the attack circle rather than at the player.
 * Kiddictation sets active, and the PowerDuration timer then runs in Update until it passes
 * powerUp. When akumaNoMi reaches 2, powerUp is zeroed and the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro; 
public class ToshiToshiNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;

    public GameObject ageRegretion;

    public GameObject enemyKid;

    public GameObject nikaPunch;

    public GameObject femaleKid;

    public GameObject maleKid;

    private GameObject AttackCircle;

    private GameObject player;

    private GameObject playerMain;

    private GameObject enemy;

    [Header("UI")]
    public GameObject upgradePanel;

    [Header("UI")]
    public GameObject button1;

    [Header("UI")]
    public GameObject button2;

    [Header("UI")]
    public GameObject button3;

    /// <summary>
    /// Seconds elapsed in the current form, advanced by PowerDuration and reset to 0 when it passes
    /// powerUp.
    /// </summary>
    public float powerUpLimit;

    /// <summary>
    /// Form length in seconds; Update sets it to 0 before this object is destroyed.
    /// </summary>
    public float powerUp;
    

    public bool openPanel;

    public bool active;
    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;

        
    }

    void Update()
    {
       player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

       // This spawn has no tier or stamina gate, so its 5-stamina cost can drive stamina negative.
       AgeRegretionRoom();

       if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
       {
            AgeRegretionATK();
       }

       if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
       {
            NikaMitai();
       }
       if(desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
       {
            Kiddictation();
       }

        if(active)
        {
          PowerDuration();   
        }

        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            powerUp = 0;
            Destroy(gameObject);
        }

    }
    
    public void Kiddictation()
    {
         m_Animator = PlayerAnimator.instance.anim;

        // Needs Down pressed with Q held while grounded. genero 0 spawns maleKid and 1 spawns
        // femaleKid; any other value spawns nothing, yet active is still set and Desactivate still
        // runs.
        if(Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKey(KeyCode.Q) && PlayerAnimator.instance.grounded)
        {
            // This is the only method here that sets active, so only this form starts the timer.
            active = true;
            if(PlayerStats.Instance.genero == 0)
            {
                 Instantiate(maleKid, player.transform.position, Quaternion.identity);
            }
            if(PlayerStats.Instance.genero == 1)
            {
                Instantiate(femaleKid, player.transform.position, Quaternion.identity);
            }

        PlayerMove.Instance.Desactivate();


         

        }
    }
    public void AgeRegretionATK()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so this reads as S pressed with Right held, or S pressed with
        // Left held.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 1);
            AttackCircle.SetActive(true);
            // Speed stays 0 after this attack until a running Kiddictation timer expires and
            // PowerDuration sets it to 5.
            PlayerMove.Instance.speed = 0;

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 10;
            
            // Spawns at the attack circle, which was just turned on, instead of at the player.
            Instantiate(ageRegretion, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void AgeRegretionRoom()
    {
         
        m_Animator = PlayerAnimator.instance.anim;

        // Uses S pressed with Q held, while Kiddictation uses Down pressed with Q held.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.Q))
        {

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;
            
            Instantiate(enemyKid, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void NikaMitai()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;

            // At 50 this is the costliest age attack; the gate only needs stamina above zero, so
            // 20 stamina ends at -30.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;

            var nika = Instantiate(nikaPunch, AttackCircle.transform.position, Quaternion.identity);
            // Sets the scale to 5 on every axis after the spawn, replacing whatever scale the
            // prefab had.
            nika.transform.localScale = new Vector3(5f, 5f, 5f); 
            
        }
    }

    /// <summary>
    /// Runs while active, which Kiddictation sets. On timeout it restores the looks, ATK, speed 5
    /// and hides the attack circle.
    /// </summary>
    public void PowerDuration()
    {
       
        // With powerUp 3 at 60 fps the form lasts about 180 frames; the test uses >, so the frame
        // on which the elapsed time first exceeds powerUp is the one that ends it.
        powerUpLimit = powerUpLimit + Time.deltaTime;

        if(powerUpLimit > powerUp)
        {
        powerUpLimit = 0;
        active = false;

        PlayerStats.Instance.Aparence();

         PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;

        PlayerMove.Instance.speed = 5;

        AttackCircle.SetActive(false);
            
        }

        

    }

    

    

    public void OpenButton()
    {
        // Flips openPanel, then shows or hides the panel to match.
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
     /// <summary>
     /// Sets the tier outright at 150, 350 or 550 doriki, so any tier can be bought directly;
     /// higher tiers also destroy the buttons below them.
     /// </summary>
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
    
}
