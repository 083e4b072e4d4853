/*
 * Gives the player string-themed abilities, each triggered by S plus another key and polled every
 * frame in Update. ColoredString is always available. The other three need the purchased tier and
 * stamina above zero. Most abilities spawn their prefab at the shared attack circle taken from
 * PlayerStats, and pay their cost by lowering PlayerStats stamina. The UI methods toggle the
 * upgrade panel and buy tiers with doriki. When PlayerStats.akumaNoMi reaches 2, the component
 * clears the logia flag and destroys itself.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ItoItoNoMi : MonoBehaviour
{
    [Header("Objects")]
    public GameObject colordStrings;
    public GameObject spiderWeb;
    public GameObject overHeath;
    public GameObject toriKagge;
    private GameObject player;
    private GameObject AttackCircle;
    public int desbloqueables;
    private GameObject playerMain;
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

        // The base ability is called without any stamina check, so it works even at zero or
        // negative stamina.
        ColoredString();  

        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            SpiderWeb();
        }
        
        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            OverHeath();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            ToriKagge();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            // Clears the logia flag before the object is removed, so the flag doesn't outlive this
            // component.
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }

    public void ColoredString()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires on the frame S goes down while Up is held. The ability costs no stamina and locks
        // movement by setting speed to 0.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);

            // Spawns at the attack circle, which was activated just above.
            Instantiate(colordStrings, AttackCircle.transform.position, Quaternion.identity);

            PlayerMove.Instance.speed = 0;
        }
    }

    public void SpiderWeb()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            // The web first appears at the attack circle. The direction checks below may then move
            // it.
            GameObject web = Instantiate(spiderWeb, AttackCircle.transform.position, Quaternion.identity);

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;

            // When directions is 1 the web moves one unit left of the player, and when it is 2 it
            // moves one unit right. Any other value leaves it at the attack circle. z comes from
            // this component's transform, which sits under PlayerMain.
            if (PlayerMove.Instance.directions == 1)
            {
                web.transform.position = new Vector3(player.transform.position.x - 1, player.transform.position.y, transform.position.z);
            }

            if (PlayerMove.Instance.directions == 2)
            {
                web.transform.position = new Vector3(player.transform.position.x + 1, player.transform.position.y, transform.position.z);
            }
        }
    }

    public void OverHeath()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so S together with either horizontal arrow triggers the
        // ability.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);

            Instantiate(overHeath, AttackCircle.transform.position, Quaternion.identity);

            PlayerMove.Instance.speed = 0;
        }
    }

    public void ToriKagge()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            // ToriKagge costs 50 stamina and, unlike the others, sets no animation and doesn't
            // lock movement.
            Instantiate(toriKagge, AttackCircle.transform.position, Quaternion.identity);

            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
        }
    }

    /// <summary>
    /// Each call flips openPanel and shows or hides the panel to match.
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
            // Sets the tier directly to 1 and removes its button.
            desbloqueables = 1;
            Destroy(button1);
        }
    }

    public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            // Sets tier 2 outright and removes both lower buttons, so this tier can be bought
            // before the first.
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
            // Tier 3 removes all three buttons, because every ability is unlocked once the tier is
            // >= 3.
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
