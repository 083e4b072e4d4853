/*
 * Runs an attack set for the player that also marks the player as logia in PlayerStats. Each frame
 * Update sets logiaAkumaNoMi, polls the base punch and, while stamina is positive, the moves
 * unlocked by desbloqueables. Once akumaNoMi reaches 2, Update clears the flag and destroys this
 * object. The moves drive the PlayerAnimator animator and spawn prefabs at the player or attack
 * circle; the unlockable ones also spend stamina and set totalATK. UI buttons toggle the upgrade
 * panel and buy levels with doriki.
 */
using UnityEngine;

public class HieHieNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;

    public GameObject hiePunch;

    public GameObject hieProyectilWall;

    public GameObject iceAge;

    public GameObject iceFaisan;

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
        // The flag is written every frame, so while this object lives it is restored on the next
        // Update even if something clears it.
        PlayerStats.Instance.logiaAkumaNoMi = true;

        player = GameObject.FindGameObjectWithTag("Player");

        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        PlayerStats.Instance.logiaAkumaNoMi = true;
        HiePunch();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            JumpShoot();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            IceAge();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            HieFaisan();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            // Cleared before the destroy, because this Update will not run again to reset it.
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }

    public void HiePunch()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Base move, available at level 0 and with no stamina cost.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(hiePunch, player.transform.position, Quaternion.identity);

        }



    }

    public void JumpShoot()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires on any S press while PlayerAnimator reports not grounded; no direction key is
        // required.
        if (Input.GetKeyDown((KeyCode.S)) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 3);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 10;
            // totalATK is set from ATK each time, not added to: with ATK 30 it becomes 40 however
            // often the move is used.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            // Spawned at the attack circle rather than at the player.
            Instantiate(hieProyectilWall, AttackCircle.transform.position, Quaternion.identity);

        }

    }

    public void IceAge()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown((KeyCode.S)) && Input.GetKey(KeyCode.DownArrow))
        {
            // This move neither shows the attack circle nor stops movement.
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina -= 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            GameObject iceAgeO = Instantiate(iceAge, player.transform.position, Quaternion.identity);
            // The spawn is moved 0.3 below the player and keeps this object's z.
            iceAgeO.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 0.3f, transform.position.z);


        }

    }

    public void HieFaisan()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown((KeyCode.S)) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina -= 35;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            PlayerMove.Instance.speed = 0;
            Instantiate(iceFaisan, player.transform.position, Quaternion.identity);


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
    /// Each Unloke method checks doriki, pays the cost and sets desbloqueables outright; if doriki
    /// falls short, nothing changes.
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

    public void UnlokeThird()
    {
        // Buying level 3 directly costs 550 and enables every move at once, so the lower buttons
        // are removed too.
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
