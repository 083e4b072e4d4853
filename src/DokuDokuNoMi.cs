/*
 * Reads key combinations each frame to spawn poison attack prefabs at the Player-tagged object,
 * with three extra moves gated by desbloqueables and by positive stamina in PlayerStats. The third
 * move starts a timed form by setting active. While active, Update calls PowerDuration, which adds
 * frame time to tiempo until it passes tiempoMax, then restores appearance, totalATK, PlayerMove
 * speed and AttackCircle. The Unloke methods spend doriki to set the tier, IncreaseGearDuration
 * buys a longer tiempoMax, and OpenButton toggles the upgrade panel.
 */
using UnityEngine;

public class DokuDokuNoMi : MonoBehaviour
{

    private Animator m_Animator;
    [Header("Objects")]
    public GameObject hydra;
    [Header("Objects")]
    public GameObject dokuWall;
    [Header("Objects")]
    public GameObject dokuSpyder;
    [Header("Objects")]
    public GameObject venomDemon;

    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    public int desbloqueables;
    /// <summary>
    /// Seconds accumulated while active; reset to 0 only when the form ends, so the next form
    /// starts counting from 0.
    /// </summary>
    public float tiempo;
    /// <summary>
    /// In the code here only IncreaseGearDuration raises this, by 5 per purchase.
    /// </summary>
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

    // Update is called once per frame
    void Update()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Hydra has no tier or stamina gate and costs no stamina.
        Hydra();

        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            DokuWall();
        }

        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            DokuSpider();
        }

        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            VenomDemmon();
        }
        // A second fruit removes this one; tiempoMax is cleared first, so the duration check below
        // ends a running venom form this frame.
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            tiempoMax = 0;
            Destroy(gameObject);
        }
        if (active)
        {
            PowerDuration();
        }

    }


    public void Hydra()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires on the S press frame with Left or Right held; it sets PlayerMove speed to 0 and
        // shows AttackCircle alongside the animator flags.
        if ((Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow)) ||
            (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow)))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(hydra, player.transform.position, Quaternion.identity);

        }
    }


    public void DokuWall()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires when S is pressed while PlayerAnimator reports not grounded, so this is the
        // airborne move; it costs 15 stamina.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            PlayerStats.Instance.stamina -= 15;

            Instantiate(dokuWall, player.transform.position, Quaternion.identity);
        }
    }

    public void DokuSpider()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(dokuSpyder, player.transform.position, Quaternion.identity);
        }
    }

    public void VenomDemmon()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Here Q is the held key and Down the pressed one, and the player must be grounded;
        // setting active makes Update start PowerDuration from this frame on.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.DownArrow) && PlayerAnimator.instance.grounded)
        {
            AttackCircle.SetActive(true);
            active = true;
            PlayerStats.Instance.stamina -= 50;
            Instantiate(venomDemon, player.transform.position, Quaternion.identity);
            PlayerMove.Instance.Desactivate();

        }
    }

    public void PowerDuration()
    {
        tiempo += Time.deltaTime;
        // Strict comparison: with tiempoMax 10 the form ends on the first frame tiempo goes past
        // 10 seconds, and with tiempoMax 0 on the first frame with positive deltaTime.
        if (tiempo > tiempoMax)
        {
            tiempo = 0;
            active = false;
            PlayerStats.Instance.Aparence();
            // Sets totalATK back to the base ATK, dropping any bonus added elsewhere.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK;
            PlayerMove.Instance.speed = 5;
            AttackCircle.SetActive(false);
        }
    }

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
    public void UnlokeFirst()
    {
        // Same tier rules as the other fruit: fixed tier values, 150/350/550 doriki, and each
        // unlock removes its button and all lower ones.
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

    /// <summary>
    /// Each 50 doriki adds 5 seconds to tiempoMax and 3 to ZoanLimit's powerUpLimit. Since
    /// ZoanLimit counts powerUpLimit up toward powerUp, an active zoan form ends 3 seconds sooner.
    /// Needs ZoanLimit.instance set by an Awake.
    /// </summary>
    public void IncreaseGearDuration()
    {
        if (PlayerStats.Instance.doriki >= 50)
        {
            tiempoMax += 5;
            PlayerStats.Instance.doriki -= 50;
            ZoanLimit.instance.powerUpLimit += 3;
        }
    }
}
