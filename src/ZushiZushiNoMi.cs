/*
 * Reads key combinations each frame and launches gravity attacks. Each attack spends stamina from
 * PlayerStats, sets PlayerAnimator parameters and spawns a prefab near the player or enemy.
 * GravityAtk is always polled; the other three need an unlock level of 1, 2 or 3 and positive
 * stamina. The level is bought with doriki through the Unloke methods, and OpenButton shows or
 * hides the panel. Start attaches the object under PlayerMain, and it destroys itself once
 * PlayerStats akumaNoMi reaches 2.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ZushiZushiNoMi : MonoBehaviour
{
    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject gravito;
    public GameObject meteoros;
    public GameObject gravityTyger;
    public GameObject escombros;
    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;
    GameObject enemy;
    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;
    // Start is called before the first frame update
    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
        openPanel = false;
    }

    // Update is called once per frame
    void Update()
    {
        // References are refreshed each frame so attacks use the current player, attack circle and
        // enemy. enemy may be null, which GravityAtk checks.
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        // GravityAtk has no unlock or stamina condition, so it can fire at 0 stamina and take
        // stamina below zero.
        GravityAtk();
        // The combos are not exclusive: holding Up and C on the same S press fires both attacks in
        // one frame.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            MeteorsRain();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            GravityTyger();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            LLuviaDeEscombros();
        }
        // This check comes after the attacks, so a key press on the frame of removal still fires.
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void GravityAtk()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Needs an enemy to fall on; with none the attack does not fire.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow) && enemy != null)
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5f;
            GameObject gravito1 = Instantiate(gravito, player.transform.position, Quaternion.identity);
            // Spawns at the player, then moves to 2 units above the first object tagged Enemy.
            gravito1.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y + 2, transform.position.z);
        }
    }
    public void MeteorsRain()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // S with Up costs 15 and sets totalATK to ATK plus 20, replacing any earlier totalATK
        // rather than adding to it.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15f;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20f;
            GameObject meteoros1 = Instantiate(meteoros, player.transform.position, Quaternion.identity);
            meteoros1.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 3, transform.position.z);
        }
    }
    public void GravityTyger()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // && binds tighter than ||, so this fires when S is pressed while Left or Right is held.
        // Unlike the other attacks, it uses StyleAttack with Type 1, shows the attack circle and
        // stops the player by zeroing PlayerMove speed.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow))
        {
            Instantiate(gravityTyger, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 20f;
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0f;
        }
    }

    public void LLuviaDeEscombros()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // S with C costs 50 stamina and uses the same animator values as GravityAtk (Type 2,
        // attack 2).
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50f;
            GameObject escombros1 = Instantiate(escombros, player.transform.position, Quaternion.identity);
            escombros1.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 3.5f, transform.position.z);
        }
    }

    public void OpenButton()
    {
        if (openPanel == false)
        {
            openPanel = true;
        }
        else if (openPanel == true)
        {
            openPanel = false;
        }
        if (openPanel == true)
        {
            upgradePanel.SetActive(true);
        }
        else if (openPanel == false)
        {
            upgradePanel.SetActive(false);
        }
    }
    public void UnlokeFirst()
    {
        // Each tier sets desbloqueables outright and destroys its own button and the lower ones,
        // so 150, 350 and 550 are separate prices for each tier.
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
