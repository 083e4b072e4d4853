/*
 * Same component pattern with a charm moveset: Update always calls Charm, then PistolKiss,
 * SlaveArrow and MeroMeroMerow when desbloqueables reaches 1, 2 and 3 and stamina is above zero.
 * Unlike the other fruit components, Update never sets logiaAkumaNoMi true; it only clears the
 * flag and destroys the object once akumaNoMi reaches 2. None of these attacks changes totalATK or
 * movement speed. Unlock methods spend doriki and remove bought buttons, and OpenButton toggles
 * the upgrade panel.
 */
using UnityEngine;

public class MeroMeroNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject charm;
    [Header("Objects")]
    public GameObject pistolKiss;
    [Header("Objects")]
    public GameObject sleveArrow;
    [Header("Objects")]
    public GameObject meroMeroMerow;

    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;
    /// <summary>
    /// Unlock tier from 0 to 3, compared in Update against each attack's tier.
    /// </summary>
    public int desbloqueables;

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
        // Looked up again each frame so spawns follow the current Player-tagged object.
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        Charm();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            PistolKiss();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            SlaveArrow();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            MeroMeroMerow();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }

    public void Charm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Charm is free at any tier and only spawns its prefab.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            Instantiate(charm, player.transform.position, Quaternion.identity);
        }  
    }
    public void PistolKiss()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||: S pressed this frame with Right or Left held; the prefab is
        // spawned before the animator is set.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            Instantiate(pistolKiss, player.transform.position, Quaternion.identity);
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15f;
        }
    }
    public void SlaveArrow()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // No direction key is checked, so at tier 2 or more an airborne S press with Left or Right
        // held fires PistolKiss and SlaveArrow together, costing 15 plus 25, which is 40 stamina.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            Instantiate(sleveArrow, player.transform.position, Quaternion.identity);
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25f;
        }
    }
    public void MeroMeroMerow()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Spawns its prefab and costs 50 stamina, with no animator change or attack circle.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            Instantiate(meroMeroMerow, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50f;
        }
    }
    /// <summary>
    /// Each call flips openPanel and shows or hides the panel to match.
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
    /// Tiers are assigned outright, so buying the third tier directly for 550 doriki unlocks all
    /// three attacks.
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
