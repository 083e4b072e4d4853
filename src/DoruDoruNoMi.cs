/*
 * Runs key-triggered ability moves for the player, checked each frame in Update, with three of
 * them gated by an unlock level bought with doriki through an upgrade panel. Start caches the
 * attack circle from PlayerStats.Instance, finds the Player and PlayerMain tagged objects, and
 * parents this object under PlayerMain. The moves drive the shared player animator, spawn prefabs
 * beside the player and draw on PlayerStats stamina. The armor move raises DEF and swaps body
 * sprites, then GearDuration times it and restores appearance and DEF. The object destroys itself
 * once PlayerStats.Instance.akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class DoruDoruNoMi : MonoBehaviour
{
    private Animator m_Animator;
    [Header("Objects")]
    public GameObject doruLock;
    [Header("Objects")]
    public GameObject doruWall;
    [Header("Objects")]
    public GameObject doruCandle;
    public Sprite doruBody;
    public Sprite doruArm;
    public Sprite doruLeg;
    public Sprite doruBodyPart;
    private GameObject player;
    private GameObject AttackCircle;
    private GameObject playerMain;
    /// <summary>
    /// Unlock level from 0 to 3. Update enables the wall at 1 or more, the armor at 2 or more and
    /// the candle at 3. Each purchase assigns its level directly instead of adding to it.
    /// </summary>
    public int desbloqueables;
    public float tiempo;
    /// <summary>
    /// Armor duration in seconds, which tiempo must exceed. IncreaseDuration adds 5 per purchase.
    /// </summary>
    public float tiempoMax;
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
        transform.parent = playerMain.transform;
    }
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position; 
        DoruLock();
        // Gated moves only need stamina above zero, not enough to cover their cost. With 10
        // stamina the wall still fires and leaves -5.
        if(desbloqueables>=1 && PlayerStats.Instance.stamina > 0)
        {
            DoruWall();
        }
        if(desbloqueables>=2 && PlayerStats.Instance.stamina > 0)
        {
            DoruArmor();
        }
        if(desbloqueables>=3 && PlayerStats.Instance.stamina > 0)
        {
            DoruCandle();
        }
        // Destroy takes effect at the end of the frame, so the active check below still runs this
        // frame.
        if(PlayerStats.Instance.akumaNoMi>=2)
        {
            tiempoMax = 0;
            Destroy(gameObject);
        }
        if(active==true)
        {
            GearDuration();
        }
    }
    public void DoruLock()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // && binds tighter than ||, so this fires when S is pressed this frame while either Left
        // or Right is held. It costs no stamina and needs no unlock.
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.RightArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);
            Instantiate(doruLock, player.transform.position, Quaternion.identity);
        }
    }
    public void DoruWall()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -15;
            PlayerMove.Instance.speed = 0;
            GameObject mur = Instantiate(doruWall, player.transform.position, Quaternion.identity);
            // Direction 1 puts the wall 1 unit left of the player and mirrors it with a negative x
            // scale. Direction 2 puts it 1 unit right with unchanged scale, and any other value
            // leaves it on the player. Example: a player at x=3 facing 1 gives a wall at x=2. The
            // z comes from this object, not the player.
            if(PlayerMove.Instance.directions==1)
            {
                mur.transform.position = new Vector3(player.transform.position.x-1, player.transform.position.y, transform.position.z);
                mur.transform.localScale = new Vector3(-1,1,1);
            }
            if(PlayerMove.Instance.directions==2)
            {
                mur.transform.position = new Vector3(player.transform.position.x+1, player.transform.position.y, transform.position.z);
            }
        }
    }
    public void DoruArmor()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Each press adds 15 DEF and costs 25 stamina even while the armor is already on. tiempo
        // is not reset, so a second press stacks DEF without extending the time. GearDuration
        // later sets DEF back to totalDEF, dropping every stacked bonus.
        if(Input.GetKeyDown(KeyCode.Q))
        {
            active = true;
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -25;
            PlayerStats.Instance.DEF=PlayerStats.Instance.DEF+15;
            Armor();
        }
    }
     public void DoruCandle()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.UpArrow))
        {
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -50;
            GameObject candle = Instantiate(doruCandle, player.transform.position, Quaternion.identity);
            // Same placement rule as the wall, but 4 units out and 2 up. A player at (0,0) facing
            // 2 gets the candle at (4,2).
            if(PlayerMove.Instance.directions==1)
            {
                candle.transform.position = new Vector3(player.transform.position.x-4, player.transform.position.y+2, transform.position.z);
                candle.transform.localScale = new Vector3(-1,1,1);
            }
            if(PlayerMove.Instance.directions==2)
            {
                candle.transform.position = new Vector3(player.transform.position.x+4, player.transform.position.y+2, transform.position.z);
            }
        }
    }
    public void GearDuration()
    {
        tiempo+=Time.deltaTime;
        // The test is strictly greater, so with tiempoMax at 0 the armor ends on the first frame
        // that adds any time.
        if(tiempo > tiempoMax)
        {
            tiempo = 0;
            active = false;
            PlayerStats.Instance.Aparence();
            PlayerStats.Instance.DEF=PlayerStats.Instance.totalDEF;

        }
    }
    public void Armor() 
    {
        PlayerStats.Instance.rArmSprite1.sprite = doruBodyPart;
        PlayerStats.Instance.rArmSprite2.sprite = doruArm;
        PlayerStats.Instance.lArmSprite1.sprite = doruBodyPart;
        PlayerStats.Instance.lArmSprite2.sprite = doruArm;
        PlayerStats.Instance.rLegSprite1.sprite = doruBodyPart;
        PlayerStats.Instance.rLegSprite2.sprite = doruLeg;
        PlayerStats.Instance.lLegSprite1.sprite = doruBodyPart;
        PlayerStats.Instance.lLegSprite2.sprite = doruLeg;
        PlayerStats.Instance.torsoSprite.sprite = doruBody;
    }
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
        if(openPanel==true)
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
        // Doriki is spent only when the full price is on hand. Higher tiers also destroy the lower
        // buttons, so buying tier 2 first removes the tier 1 button.
        if(PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -150;
            desbloqueables = 1;
            Destroy(button1);
            
        }
    }
        public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if(PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
    public void IncreaseDuration()
    {
        if(PlayerStats.Instance.doriki>=50)
        {
            tiempoMax = tiempoMax + 5;
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -50;
        }
    }
}
