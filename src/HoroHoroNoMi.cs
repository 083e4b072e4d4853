/*
 * Runs an attack set for the player in which Update polls a base move and three moves unlocked by
 * desbloqueables, each gated on positive stamina. The moves animate through PlayerAnimator, show
 * the PlayerStats attack circle, spend stamina and set totalATK to ATK plus a bonus before
 * spawning prefabs at the player. The object destroys itself once akumaNoMi reaches 2. Start must
 * run before Update, since it caches player, which Update never looks up again.
 */
using UnityEngine;

public class HoroHoroNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;

    public GameObject miniHoro;

    public GameObject negativeHoro;

    public GameObject bigHoro;

    public GameObject horoArmy;

    private GameObject AttackCircle;

    private GameObject player;

    private GameObject playerMain;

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
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        MiniHoro();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            NegativeHoro();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            BigHoro();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            HoroArmy();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void MiniHoro()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Base move on S with Down; it spends no stamina and needs no unlock level.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            Instantiate(miniHoro, player.transform.position, Quaternion.identity);

        }



    }

    public void NegativeHoro()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina -= 15;
            // The bonus is over ATK, not accumulated: ATK 30 gives totalATK 40.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            Instantiate(negativeHoro, player.transform.position, Quaternion.identity);

        }



    }

    public void BigHoro()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            // No animation or attack circle is set here, only stamina, attack and the spawn.
            PlayerStats.Instance.stamina -= 25;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;

            Instantiate(bigHoro, player.transform.position, Quaternion.identity);

        }



    }

    public void HoroArmy()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            Instantiate(horoArmy, player.transform.position, Quaternion.identity);

            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina -= 50;
            // The largest bonus: ATK 30 gives totalATK 80. Beforehand stamina only needs to be
            // positive, so at 20 stamina this leaves -30.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;

            Instantiate(horoArmy, player.transform.position, Quaternion.identity);
            // bigHoro is spawned at the player alongside horoArmy.
            Instantiate(bigHoro, player.transform.position, Quaternion.identity);

        }



    }

    /// <summary>
    /// Flips openPanel and sets the upgrade panel's active state to match.
    /// </summary>
    public void OpenButton()
    {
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

    /// <summary>
    /// The Unloke methods set desbloqueables to a fixed level and cost 150, 350 and 550 doriki; if
    /// doriki falls short, nothing changes.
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

    /// <summary>
    /// Level 3 removes all three buttons, since it covers the lower levels.
    /// </summary>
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
}
