/*
 * Runs the straw fruit's moves. Each frame Update finds the Player object again, keeps this
 * controller under the player's parent and always offers CreateDoll. StrawSword, BigStrawDoll and
 * ZoanForm are added as desbloqueables rises, while stamina is above zero. The moves spend stamina
 * and spawn prefabs at the player, and StrawSword also sets animator parameters and stops
 * movement. At akumaNoMi 2 or more it clears logiaAkumaNoMi and destroys itself, and the panel
 * methods sell tiers for doriki.
 */
using UnityEngine;

public class WaraWaraNoMi : MonoBehaviour
{
    Animator m_Animator;

    [Header("Objects")]
    public GameObject strawDoll;
    [Header("Objects")]
    public GameObject strawSword;
    [Header("Objects")]
    public GameObject strawGigantDoll;
    [Header("Objects")]
    public GameObject strawTransformation;
    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    public int desbloqueables = 0;
    /// <summary>
    /// Counts the dolls made by CreateDoll; it only goes up.
    /// </summary>
    public int dolls;

    public float tiempo;
    public float tiempoMax;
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

        // Re-parented every frame to the player's parent, which replaces the PlayerMain parent set
        // in Start.
        transform.parent = player.transform.parent;

        // Offered with no tier or stamina check, so a doll made at 0 stamina leaves -5.
        CreateDoll();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            StrawSword();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            BigStrawDoll();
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

    public void CreateDoll()
    {
        // S pressed this frame while Down is held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;

            GameObject doll = Instantiate(strawDoll, player.transform.position, Quaternion.identity);
            // The spawned doll sits one unit above the player.
            doll.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 1, player.transform.position.z);

            dolls++;
        }
    }
    public void StrawSword()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

            Instantiate(strawSword, player.transform.position, Quaternion.identity);

            // These animator parameters select the style attack with Type 1 and attack number 1.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);

            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
        }
    }
    public void BigStrawDoll()
    {
        // S pressed while C is held; costs 25.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;

            Instantiate(strawGigantDoll, player.transform.position, Quaternion.identity);
        }
    }

    public void ZoanForm()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs Q held, Down pressed and the player grounded; costs 50.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded == true)
        {
            AttackCircle.SetActive(true);
            active = true;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;

            Instantiate(strawTransformation, player.transform.position, Quaternion.identity);
            PlayerMove.Instance.Desactivate();
        }
    }

    //Opcion Desbloqueables AkumaNoMi
    public void OpenButton()
    {
        // Each call flips openPanel and shows or hides the panel to match.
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
}
