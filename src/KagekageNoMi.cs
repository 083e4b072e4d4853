/*
 * Gives the player shadow-themed abilities built around a shadows counter. AbsorbShadows is polled
 * every frame whenever stamina is above zero and adds one shadow per press. The three unlockable
 * abilities also need the purchased tier. SummonShadow and SummonZombie reset the counter to zero,
 * and SummonZombie picks its summon by how many shadows are stored. Every ability uses the shared
 * PlayerAnimator and attack circle, and all but AbsorbShadows also lock PlayerMove speed. The UI
 * methods toggle an upgrade panel and buy tiers with doriki. The object destroys itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class KagekageNoMi : MonoBehaviour
{
    [Header("Objects")]
    public GameObject absorbShadow;
    public GameObject shadowBat;
    public GameObject shadow;
    [Header("Zombies")]
    public GameObject ryuma;
    public GameObject oars;
    private GameObject player;
    private GameObject AttackCircle;
    private GameObject playerMain;
    public int desbloqueables;
    /// <summary>
    /// Stored shadow count. Only AbsorbShadows raises it, and only the summon methods reset it to
    /// 0.
    /// </summary>
    public int shadows;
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

        // The base ability needs no tier, only stamina above zero.
        if (PlayerStats.Instance.stamina > 0 && PlayerStats.Instance.stamina > 0)
        {
            AbsorbShadows();
        }
        
        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            ShadowBat();
        }
        
        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            SummonShadow();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            SummonZombie();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void AbsorbShadows()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // S with Down costs 2 stamina per shadow absorbed, and unlike the summons it doesn't lock
        // movement.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            AttackCircle.SetActive(true);

            shadows = shadows + 1;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 2;

            Instantiate(absorbShadow, player.transform.position, Quaternion.identity);
        }
    }

    public void ShadowBat()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so S with either horizontal arrow fires the bat.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;

            Instantiate(shadowBat, player.transform.position, Quaternion.identity);
        }
    }

    public void SummonShadow()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

            Instantiate(shadow, player.transform.position, Quaternion.identity);

            // This empties all stored shadows whatever their count, even when there are none.
            shadows = 0;
        }
    }

    public void SummonZombie()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            // The animation, attack circle and movement lock are applied on every S+C press. Only
            // the spawn and its cost depend on shadows.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // With 4 shadows nothing spawns and no stamina is spent. With 10, ryuma spawns for 25
            // stamina. With 15, this first branch runs and resets the count to 0, so the second
            // test fails. With 16 or more, only oars spawns, for 50 stamina.
            if (shadows >= 5 && shadows <= 15)
            {
                PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;
                Instantiate(ryuma, player.transform.position, Quaternion.identity);
                shadows = 0;
            }

            if (shadows >= 15)
            {
                PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
                Instantiate(oars, player.transform.position, Quaternion.identity);
                shadows = 0;
            }
        }
    }

    /// <summary>
    /// Flips openPanel and mirrors it onto the upgrade panel's active state.
    /// </summary>
    public void OpenButton()
    {
        if (!openPanel)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }

        if(openPanel)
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
            // The tier is assigned rather than incremented, and the bought button is removed.
            desbloqueables = 1;
            Destroy(button1);
        }
    }

    public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            // Sets tier 2 outright and removes both lower buttons.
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
            // Tier 3 unlocks SummonZombie as well as both lower abilities, so all three buttons
            // are destroyed.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
