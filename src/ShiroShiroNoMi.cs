/*
 * Gives the player a set of summoning skills. Start caches the player objects and moves this
 * object under PlayerMain, and Update polls input each frame. The wall skill is always available,
 * and three more are gated by desbloqueables and positive stamina. Skills spend stamina from
 * PlayerStats and spawn prefabs around the player, and one resets a timer field on
 * CrewMemberManager. Doriki-priced handlers raise the tier, and once akumaNoMi reaches 2 the
 * component clears PlayerStats.logiaAkumaNoMi and destroys itself.
 */
using UnityEngine;

public class ShiroShiroNoMi : MonoBehaviour
{
    Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject wall;
    public GameObject cannonBall;
    public GameObject bigFather;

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
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        this.transform.parent = playerMain.transform;
    }
    void Update()
    {
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Wall has no tier or stamina requirement and costs nothing.
        Wall();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            ReArm();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            CannonBall();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            BigFather();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;

            Destroy(this.gameObject);
        }
    }
    public void Wall()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            // Two walls are spawned and then moved 2 units to each side of the player: with the
            // player at x = 10 they land at 12 and 8, keeping this object's z.
            GameObject wall2 = Instantiate(wall, player.transform.position, Quaternion.identity);
            GameObject wall1 = Instantiate(wall, player.transform.position, Quaternion.identity);

            wall2.transform.position = new Vector3(player.transform.position.x + 2, player.transform.position.y, transform.position.z);
            wall1.transform.position = new Vector3(player.transform.position.x - 2, player.transform.position.y, transform.position.z);
        }
    }
    public void ReArm()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires when S is pressed with Q held. All four skills key off an S press, so holding Q
        // together with Up, Down or C fires two skills in the same frame.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.Q))
        {
            PlayerStats.Instance.stamina -= 10;
            // Spends 10 stamina to set CrewMemberManager.instance.powerUpLimit back to 0.
            CrewMemberManager.instance.powerUpLimit = 0;
        }
    }
    public void CannonBall()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(cannonBall, player.transform.position, Quaternion.identity);
        }
    }
    public void BigFather()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            // Subtracting 99999 takes stamina to zero or below for any amount up to that value,
            // which blocks every gated skill until stamina climbs back above zero. The summon is
            // then placed 2 units above the player.
            PlayerStats.Instance.stamina -= 99999;
            GameObject father = Instantiate(bigFather, player.transform.position, Quaternion.identity);
            father.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 2f, transform.position.z);
        }
    }
    public void OpenButton()
    {
        // Toggles openPanel and shows or hides the upgrade panel to match.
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
    public void UnlokeFirst()
    {
        // Tiers cost 150, 350 and 550 doriki. Each sets desbloqueables directly and destroys the
        // buttons of its own and lower tiers; with too little doriki nothing changes.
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
