/*
 * Gives the player magnet-themed abilities that run on a metals counter. Magnetion is polled every
 * frame and gains one metal per press. The three unlockable abilities each spend metals and
 * stamina to spawn a prefab at the player, and need the purchased tier and stamina above zero.
 * Abilities drive the shared PlayerAnimator, lock PlayerMove speed and activate the attack circle
 * from PlayerStats. The UI methods toggle an upgrade panel and buy tiers with doriki. The
 * component destroys itself when PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class JikiJikiNoMi : MonoBehaviour
{
    [Header("Objects")]
    public GameObject magnetion;
    public GameObject ironFist;
    public GameObject ironBull;
    public GameObject punkRotten;
    public GameObject damnedPunk;
    [Header("Objects")]
    private GameObject player;
    [Header("Objects")]
    private GameObject AttackCircle;
    [Header("Objects")]
    private GameObject playerMain;
    public int desbloqueables;
    /// <summary>
    /// Stored metal count. Magnetion adds 1, IronFist spends 1, IronSummon spends 5 or 10 and
    /// DamnedPunk spends 15. Each spend checks the count first, so these methods never take it
    /// below zero.
    /// </summary>
    public int metals;
    public bool active;

    private Animator m_Animator;
    [Header("UI")]
    public GameObject upgradePanel;
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public bool openPanel;
    // Start is called before the first frame update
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

        // Called with no stamina check, so metals keep building even at zero stamina. It also
        // assigns m_Animator each frame, which DamnedPunk relies on.
        Magnetion();

        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            IronFist();
        }
        
        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            IronSummon();
        }

        if(desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            DamnedPunk();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void Magnetion()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            metals = metals + 1;
            Instantiate(magnetion, player.transform.position, Quaternion.identity);
        }
    }

    public void IronFist()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires on an S press while airborne, with no arrow key needed, and only if at least one
        // metal is stored.
        if (Input.GetKeyDown(KeyCode.S) && !PlayerAnimator.instance.grounded && metals >= 1)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            metals = metals - 1;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 10;
            Instantiate(ironFist, player.transform.position, Quaternion.identity);
        }
    }
    public void IronSummon()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // The two branches run one after the other on the same press. With 7 metals only the
            // first runs, spawning the bull and leaving 2. With 10, the first runs and leaves 5,
            // so the second test fails and a bull spawns, not punkRotten. With 12, only the second
            // runs and leaves 2. So punkRotten needs at least 11 metals.
            if (metals >= 5 && metals <= 10)
            {
                m_Animator.SetBool("StyleAttack", true);
                m_Animator.SetInteger("Type", 4);
                m_Animator.SetInteger("NumberAttack", 1);
                AttackCircle.SetActive(true);
                PlayerMove.Instance.speed = 0;

                metals = metals - 5;
                PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

                GameObject bull = Instantiate(ironBull, player.transform.position, Quaternion.identity);
                // Moves the spawned bull 0.34 above the player, taking z from this component's
                // transform.
                bull.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.34f, transform.position.z);
            }

            if (metals >= 10)
            {
                m_Animator.SetBool("StyleAttack", true);
                m_Animator.SetInteger("Type", 4);
                m_Animator.SetInteger("NumberAttack", 1);
                AttackCircle.SetActive(true);
                PlayerMove.Instance.speed = 0;

                metals = metals - 10;
                PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;

                GameObject punkR = Instantiate(punkRotten, player.transform.position, Quaternion.identity);
                // Applies the same 0.34 lift as the bull, so both summons appear at one height.
                punkR.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.34f, transform.position.z);
            }
        }
    }

    public void DamnedPunk()
    {
        // The metal check is in the same condition as the keys, so with fewer than 15 metals the
        // press does nothing at all, not even the animation.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C) && metals >= 15)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;

            metals = metals - 15;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            Instantiate(damnedPunk, player.transform.position, Quaternion.identity);
        }
    }

    //Button Code
    public void OpenButton()
    {
        // Toggles openPanel, and the lines below show or hide the upgrade panel to match.
        if (!openPanel)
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
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // Each unlock sets the tier outright and removes the buttons up to that tier.
            desbloqueables = 1;
            Destroy(button1);
        }
    }

    public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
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
            // Tier 3 enables DamnedPunk along with both lower abilities, because Update tests
            // tiers with >=.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
