/*
 * Gives the player one base ability and three unlockable ones, each fired by a key combination
 * that is polled every frame. Update always runs ChangeGender, and runs each unlockable ability
 * only when the purchased tier is high enough and stamina is above zero. All abilities read and
 * write the shared PlayerStats, PlayerMove and PlayerAnimator singletons. The UI methods toggle an
 * upgrade panel and spend doriki to raise the tier. The component destroys itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HoruHoruNoMi : MonoBehaviour
{
    [Header("Objects")]
    public int desbloqueables;
    public GameObject pMale;
    public GameObject pFemale;
    public GameObject changeGender;
    public GameObject deathWink;
    private GameObject AttackCircle;

    private GameObject player;
    private GameObject playerMain;
    private Animator m_Animator;
    // Start is called before the first frame update
    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;

        player = GameObject.FindGameObjectWithTag("Player");

        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        // Parents this component's object under the PlayerMain object, so it follows and lives
        // with that object.
        transform.parent = playerMain.transform;
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;  
        // Runs before the gated abilities each frame and assigns m_Animator, which DeathWink uses
        // without assigning it itself.
        ChangeGender();

        // Stamina only has to be above zero to try an ability, so a cost can push it negative. For
        // example, stamina 10 minus ChiyuHormone's 75 leaves -65, which blocks every gated ability
        // until stamina is refilled.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            ChiyuHormone();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            TencionHormone();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            DeathWink();
        }
        
        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void ChangeGender()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // && binds tighter than ||, so this fires on the frame S is pressed while either
        // horizontal arrow is held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;

            Instantiate(changeGender, player.transform.position, Quaternion.identity);
        }
    }
    public void ChiyuHormone()
    {
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // Trades 75 stamina for a full heal up to TotalLP.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 75;
            PlayerStats.Instance.LP = PlayerStats.Instance.TotalLP;
        }
    }

    public void TencionHormone()
    {
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            // The reverse of ChiyuHormone: it refills stamina to its maximum but sets LP to 10.
            PlayerStats.Instance.stamina = PlayerStats.Instance.totalStamina;
            PlayerStats.Instance.LP = 10;
        }
    }

    public void DeathWink()
    {
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.Q))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 6);

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 35;
            // This assigns rather than adds, so repeated use keeps totalATK at ATK + 50 instead of
            // stacking.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            Instantiate(deathWink, player.transform.position, Quaternion.identity);
        }
    }

    //Button Code

    [Header("UI")]
    public GameObject upgradePanel;
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public bool openPanel;

    /// <summary>
    /// Flips openPanel and copies it onto the panel's active state, so successive clicks alternate
    /// between open and closed.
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

    public void UnlokeFirst()
    {
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // The tier is set outright, not incremented.
            desbloqueables = 1;
            Destroy(button1);
        }
    }

    public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            // Sets tier 2 directly and removes the first two buttons. With 350 doriki this tier
            // can be bought from tier 0 without buying the first.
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
}
