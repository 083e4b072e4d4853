/*
 * Runs a four-move attack set on the player. Each frame Update polls one base punch, then up to
 * three more moves that need the unlock level in desbloqueables and positive stamina in
 * PlayerStats. Every move drives the PlayerAnimator animator, shows the stats' attack circle,
 * stops PlayerMove and spawns a prefab. UI buttons call OpenButton to toggle the upgrade panel and
 * the Unloke methods to buy levels with doriki. Start must run before Update, since it caches the
 * attack circle and player and attaches this object under PlayerMain.
 */
using UnityEngine;

public class GuraGuraNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject guraPunch;

    [Header("Objects")]
    public GameObject guraBeack;

    [Header("Objects")]
    public GameObject guraWave;

    private GameObject player; 
    private GameObject AttackCircle;

    private GameObject playerMain;

    private GameObject[] enemy;

    public int desbloqueables;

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
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        // Parenting to PlayerMain makes this object move with it; Start throws if no object
        // carries the PlayerMain tag.
        transform.parent = playerMain.transform;
    }

    
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        GuraPunch();
        // One S press fires one move: GuraPunch leaves S with an arrow or C to an unlocked move.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            GuraBreak();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            GuraWave();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            GuraTerremote();
        }
        
        // Destroy takes effect after the current Update, so any move triggered above in this frame
        // still spawns.
        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(gameObject);
        }
    }

    public void GuraPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Bare S punches; S with an arrow or C belongs to the move on that key while it is unlocked
        // and stamina is above zero.
        if (Input.GetKeyDown(KeyCode.S) && !(PlayerStats.Instance.stamina > 0 &&
            (desbloqueables >= 1 && (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow)) ||
            desbloqueables >= 2 && Input.GetKey(KeyCode.UpArrow) || desbloqueables >= 3 && Input.GetKey(KeyCode.C))))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(guraPunch, player.transform.position, Quaternion.identity);

        }



    }

    public void GuraBreak()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // && binds tighter than ||, so this reads as S with Right, or S with Left.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow)|| Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // Before the call only positive stamina is checked, not the full cost: at 10 stamina
            // this leaves -5, and every stamina-gated move stays blocked until stamina rises above
            // zero.
            PlayerStats.Instance.stamina -= 15;
            Instantiate(guraBeack, player.transform.position, Quaternion.identity);

        }



    }

    public void GuraWave()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 50;
            Instantiate(guraWave, player.transform.position, Quaternion.identity);
        }



    }

    public void GuraTerremote()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 100;
            // The enemy list is re-read at the press, so enemies spawned after Start are included;
            // with none found, the 100 stamina is still spent and nothing spawns.
            enemy = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject enemigo in enemy)
            {
                // Each spawn copies that enemy's position and rotation, so every enemy found gets
                // one guraBeack placed on it.
                Instantiate(guraBeack, enemigo.transform.position, enemigo.transform.rotation);
            }




        }



    }



    /// <summary>
    /// Toggles openPanel and mirrors it into the panel's active state; from the default false, the
    /// first call shows the panel and the next hides it.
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
    /// The Unloke methods set desbloqueables to a fixed level rather than adding one, so buying a
    /// higher level directly includes the lower ones; with 400 doriki, UnlokeSecond leaves 50 and
    /// enables GuraBreak and GuraWave.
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

    /// <summary>
    /// Here the top level costs 1000 doriki and removes all three buttons, since every lower level
    /// is then included.
    /// </summary>
    public void UnlokeThird()
    {
        if (PlayerStats.Instance.doriki >= 1000)
        {
            PlayerStats.Instance.doriki -= 1000;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
