/*
 * Runs X-key shots bought in tiers. Awake stores a static Instance. Start caches the attack circle
 * and tagged player objects and parents this object to PlayerMain. Update calls each shot only
 * while stamina is above zero and, beyond the basic shot, only once desbloqueables reaches that
 * shot's tier. Every shot writes StyleAttack, Type 3 and a NumberAttack value to the player's
 * animator, spends stamina and spawns its prefab at the attack circle; the tiered shots also set
 * totalATK from base ATK. The Unloke methods trade doriki for tiers, and OpenButton toggles the
 * upgrade panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ShootStyli : MonoBehaviour
{
    public static ShootStyli Instance;

    Animator m_Animator;
    public int desbloqueables;

    public GameObject normalShoot;

    public GameObject Enredaderas;

    public GameObject flameBird;

    public GameObject wolfTree;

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
        // This gate ignores the tier, so the basic shot is available from the start while stamina
        // stays above zero.
        if (PlayerStats.Instance.stamina > 0)
        {
            NormalAttack();

        }
        // Stamina is re-read before each check: with stamina 1 and grounded X+Up at tier 2, the
        // basic shot drops it to 0, so the up shot is skipped.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            JumpShoot();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            UpShoot();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
           SpecialShoot();
        }
    }

    public void NormalAttack()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires only while grounded, so it never fires together with JumpShoot, which needs the
        // player airborne.
        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == true)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(normalShoot,AttackCircle.transform.position, Quaternion.identity);
            // Each basic shot costs 1, so stamina 3 allows three shots (3, 2, 1, 0) before the
            // gate in Update stops it.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina -1;

        }
    }
    public void JumpShoot()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Airborne counterpart of the basic shot, costing 5 stamina and adding 10 to base ATK.
        if (Input.GetKeyDown(KeyCode.X) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(Enredaderas, AttackCircle.transform.position, Quaternion.identity);

        }
    }
    public void UpShoot()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // No grounded check, so X with Up held also fires NormalAttack on the ground or JumpShoot
        // in the air; UpShoot runs later, so NumberAttack ends as 3, and on the ground the frame
        // costs 1 + 20 = 21 stamina.
        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(flameBird, AttackCircle.transform.position, Quaternion.identity);

        }
    }
    public void SpecialShoot()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // C must already be held on the frame X goes down.
        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 4);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            // totalATK is replaced, not added, so after this shot it is ATK + 50 whatever came
            // before.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            Instantiate(wolfTree, AttackCircle.transform.position, Quaternion.identity);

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
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // The tier is assigned: with 400 doriki this leaves 250 and sets tier 1.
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
            // The top tier opens all three extra shots, so every purchase button is removed.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
