/*
 * Same component pattern with a mochi moveset, plus a held-key intangibility. Update always calls
 * MochiGattling and MochiIntagibility, then TokiMochi, ZanGiriMochi and ZoanForm when
 * desbloqueables reaches 1, 2 and 3 and stamina is above zero. Intangibility holds logiaAkumaNoMi
 * true while S is held and drains stamina each frame; the other attacks spawn prefabs and set the
 * animator, attack circle and speed. ZoanForm is the only attack that uses Q instead of S and also
 * calls PlayerMove.Desactivate. Unlock methods spend doriki and remove bought buttons, and the
 * object destroys itself once akumaNoMi reaches 2.
 */
using UnityEngine;

public class MochiMochiNoMi : MonoBehaviour
{
    private Animator m_Animator;

    /// <summary>
    /// desbloqueables holds the unlock tier from 0 to 3.
    /// </summary>
    [Header("Objects")]
    public int desbloqueables;
    public GameObject mochiGattling;
    public GameObject tokiMochi;
    public GameObject zanGiriMochi;
    public GameObject donutMochi;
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

    void Start()
    {
        // Cached once and activated by every attack except intangibility.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
    }

    void Update()
    {
        // Looked up again each frame so spawns follow the current Player-tagged object.
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        MochiGattling();

        // desbloqueables starts at 0, so intangibility is available from the start; its own
        // check gates it on stamina above zero, so releasing S is still seen at zero stamina.
        if (desbloqueables >= 0)
        {
            MochiIntagibility();
        }
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            TokiMochi();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            ZanGiriMochi();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ZoanForm();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }
    public void MochiIntagibility()
    {
        // The drain is per frame, so it depends on frame rate: at 60 fps, holding S for one second
        // costs 3 stamina. Every S attack combo also counts as holding S, so its press frame sets
        // the flag and drains 0.05 as well.
        if (Input.GetKey(KeyCode.S) && PlayerStats.Instance.stamina > 0)
        {
            PlayerStats.Instance.logiaAkumaNoMi = true;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 0.05f;
        }
        // Releasing S ends intangibility, also once stamina has run out.
        if (Input.GetKeyUp(KeyCode.S))
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
        }
    }
    public void MochiGattling()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||: S pressed this frame with Right or Left held; this base attack
        // costs no stamina.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;

            Instantiate(mochiGattling, player.transform.position, Quaternion.identity);
        }
    }
    public void TokiMochi()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // Sets the same Type and NumberAttack values as MochiGattling.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15f;

            Instantiate(tokiMochi, player.transform.position, Quaternion.identity);
        }
    }
    public void ZanGiriMochi()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Costs 25 stamina, with S pressed this frame while Up is held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 3);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25f;

            Instantiate(zanGiriMochi, player.transform.position, Quaternion.identity);
        }
    }
    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs Q held, Down pressed this frame and the player grounded; S plays no part, so this
        // does not trigger intangibility.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded == true)
        {
           AttackCircle.SetActive(true);
           PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50f;
           Instantiate(donutMochi, player.transform.position, Quaternion.identity);
           // Called after the spawn, once the stamina has been taken.
           PlayerMove.Instance.Desactivate();
        }
    }

    //---------------------------botoes para upar-----------------------------------
    public void OpenButton()
    {
        // Each call flips openPanel and shows or hides the panel to match.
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
    /// Tiers are assigned, not incremented: 150, 350 or 550 doriki sets tier 1, 2 or 3 directly.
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
        if (PlayerStats.Instance.doriki >= 350 )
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
}
