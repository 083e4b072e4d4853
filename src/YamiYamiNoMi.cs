/*
 * Runs the darkness fruit's moves. Each frame Update finds the Player object again and always
 * offers YamiPunch, adding YamiAura, YamiAbsortion and YamiLiberation as desbloqueables rises,
 * while stamina is above zero. YamiAbsortion and YamiLiberation share the absortions counter, so a
 * liberation can only follow an absorption. The moves set animator parameters, show the attack
 * circle, stop movement and spawn prefabs near the player. At akumaNoMi 2 or more it destroys
 * itself. The panel methods sell tiers for doriki, and ResetAkumaNoMi sets akumaNoMi back to 0 for
 * 1000.
 */
using UnityEngine;

public class YamiYamiNoMi : MonoBehaviour
{
    Animator m_Animator;

    [Header("Objects")]
    public GameObject yamiPunch;
    [Header("Objects")]
    public GameObject yamiAura;
    [Header("Objects")]
    public GameObject yamiAbsortion;
    [Header("Objects")]
    public GameObject yamiLiberation;
    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    public int desbloqueables = 0;
    /// <summary>
    /// Absorptions stored by YamiAbsortion and spent one at a time by YamiLiberation; two
    /// absorptions allow two liberations.
    /// </summary>
    public int absortions;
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

        // Always offered, with no tier or stamina check and no stamina cost.
        YamiPunch();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            YamiAura();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            YamiAbsortion();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            YamiLiberation();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void YamiPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            // Type 4 with attack number 1 selects the punch under the StyleAttack flag.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;

            Instantiate(yamiPunch, player.transform.position, Quaternion.identity);
        }
    }

    public void YamiAura()
    {
        // Q alone triggers the aura; costs 15.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

            Instantiate(yamiAura, player.transform.position, Quaternion.identity);
        }
    }

    public void YamiAbsortion()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // Absorption and liberation both set AkumaAttack with Type 2 and attack number 2.
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);

            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            absortions++;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;

            GameObject yAb = Instantiate(yamiAbsortion, player.transform.position, Quaternion.identity);

            // Placed 0.34 below the player's y, with z taken from this controller.
            yAb.transform.position = new Vector3(player.transform.position.x, player.transform.position.y-0.34f, transform.position.z);
        }
    }

    public void YamiLiberation()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs at least one absorption, and spends it.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C) && absortions > 0)
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);

            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            absortions--;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;

            GameObject yLib = Instantiate(yamiLiberation, player.transform.position, Quaternion.identity);

            // Placed 0.6 above the player's y, with z taken from this controller.
            yLib.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + .6f, transform.position.z);
        }
    }

    /// <summary>
    /// Each call flips openPanel and shows or hides the panel to match.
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
        if (openPanel == true)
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
        // Tier 1 for 150 doriki; below that nothing changes.
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    public void UnlokeSecond()
    {
        // Sets tier 2 outright for 350, so tier 1 need not be bought first.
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
        // Tier 3 for 550 removes all three buttons.
        if (PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
    /// <summary>
    /// Costs 1000 doriki and sets PlayerStats.akumaNoMi to 0; with less than 1000, nothing happens.
    /// </summary>
    public void ResetAkumaNoMi()
    {
        if (PlayerStats.Instance.doriki >= 1000)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 1000;
            PlayerStats.Instance.akumaNoMi = 0;

        }
    }
}
