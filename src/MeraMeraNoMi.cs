/*
 * Same component pattern with a fire moveset and no static instance. Update always calls Hidaruma,
 * then calls Hiken, FireFall and Entei when desbloqueables reaches 1, 2 and 3 and stamina is above
 * zero. Attacks spawn prefabs and set animator parameters, speed, gravity, stamina and totalATK on
 * the shared player singletons. Unlock methods spend doriki and remove bought buttons, OpenButton
 * toggles the upgrade panel, and logiaAkumaNoMi is forced true each frame until akumaNoMi reaches
 * 2 and the object destroys itself.
 */
using UnityEngine;

public class MeraMeraNoMi : MonoBehaviour
{
    private Animator m_Animator;
    /// <summary>
    /// desbloqueables holds the unlock tier from 0 to 3, which Update compares against each
    /// attack's tier.
    /// </summary>
    [Header("Objects")]
    public int desbloqueables;
    public GameObject hiken;
    public GameObject hidaruma;
    public GameObject fireFall;
    public GameObject entei;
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
        // Cached once; FireFall and Entei spawn at this circle's position.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
    }

    void Update()
    {
        PlayerStats.Instance.logiaAkumaNoMi = true;

        // player is only looked up in Start here; each frame its position is copied from a fresh
        // lookup by tag.
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        // Hidaruma is free at any tier and only spawns its prefab, with no animator change or
        // stamina cost.
        Hidaruma();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            Hiken();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            FireFall();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            Entei();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }
    public void Hidaruma()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            Instantiate(hidaruma, player.transform.position, Quaternion.identity);
        }
        
    }
    public void Hiken()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||: S pressed this frame with either Right or Left held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 10f;

            Instantiate(hiken, player.transform.position, Quaternion.identity);
        }
    }
    public void FireFall()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // No direction key is required, so at tier 2 or more an airborne S press with Left or
        // Right held fires both Hiken and FireFall in the same frame, costing 25 stamina.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 2);
            // A gravity scale of 15 pulls the player down fast; this method does not set it back.
            PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 15f;
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15f;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10f;

            // Spawned at the attack circle rather than at the player.
            Instantiate(fireFall, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void Entei()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 4);
            PlayerMove.Instance.speed = 0;
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50f;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50f;

            GameObject go = Instantiate(entei, AttackCircle.transform.position, Quaternion.identity);
            // Spawned at the attack circle, then moved to 1 unit above the player with z taken
            // from this object.
            go.transform.position = new Vector3(player.transform.position.x, player.transform.position.y+1, transform.position.z);
        }
    }

    /// <summary>
    /// Each call flips openPanel and sets the panel's visibility to match.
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
    /// Tiers are assigned, not added, so each unlock sets the tier outright: 150, 350 or 550 doriki
    /// for tiers 1, 2 or 3.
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
