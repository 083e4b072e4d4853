/*
 * Drives X-key attacks unlocked in tiers. Awake publishes the component through a static Instance.
 * Start caches the attack circle and tagged player objects and parents this object under
 * PlayerMain. Update calls the guard every frame and the three other attacks only when
 * desbloqueables reaches their tier and stamina is above zero. Each attack sets StyleAttack, Type
 * 1 and a NumberAttack value on the shared player animator and spawns its prefab at the attack
 * circle's position; the tiered ones also charge stamina and set totalATK from base ATK. The
 * Unloke methods trade doriki for tiers, and OpenButton toggles the upgrade panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ClimaTactStyle : MonoBehaviour
{
    /// <summary>
    /// Assigned in every Awake, so if two copies exist the one that woke last is the one other code
    /// reaches.
    /// </summary>
    public static ClimaTactStyle Instance;

    Animator m_Animator;
    public int desbloqueables;

    [Header("Ataques")]
    public GameObject electricGuard;
    [Header("Ataques")]
    public GameObject wind;
    [Header("Ataques")]
    public GameObject storm;
    [Header("Ataques")]
    public GameObject electricLance;

    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;

    [Header("UIButtons")]
    public GameObject button1;
    [Header("UIButtons")]
    public GameObject button2;
    [Header("UIButtons")]
    public GameObject button3;
    [Header("UIButtons")]
    public GameObject upgradePanel;

    public bool openPanel;

    public void Awake()
    {
        Instance = this;

    }

    void Start()
    {
        // Cached only here, so a later replacement of the attack circle or of the tagged objects
        // is not picked up.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        this.transform.parent = playerMain.transform;
        

    }

    void Update()
    {
        // The guard has no tier or stamina check and costs nothing.
        ElectricGuard();
        // Stamina is re-read before each check: with stamina 5, pressing X while holding C and
        // Down runs Thornadus (5 - 5 = 0), and Storm is then skipped.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            Thornadus();

        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            Storm();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ElecticLance();
        }
    }

    public void ElectricGuard()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // GetKeyDown is true only on the frame X goes down, while GetKey stays true as long as the
        // arrow is held, so the arrow may be pressed first.
        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // Spawned at the attack circle's position rather than the player's, with no rotation.
            Instantiate(electricGuard, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void Thornadus()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;
            // Overwritten from base ATK rather than added, so after any cast totalATK equals ATK
            // plus the last attack's bonus.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(wind, AttackCircle.transform.position, Quaternion.identity);
        }

    }
    public void Storm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.DownArrow))
        {
            // Neither activates the attack circle nor sets speed to 0, unlike the guard and
            // Thornadus.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(storm, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    public void ElecticLance()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Either arrow direction triggers it on the frame X goes down.
        if ((Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.LeftArrow)) || (Input.GetKeyDown(KeyCode.X) && Input.GetKey(KeyCode.RightArrow)))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 4);
            // Only stamina above zero is required beforehand, so 30 stamina drops to -20.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            PlayerMove.Instance.speed = 0;
            Instantiate(electricLance, AttackCircle.transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Flips openPanel and mirrors it onto the panel; Start does not reset openPanel, so it begins
    /// from the field's serialized value.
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
    /// <summary>
    /// Costs 150 doriki and sets tier 1; with less doriki nothing changes.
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
            // The tier is assigned, not incremented: 350 doriki buys tier 2 outright, and calling
            // this from tier 3 sets it to 2.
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
            // All three purchase buttons are removed, since tier 3 already opens every lower
            // attack.
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
