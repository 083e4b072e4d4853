/*
 * Handles X-key kicks unlocked in tiers. Awake exposes the component through a static Instance.
 * Start caches the attack circle and tagged player objects and parents this object under
 * PlayerMain. Update calls the plain kick every frame and the other kicks only when desbloqueables
 * reaches their tier and stamina is above zero. The kicks set StyleAttack, Type 2 and a
 * NumberAttack value on the player animator and set movement speed to 0; the tiered ones charge
 * stamina and set totalATK, and only the last spawns a prefab. The Unloke methods buy tiers with
 * doriki, and OpenButton toggles the upgrade panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class KickStyle : MonoBehaviour
{
    public static KickStyle Instance;

    Animator m_Animator;
    public int desbloqueables;

    public GameObject diableJamble;

    public GameObject upgradePanel;

    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;

    public GameObject button1;
    public GameObject button2;
    public GameObject button3;

    public bool openPanel;

    public void Awake()
    {
        Instance = this;

    }

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        this.transform.parent = playerMain.transform;
    }

    void Update()
    {
        // NormalAttack fires on every X press and runs first, so later kicks overwrite its values:
        // airborne X with Down held at tier 3 ends with NumberAttack 4, stamina cut by 5 + 50 =
        // 55, and totalATK = ATK + 50, the last write.
        NormalAttack();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            JumpKick();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            UpKick();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            DiableJamble();
        }
    }

    public void NormalAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // No tier, stamina or modifier check; it spawns nothing and costs nothing.
        if (Input.GetKeyDown(KeyCode.X))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
        }
    }
    public void JumpKick()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Being airborne is the only condition besides X going down.
        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;
            // Set from base ATK, not added, so bonuses do not stack between kicks.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
        }
    }
    public void UpKick()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
        }
    }
    public void DiableJamble()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 4);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            // The only kick that spawns a prefab, placed at the attack circle's position with no
            // rotation.
            Instantiate(diableJamble, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Each call flips openPanel and sets the panel's active state to match.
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
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // The tier is assigned, so a higher unlock can be bought directly: 350 doriki buys
            // tier 2 without first paying 150.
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
            // Sets the top tier and removes all three purchase buttons.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
