/*
 * Runs a four-move attack set plus a timed low-gravity state on the player. Update refreshes the
 * Player, PlayerMain and Torso lookups each frame, fires the base move, then the three unlockable
 * moves while desbloqueables is high enough and stamina is positive. HanaWings calls Hibrid, which
 * sets active and lowers the player's gravity scale. While active, Update calls PowerDuration to
 * count time against powerUp and restore gravity. UI buttons toggle the upgrade panel and buy
 * unlock levels with doriki.
 */
using UnityEngine;

public class HanaHanaNoMi : MonoBehaviour
{   
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject hanaTree;

    [Header("Objects")]
    public GameObject hanaWings;

    [Header("Objects")]
    public GameObject hanaClutch;

    [Header("Objects")]
    public GameObject gigantescaMano;

    private GameObject player;
    private GameObject AttackCircle;

    private GameObject playerMain;
    private GameObject torsoATK;

    private GameObject enemy;

    public int desbloqueables;

    public bool active;

    [Header("GearPower")]
    public float powerUpLimit;

    [Header("GearPower")]
    public float powerUp;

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

        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        // Looked up every frame because HanaWings places and parents its spawn on this object; if
        // no object has the Torso tag it is null.
        torsoATK = GameObject.FindGameObjectWithTag("Torso");
        HanaTree();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            HanaWings();
        }

        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            Clutch();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            Gigantescamano();
        }
        // powerUp is zeroed before destroying, so the duration below restores gravity this frame
        // and a leftover timer cannot hold the low gravity on.
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            powerUp = 0;
            Destroy(gameObject);
        }

        if (active)
        {
            PowerDuration();
        }
    }

    public void HanaTree()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Base move: it needs no unlock level and costs no stamina.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
           GameObject hanaThinsi = Instantiate(hanaTree, player.transform.position, Quaternion.identity);

            // The spawn starts at the player and is then shifted 3 units by facing: direction 1
            // moves it to x - 3, direction 2 to x + 3, and any other value leaves it on the
            // player. The z comes from this object, not the player.
            if (PlayerMove.Instance.directions == 1)
            {
                hanaThinsi.transform.position = new Vector3(player.transform.position.x - 3f,player.transform.position.y, transform.position.z);
            }
            if (PlayerMove.Instance.directions == 2)
            {
                hanaThinsi.transform.position = new Vector3(player.transform.position.x + 3f, player.transform.position.y, transform.position.z);

            }
        }
            
        
    }

    public void HanaWings()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Unlike the other moves, this one fires on a Down press while Q is held, not on S.
        if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKey(KeyCode.Q))
        {
            PlayerStats.Instance.stamina -= 5f;
            Hibrid();
            GameObject hanaWingsKun = Instantiate(hanaWings, AttackCircle.transform.position, Quaternion.identity);
            // The wings are placed 0.34 below the torso, then parented and rotated to it, so they
            // follow the torso afterwards.
            hanaWingsKun.transform.position = new Vector3(torsoATK.transform.position.x, torsoATK.transform.position.y-0.34f, transform.position.z);
           hanaWingsKun.transform.parent = torsoATK.transform;
            hanaWingsKun.transform.rotation = torsoATK.transform.rotation;
        }


    }

    public void Clutch()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown((KeyCode.S)) && Input.GetKey(KeyCode.DownArrow))
        {
           
            // FindGameObjectWithTag returns one enemy, or null when none exists, so the clutch
            // targets a single enemy and does nothing without one.
            enemy = GameObject.FindGameObjectWithTag("Enemy");
            if (enemy == null)
            {
                return;
            }

            // Stamina is spent only once a target exists, after the null check above.
            PlayerStats.Instance.stamina -= 15;

            Instantiate(hanaClutch, enemy.transform.position, Quaternion.identity);

        }

    }

    public void Gigantescamano()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown((KeyCode.S)) && Input.GetKey(KeyCode.C))
        {
            PlayerStats.Instance.stamina -= 50;
            Instantiate(gigantescaMano, player.transform.position, Quaternion.identity);
        }
    }

    public void Hibrid()
    {
        active = true;
        // Setting active is what lets Update run PowerDuration; the 0.5 gravity holds until that
        // timer runs out.
        PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
    }

    public void PowerDuration()
    {
        // powerUpLimit accumulates elapsed seconds and powerUp is the duration: with powerUp 3,
        // gravity returns to 1 on the first frame past 3 seconds. It resets to 0 only on expiry,
        // so calling Hibrid again while active does not restart it.
        powerUpLimit += Time.deltaTime;

        if (powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;
            PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 1;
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
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki -= 350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }

    public void UnlokeThird()
    {
        // The top level costs 550 doriki; like the other Unloke methods it sets the level outright
        // and removes the buttons that the level makes redundant.
        if(PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki -= 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
