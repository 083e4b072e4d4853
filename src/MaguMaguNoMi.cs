/*
 * Attaches itself under the PlayerMain object and, every frame, turns keyboard combos into spawned
 * attack prefabs at the player's position, driving the shared player animator, PlayerMove and
 * PlayerStats. Update always calls MaguPunch, then calls Volcano, DaiFunka and Meigo only when
 * desbloqueables has reached tiers 1, 2 and 3 and stamina is above zero. The unlock methods spend
 * doriki to set desbloqueables and destroy the buttons of tiers now owned, and OpenButton shows or
 * hides the upgrade panel. While the component lives it forces logiaAkumaNoMi true each frame, and
 * it removes itself once akumaNoMi reaches 2.
 */
using UnityEngine;

public class MaguMaguNoMi : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so when several instances exist it points at the last one to wake.
    /// </summary>
    public static MaguMaguNoMi maguMaguNoMi;
    private Animator m_Animator;

    /// <summary>
    /// desbloqueables is the unlock tier from 0 to 3; Update runs each attack only when it is at
    /// least that attack's tier, so a value of 2 enables Volcano and DaiFunka but not Meigo.
    /// </summary>
    [Header("Objects")]
    public int desbloqueables;
    public GameObject maguNormalPunch;
    public GameObject vulcanoPunch;
    public GameObject daiFunka;
    public GameObject meigo;
    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;

    [Header("UI")]
    public GameObject upgradePanel;

    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;

    public void Awake() { maguMaguNoMi = this; }
    void Start()
    {
        // Cached once, so MaguPunch always toggles the attack circle that PlayerStats held when
        // this component started.
        AttackCircle = PlayerStats.Instance.attackCircle;

        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        // Parenting makes this object move with PlayerMain; if no object carries that tag the
        // lookup returns null and this line throws.
        transform.parent = playerMain.transform;
    }

    void Update()
    {
        // Written every frame, so while this component lives any other script that clears the flag
        // is overwritten on the next frame.
        PlayerStats.Instance.logiaAkumaNoMi = true;

        // Looked up again each frame so spawns follow whichever object currently has the Player
        // tag.
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        // The base punch has no tier or stamina check and costs nothing.
        MaguPunch();

        // Stamina above zero only allows the attempt and the cost is subtracted afterwards, so
        // with 5 stamina Volcano still fires and leaves -5.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            Volcano();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            DaiFunka();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            Meigo();
        }
        // Destroy takes effect at the end of the frame, so the attack checks above have already
        // run this frame.
        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }

    public void MaguPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so this reads as S pressed this frame with Right held, or S
        // pressed this frame with Left held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            // Speed is zeroed here and this method never restores it.
            PlayerMove.Instance.speed = 0;
            Instantiate(maguNormalPunch, player.transform.position, Quaternion.identity);
        }
    }
    public void Volcano()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 10f;
            // totalATK is recomputed from base ATK rather than added to, so repeated casts do not
            // stack: ATK 30 always gives totalATK 40.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10f;

            GameObject go= Instantiate(vulcanoPunch, player.transform.position, Quaternion.identity);
            // directions 1 puts the eruption 3 units left of the player and 2 puts it 3 units
            // right; any other value leaves it on the player, and z is taken from this object.
            if (PlayerMove.Instance.directions == 1)
            {
                go.transform.position = new Vector3(player.transform.position.x -3 , player.transform.position.y, transform.position.z);
            }
            if (PlayerMove.Instance.directions == 2)
            {
                go.transform.position = new Vector3(player.transform.position.x +3, player.transform.position.y, transform.position.z);
            }
        }
    }
    public void DaiFunka()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20f;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20f;

            GameObject go =Instantiate(daiFunka, player.transform.position, Quaternion.identity);
            // Moved to 1 unit above the player after spawning.
            go.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 1, transform.position.z);
        }
    }
    public void Meigo()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 4);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 35f;
            // The most expensive attack here: 35 stamina for ATK plus 50.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50f;


            Instantiate(meigo, player.transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Flips openPanel, then mirrors it onto the panel, so each call switches visibility; if
    /// openPanel starts true in the Inspector, the first call hides the panel.
    /// </summary>
    public void OpenButton()
    {
        if (!openPanel)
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
    /// desbloqueables is assigned, not incremented, so tiers can be bought out of order: buying the
    /// third directly costs 550 doriki and unlocks all three attacks.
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
    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            desbloqueables = 2;
            // Lower-tier buttons are removed as well, since the higher tier covers them.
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
