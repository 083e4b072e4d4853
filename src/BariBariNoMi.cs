/*
 * Reads key combinations each frame and spawns barrier prefabs at the Player-tagged object. Three
 * extra moves are gated by desbloqueables and by stamina in PlayerStats being above zero. Start
 * attaches this object under the PlayerMain-tagged object, and Update finds the Player again
 * before the move methods read its position. The Unloke methods spend doriki to set the tier and
 * remove the upgrade buttons, and OpenButton toggles the upgrade panel. Once PlayerStats reports
 * akumaNoMi of 2 or more, the component clears logiaAkumaNoMi and destroys its GameObject.
 */
using UnityEngine;

public class BariBariNoMi : MonoBehaviour
{

    private Animator m_Animator;
    [Header("Objects")]
    public GameObject barrier;
    [Header("Objects")]
    public GameObject barrierPunch;
    [Header("Objects")]
    public GameObject barrierDomo;
    [Header("Objects")]
    public GameObject barrierClash;

    /// <summary>
    /// Found again by tag in every Update, so the move methods use whichever Player-tagged object
    /// exists this frame.
    /// </summary>
    GameObject player;
    /// <summary>
    /// Taken from PlayerStats in Start; only BarrierPunch switches it on here.
    /// </summary>
    GameObject AttackCircle;
    GameObject playerMain;

    /// <summary>
    /// Unlock tier set to 1, 2 or 3 by the Unloke methods; Update enables the n-th extra move when
    /// this is at least n, so tier 2 allows BarrierPunch and BarrierSphere.
    /// </summary>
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
        // As a child of PlayerMain this object moves with it and stops updating whenever
        // PlayerMain is inactive.
        transform.parent = playerMain.transform;
    }

    // Update is called once per frame
    void Update()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // The base barrier has no tier or stamina gate and costs no stamina.
        Barrier();

        // Stamina only has to be above zero, so a move can take it below zero; with 3 stamina
        // BarrierPunch still fires and leaves -2.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            BarrierPunch();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            BarrierSphere();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            BarrierClash();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }

    public void Barrier()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs S pressed this frame while Down is held; the other moves check different held
        // keys, so one S press picks a move by the arrow being held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            GameObject barrier_instance = Instantiate(barrier, player.transform.position, Quaternion.identity);

            // Direction 1 puts the barrier one unit left of the player and direction 2 one unit
            // right; any other value leaves it on the player. The z value comes from this object.
            if (PlayerMove.Instance.directions == 1) { barrier_instance.transform.position = new Vector3(player.transform.position.x - 1, player.transform.position.y, transform.position.z); }
            if (PlayerMove.Instance.directions == 2) { barrier_instance.transform.position = new Vector3(player.transform.position.x + 1, player.transform.position.y, transform.position.z); }
        }
    }

    public void BarrierPunch()
    {

        m_Animator = PlayerAnimator.instance.anim;

        if ((Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow)) ||
            (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow)))
        {
            // Unlike the other barrier moves, this one drives the animator, shows AttackCircle and
            // sets PlayerMove speed to 0, and it costs 5 stamina.
            Instantiate(barrierPunch, player.transform.position, Quaternion.identity);
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina -= 5;
            PlayerMove.Instance.speed = 0;

        }
    }

    public void BarrierSphere()
    {

        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            Instantiate(barrierDomo, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.stamina -= 15;
        }
    }

    public void BarrierClash()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Stamina (50) is taken before spawning; placement uses the same direction offset as
        // Barrier.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            PlayerStats.Instance.stamina -= 50;
            GameObject barrierClash_instance = Instantiate(barrierClash, player.transform.position, Quaternion.identity);

            if (PlayerMove.Instance.directions == 1) { barrierClash_instance.transform.position = new Vector3(player.transform.position.x - 1, player.transform.position.y, transform.position.z); }
            if (PlayerMove.Instance.directions == 2) { barrierClash_instance.transform.position = new Vector3(player.transform.position.x + 1, player.transform.position.y, transform.position.z); }
        }
    }

    /// <summary>
    /// Flips openPanel and copies it onto the panel, so one button opens the panel and the next
    /// press closes it.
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

        if (openPanel == true)
        {
            upgradePanel.SetActive(true);
        }
        else
        {
            upgradePanel.SetActive(false);
        }
    }
    /// <summary>
    /// Each unlock sets desbloqueables to a fixed tier rather than adding one, and destroys its own
    /// button plus every lower one. With doriki 400, UnlokeSecond leaves 50 and UnlokeThird then
    /// does nothing.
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
