/*
 * Controls X-key sword attacks unlocked in tiers. Awake stores a static Instance. Start caches the
 * attack circle and tagged player objects and parents this object under PlayerMain. Update calls
 * the plain slash every frame and each stronger attack only when desbloqueables reaches its tier
 * and stamina is above zero. All attacks set StyleAttack, Type 1 and a NumberAttack value on the
 * player animator; the tiered ones charge stamina, set totalATK from base ATK and spawn a prefab
 * at the attack circle. The Unloke methods buy tiers with doriki, and OpenButton toggles the
 * upgrade panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class SwordStyle : MonoBehaviour
{
    public static SwordStyle Instance;

    Animator m_Animator;
    public int desbloqueables;

    public GameObject ryuFall;

    public GameObject thornadus;

    public GameObject poundHo;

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

        // Runs first and fires on every X press, so a special attack triggered by the same press
        // overwrites its NumberAttack; the call order here decides which value the animator keeps.
        NormalAttack();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            RyuFallAttack();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            TornadusAttack();
        }
        if (desbloqueables>=3 && PlayerStats.Instance.stamina > 0)
        {
            PoundHo();
        }



    }
    public void NormalAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Spawns nothing and costs nothing; it only starts the animation, shows the attack circle
        // and sets speed to 0.
        if (Input.GetKeyDown(KeyCode.X))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
        }
    }
    public void RyuFallAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 2);
            // Sets the gravity scale of the Rigidbody2D on PlayerMove's rB2D object to 10, pulling
            // the airborne player down harder.
            PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 10;
            PlayerMove.Instance.speed = 0;
            // Airborne X with Down held at tier 2 or more also runs TornadusAttack in the same
            // frame: stamina drops by 5 + 20 = 25 and totalATK ends as ATK + 20, but with stamina
            // 5 the first cost reaches 0 and TornadusAttack is skipped.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(ryuFall, AttackCircle.transform.position, Quaternion.identity);
        } 
    }
    public void TornadusAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(thornadus, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void PoundHo()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Here C is the key that must go down while X is held, the reverse of the other attacks,
        // so pressing X and then C fires the plain slash on the first press and this attack on the
        // second.
        if ((Input.GetKey(KeyCode.X) && Input.GetKeyDown(KeyCode.C)) || (Input.GetKey(KeyCode.X) && Input.GetKeyDown(KeyCode.C)))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 4);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            // totalATK is replaced from base ATK, so it reads ATK + 50 regardless of earlier
            // attacks.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            Instantiate(poundHo,AttackCircle.transform.position, Quaternion.identity);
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
            // Assigned, not added: 550 doriki alone buys tier 3 and opens all three tiered
            // attacks.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
