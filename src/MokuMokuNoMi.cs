/*
 * Runs one set of player attacks. Each frame it reads key combinations, and on a match it drives
 * the shared player Animator, spends stamina from the PlayerStats singleton, rebuilds totalATK
 * from base ATK and spawns an attack prefab at the player or at the attack circle. The punch needs
 * no unlock, while three further attacks are gated by desbloqueables, which the Unloke methods
 * raise by spending doriki from the upgrade panel. Start caches the attack circle and the tagged
 * player objects, and it parents this object under PlayerMain. The component destroys itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MokuMokuNoMi : MonoBehaviour
{
    /// <summary>
    /// MokuPunch, MokuFall and MokuSnake fetch this from PlayerAnimator; MokuStorm only reads it.
    /// </summary>
    private Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;
    public GameObject mokuPunch;
    public GameObject mokuFall;
    public GameObject mokuStorm;
    public GameObject mokuSnake;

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
        transform.parent = playerMain.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame while this component lives, and cleared just before it destroys itself
        // below.
        PlayerStats.Instance.logiaAkumaNoMi = true;
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // MokuPunch runs first and unconditionally, which also assigns m_Animator before MokuStorm
        // reads it.
        MokuPunch();
        // Each tier check needs only stamina above zero, not the attack's cost, so stamina 10
        // still allows MokuSnake and leaves -40.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            MokuFall();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            MokuStorm();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            MokuSnake();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }
    }
    public void MokuPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            Instantiate(mokuPunch, player.transform.position, Quaternion.identity);
        }
    }
    public void MokuFall()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 2);
            // Gravity scale 15 and zero speed drive the player straight down for the falling
            // attack. totalATK is rebuilt from ATK, so repeated use does not stack.
            PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 15f;
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 15;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(mokuFall, AttackCircle.transform.position, Quaternion.identity);
        }

    }
    public void MokuStorm()
    {
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina -= 20;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            GameObject rightStorm = Instantiate(mokuStorm, player.transform.position, Quaternion.identity);
            GameObject leftStorm = Instantiate(mokuStorm, player.transform.position, Quaternion.identity);
            // The two copies sit 0.3 units either side of the player: with the player at x = 2.0
            // they land at 2.3 and 1.7, and z comes from this object.
            rightStorm.transform.position = new Vector3(player.transform.position.x + 0.3f
                                                  , player.transform.position.y
                                              , transform.position.z);
            leftStorm.transform.position = new Vector3(player.transform.position.x - 0.3f
                                                ,player.transform.position.y
                                                ,transform.position.z);
        }
    }
    public void MokuSnake()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerStats.Instance.stamina -= 50;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 50;
            Instantiate(mokuSnake, player.transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Flips openPanel and mirrors it onto the panel, so a closed panel opens and shows, and an
    /// open one closes and hides.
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
    /// Each unlock assigns the tier rather than adding one, so buying the second directly skips the
    /// first (doriki 400 leaves 50). With too little doriki nothing changes.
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
    /// <summary>
    /// Removing button1 as well means the panel no longer offers UnlokeFirst, which would set the
    /// tier back to 1.
    /// </summary>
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
