/*
 * Gives the player S-key attacks unlocked in tiers. Start parents this object under the
 * PlayerMain-tagged object. Update then refreshes its references every frame, calls the punch
 * unconditionally, and calls the other three attacks only when their tier is bought and stamina is
 * above zero. The Unloke methods spend doriki to raise desbloqueables, which is the only link
 * between purchases and those Update checks, while OpenButton shows or hides the upgrade panel.
 * The attacks write to the shared PlayerStats, PlayerMove and PlayerAnimator singletons, and the
 * component destroys itself once PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BaraBaraNoMi : MonoBehaviour
{

    Animator m_Animator;

    [Header("Objects")]
    public int desbloqueables;

    public GameObject baraBaraPunch;
    public GameObject baraBaraAxe;
    public GameObject baraBaraFoot;
    public GameObject baraBaraFesival;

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
        this.transform.parent = playerMain.transform;
        openPanel = false;

    }

   
    void Update()
    {
        // References are fetched again every frame, so the attacks use whichever tagged objects
        // and attack circle exist now, not those found in Start.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        BaraBaraPunch();
        // Stamina is re-read before each check, so an earlier attack in the same frame can block a
        // later one: with stamina 10, airborne S+Left at tier 2 runs the foot (10 - 15 = -5), then
        // the axe check sees -5 and skips.
        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            
            BaraBaraFoot();
            
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            BaraBaraAxe();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            BaraBaraFestival();
        }

        // Checked after the attacks, so an attack pressed in the frame that destroys the component
        // still fires.
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(this.gameObject);
        }
    }

    public void BaraBaraPunch()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // GetKeyDown is true only on the frame S goes down, while GetKey accepts an arrow held
        // from earlier; the punch costs no stamina and has no tier check.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            Instantiate(baraBaraPunch,player.transform.position,Quaternion.identity);

        }


    }

    public void BaraBaraFoot()
    {
        m_Animator = PlayerAnimator.instance.anim;
        
        // && binds tighter than ||, so this reads (S down and Left held) or (S down and Right
        // held).
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;
            Instantiate(baraBaraFoot, player.transform.position, Quaternion.identity);
        }

    }

    public void BaraBaraAxe()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Needs only S and being airborne, so it can fire in the same frame as the punch or
        // festival when their arrow is held.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;
            Instantiate(baraBaraAxe, player.transform.position, Quaternion.identity);
            
        }
    }
    public void BaraBaraFestival()
    {
        m_Animator = PlayerAnimator.instance.anim;
        
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 5);
            // Stamina only has to be above zero beforehand, so it can go negative: 30 - 50 = -20.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            // Overwritten from base ATK rather than added, so repeated casts never stack the
            // bonus.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            Instantiate(baraBaraFesival, player.transform.position, Quaternion.identity);

        }
    }

    /// <summary>
    /// Each call flips openPanel and then sets the panel's active state to match it.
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

    public void UnlokeFirst()
    {
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            // The tier is assigned, not added, and the costs do not accumulate: 550 doriki spent
            // on the third unlock gives tier 3 without paying for the first two.
            desbloqueables = 1;
            Destroy(button1);
        }
    }

    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 350)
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
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }

}
