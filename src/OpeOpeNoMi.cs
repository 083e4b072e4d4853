/*
 * Gives the player area skills. Each frame, while stamina is above zero, it checks S combinations
 * and spawns the matching prefab at the player, paying stamina from the PlayerStats singleton. A
 * bare S press creates a room, while the knife, shambles and full room attack are gated by
 * desbloqueables, bought with doriki through the upgrade panel. Start caches the attack circle and
 * parents this object under PlayerMain, and the component destroys itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;

public class OpeOpeNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject room;
    public  GameObject gammaKnife;
    public GameObject roomCreator;
    public GameObject shambles;
    public GameObject opeMaxAtk;
    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;
    /// <summary>
    /// Unlocked tier, from 0 to 3, which the Unloke methods assign directly.
    /// </summary>
    public int desbloqueables;
    public bool active;

    [Header("UI")]
    public GameObject upgradePanel;
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public bool openPanel;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
    }
    

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Room runs first on any S press, so each combination also pays its 5. Stamina 15 with S
        // and Up leaves 0 after both calls; with stamina 5, Room leaves 0, the later checks fail
        // and GammaKnife does not fire.
        if (PlayerStats.Instance.stamina > 0)
        {
            Room();
        }
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            GammaKnife();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            Shambles();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
           ROOMATK();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(this.gameObject);
        }

    }
    public void Room()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S))
        {
            PlayerStats.Instance.stamina -= 5;
            // Each room spawns two prefabs at the player: the creator and the room itself.
            Instantiate(roomCreator,player.transform.position, Quaternion.identity);
            Instantiate(room, player.transform.position, Quaternion.identity);
        }
    }
    public void GammaKnife()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            // Only GammaKnife drives the Animator, shows the attack circle and stops the player;
            // the other skills just spawn prefabs and pay stamina.
            Instantiate(gammaKnife, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.stamina -= 10;
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
        }
        
    }

    public void Shambles()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Q held while S is pressed costs 25, or 30 together with Room.
        if ( Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.S))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(shambles, player.transform.position, Quaternion.identity);
        }
    }

    public void ROOMATK()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // C held while S is pressed costs 50, or 55 together with Room.
        if (Input.GetKey(KeyCode.C) && Input.GetKeyDown(KeyCode.S))
        {
            PlayerStats.Instance.stamina -= 50;
            Instantiate(opeMaxAtk, player.transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Flips openPanel and shows or hides the upgrade panel to match.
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
    /// The unlocks assign the tier directly at 150, 350 and 550 doriki, and each removes the
    /// buttons of the cheaper tiers as well as its own.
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
