/*
 * Polls key combinations each frame and spends the player's stamina to spawn ability prefabs at
 * the player. Presses of S with Up held bank a souls counter, which the S+Down summon spends. That
 * summon records which of two companions appeared in bigHommies, and the S+Left/Right attack reads
 * it to pick its projectile. Which abilities are polled depends on desbloqueables, which the three
 * Unloke methods raise by spending doriki. Start parents the object under the PlayerMain-tagged
 * object, and Update destroys it once PlayerStats.Instance.akumaNoMi reaches 2.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro; 
public class SoruSoruNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject deathOrLive;

    [Header("Objects")]
    public GameObject prometheus;

    [Header("Objects")]
    public GameObject zeus;

    [Header("Objects")]
    public GameObject tsunami;

    [Header("Objects")]
    public GameObject pawnWarrior;

    [Header("Objects")]
    public GameObject prometheusFire;

    [Header("Objects")]
    public GameObject zeusStorm;

    [Header("Objects")]
    public GameObject prometheusBig;

    [Header("Objects")]
    public GameObject zeusBig;

    private GameObject player;

    private GameObject AttackCircle;

    private GameObject playerMain;

    /// <summary>
    /// Unlock tier from 0 to 3, written only by the Unloke methods: tier 1 enables SummonHomie,
    /// tier 2 adds HomieATK and tier 3 adds BigHommieSummon.
    /// </summary>
    public int desbloqueables;

    /// <summary>
    /// Gained one at a time by DeathOrLive and spent by SummonHomie (1 or 5) and BigHommieSummon
    /// (10); the shown code sets no upper cap.
    /// </summary>
    public int souls;

    /// <summary>
    /// Stays 0 until RandomHomie runs, then becomes 1 after a zeus spawn or 2 after a prometheus
    /// spawn; HomieATK fires nothing while it is 0.
    /// </summary>
    public int bigHommies;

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
        // The attack methods toggle this cached object rather than looking it up again, so
        // PlayerStats.Instance must already be set when Start runs.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;

        
    }

    void Update()
    {
        // Looking up the Player-tagged object every frame keeps player current, and every spawn
        // position below is read from it.
        player = GameObject.FindGameObjectWithTag("Player");

        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Each gate only needs stamina above zero, so one cast can push it negative: with stamina
        // 3, a small summon costing 5 leaves -2.
        if(PlayerStats.Instance.stamina > 0)
       {
            DeathOrLive();
        }
        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            SummonHomie();
        }
        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            HomieATK();
        }
        if(desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            BigHommieSummon();
        }

        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }


    }

    public void DeathOrLive()
    {
        
        m_Animator = PlayerAnimator.instance.anim;

        // GetKeyDown on S fires once per press while Up only has to be held, so holding Up and
        // tapping S three times gives three souls.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            
            souls = souls + 1;

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 1;

            // Parenting the effect to the player makes it follow the player after it spawns.
            var death = Instantiate(deathOrLive, player.transform.position, Quaternion.identity);
            
            death.transform.parent = player.transform;
        }
    }
    public void SummonHomie()
    {
        
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // The two tiers are tested in order against the updated count, and the first tier
            // leaves at most 3 souls, so one press never runs both: 4 souls become 3, while 7
            // souls skip the first tier and become 2.
            if(souls >= 1 && souls <= 4)
                {
                    m_Animator.SetBool ("AkumaAttack", true);
                    m_Animator.SetInteger ("Type", 2);
                    m_Animator.SetInteger ("NumberAttack", 2);
                    AttackCircle.SetActive(true);
                    // Movement is frozen for the cast, and nothing in this class sets speed back.
                    PlayerMove.Instance.speed = 0;

                    souls = souls - 1;

                    PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;

                    Instantiate(pawnWarrior, player.transform.position, Quaternion.identity);
                }
            if(souls >= 5)
                {
                   m_Animator.SetBool ("AkumaAttack", true);
                     m_Animator.SetInteger ("Type", 2);
                    m_Animator.SetInteger ("NumberAttack", 2);
                    AttackCircle.SetActive(true);
                    PlayerMove.Instance.speed = 0;
                    souls = souls - 5;

                    PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

                    // With 2 as the limit, RandomHomie picks zeus or prometheus with equal chance.
                    RandomHomie(2);
                
                }
            
        }

    }
    public void HomieATK()
    {
        
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so this reads as S pressed with Left held, or S pressed with
        // Right held.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow))
        {
            // The projectile follows the last companion summoned, and the attack costs neither
            // souls nor stamina.
            if(bigHommies == 1)
                {
                   m_Animator.SetBool ("StyleAttack", true);
                    m_Animator.SetInteger ("Type", 4);
                    m_Animator.SetInteger ("NumberAttack", 1);
                    AttackCircle.SetActive(true);
                    PlayerMove.Instance.speed = 0;

                    Instantiate(zeusStorm, player.transform.position, Quaternion.identity);
                }
            if(bigHommies == 2)
                {
                    m_Animator.SetBool ("StyleAttack", true);
                    m_Animator.SetInteger ("Type", 4);
                    m_Animator.SetInteger ("NumberAttack", 1);
                    AttackCircle.SetActive(true);
                    PlayerMove.Instance.speed = 0;

                    Instantiate(prometheusFire, player.transform.position, Quaternion.identity);
                }
        }
    }

    public void BigHommieSummon()
    {
         
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            // Costs 10 souls and 100 stamina; unlike the smaller summon it leaves the movement
            // speed unchanged.
            if(souls >= 10)
            {
            souls = souls - 10;
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 2);
            AttackCircle.SetActive(true);
            
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 100;

            RandomBIGHomie(3);

            }
        }
    }

    public void RandomHomie(int maxInt)
    {
        // The int overload of Random.Range excludes its upper bound, so maxInt + 1 gives 1 to
        // maxInt inclusive; with 2 the result is 1 or 2.
        int _randomInt = Random.Range (1, maxInt + 1);
       

        if(_randomInt == 1)
        {
           
           var zeus1 = Instantiate(zeus, player.transform.position, Quaternion.identity);
           zeus1.transform.parent = player.transform;
           // The companion spawns at the player and is then moved 0.34 up, taking z from this
           // object's transform rather than the player's.
           zeus1.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y + 0.34f, transform.position.z);
           // This value decides whether HomieATK fires zeusStorm (1) or prometheusFire (2).
           bigHommies = 1;

        }
        if(_randomInt == 2)
            {
                
                var prometheus1 = Instantiate(prometheus, player.transform.position, Quaternion.identity);
                prometheus1.transform.parent = player.transform;
                prometheus1.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y + 0.34f, transform.position.z);
                bigHommies = 2;
            }

    }
    public void RandomBIGHomie(int maxInt)
    {
        // With maxInt 3 the roll gives 1, 2 or 3, mapped to zeusBig, prometheusBig and tsunami;
        // these are not parented, so they stay 0.4 below where the player stood.
        int _randomInt = Random.Range (1, maxInt + 1);

         if(_randomInt == 1)
        {
           
           var zeus1 = Instantiate(zeusBig, player.transform.position, Quaternion.identity);
           zeus1.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - 0.4f, transform.position.z);
          

        }
        if(_randomInt == 2)
            {
                
                var prometheus1 = Instantiate(prometheusBig, player.transform.position, Quaternion.identity);
                prometheus1.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - 0.4f, transform.position.z);
            }
          if(_randomInt == 3)
            {
                
                var tsunami1 = Instantiate(tsunami, player.transform.position, Quaternion.identity);
                tsunami1.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - 0.4f, transform.position.z);
            }

    }
    public void OpenButton()
    {
        // Flips openPanel and then mirrors it onto the panel, so two calls bring the panel back to
        // where it started.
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
        /// Each Unloke method sets the tier outright instead of adding to it, so UnlokeThird alone
        /// costs 550 doriki and jumps straight to tier 3; the higher tiers also remove the buttons
        /// below them.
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
