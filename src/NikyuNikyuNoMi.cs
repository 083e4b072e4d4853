/*
 * Gives the player a punch and three unlockable moves. Each frame it reads S combinations, and on
 * a match it drives the shared Animator, stops the player, spends stamina on the PlayerStats
 * singleton and spawns an attack prefab at the player. The punch needs no unlock, while the
 * projectile, healing and shock moves are gated by desbloqueables, bought with doriki through the
 * upgrade panel. Start caches the attack circle and parents this object under PlayerMain, and the
 * component destroys itself once PlayerStats.akumaNoMi reaches 2.
 */
using System;
using UnityEngine;

public class NikyuNikyuNoMi : MonoBehaviour
{
    private Animator m_Animator;

    [Header("Objects")]
    public GameObject nikyuPunch;
    public GameObject nikyuProyectil;
    public GameObject nikyuDamage;
    public GameObject UrusuShok;
    [Header("Player")]
    GameObject player;
    [Header("Player")]
    GameObject AttackCircle;
    [Header("Player")]
    GameObject playerMain;
    public bool active;
    /// <summary>
    /// Unlocked tier, from 0 to 3, which the Unloke methods assign directly.
    /// </summary>
    public int desbloqueables;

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
        // The player is looked up by tag every frame instead of relying on the reference cached in
        // Start.
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Bare S fires the punch; an S combination of an unlocked skill fires that skill alone.
        NikyuPunch();
        // The tier checks need only stamina above zero, so a move can drive stamina below zero.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            NikyuProyectil();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            NikyuPain();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
          UrusuShock();
        }
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            Destroy(this.gameObject);
        }

    }
    public void NikyuPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // The punch has no stamina cost and no unlock requirement; it leaves S with an arrow or C
        // to the skill on that key while that skill is unlocked and stamina is above zero.
        if (Input.GetKeyDown(KeyCode.S) && !(PlayerStats.Instance.stamina > 0 &&
            (desbloqueables >= 1 && (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow)) ||
            desbloqueables >= 2 && Input.GetKey(KeyCode.DownArrow) || desbloqueables >= 3 && Input.GetKey(KeyCode.C))))
        {
            // Worked case: with tier 2 and stamina 20, S with Down goes to NikyuPain and skips
            // this. With stamina 0 the same press falls back to this punch, since no skill can
            // fire then.
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(nikyuPunch, player.transform.position, Quaternion.identity);
        }
    }
    public void NikyuProyectil()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // Costs 10 stamina and leaves totalATK unchanged, as does every move in this
            // component.
            PlayerStats.Instance.stamina -= 10;
            Instantiate(nikyuProyectil, player.transform.position, Quaternion.identity);
        }
    }
    public void NikyuPain()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // Costs 100 stamina yet needs only stamina above zero, so stamina 30 ends at -70. LP
            // is then refilled to TotalLP.
            PlayerStats.Instance.stamina -= 100;
            PlayerStats.Instance.LP = PlayerStats.Instance.TotalLP;
            Instantiate(nikyuDamage, player.transform.position, Quaternion.identity);
        }
    }
    public void UrusuShock()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // S pressed with C held fires the shock for 50 stamina.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 4);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina -= 50;
            Instantiate(UrusuShok, player.transform.position, Quaternion.identity);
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
