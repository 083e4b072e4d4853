/*
 * Handles the sand abilities each frame. While it exists it sets PlayerStats.logiaAkumaNoMi to
 * true, and it clears the flag just before destroying itself once akumaNoMi reaches 2. The tornado
 * spawn is polled every frame with no tier or stamina check. Three more attacks are gated by
 * desbloqueables and positive stamina. Each of them spends stamina, sets animator parameters and
 * spawns a prefab at the player; two of them also overwrite totalATK. Doriki buys tiers 1 to 3
 * through the Unloke methods, which also remove the matching buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro; 
public class SunaSunaNoMi : MonoBehaviour
{
    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;

    public GameObject littleThornadus;

    public GameObject bigThornadus;

    public GameObject sableslaSpada;

    public GameObject groundSeco;

    public GameObject sablePesado;

    private GameObject AttackCircle;

    private GameObject player;

    private GameObject playerMain;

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

        // Written every frame, so the flag stays true for as long as this component runs and is
        // cleared only just before destruction.
        PlayerStats.Instance.logiaAkumaNoMi = true;
        

        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // The tornado has no tier or stamina gate and costs nothing, so it fires on every S press
        // with Up held.
        DesertThornado();

        if(desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
           SableLaSpada();
        }

        if(desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
           GroundSeco();
        }

        if(desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
           SablePesado();
        }

        if(PlayerStats.Instance.akumaNoMi >= 2)
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(gameObject);
        }

    }

    public void DesertThornado()
    {
        m_Animator = PlayerAnimator.instance.anim;

        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            Instantiate(littleThornadus, player.transform.position, Quaternion.identity);
            Instantiate(bigThornadus, player.transform.position, Quaternion.identity);
            
          
        }
    }
   
    public void SableLaSpada()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // && binds tighter than ||, so both branches need S pressed, a side arrow held and the
        // player grounded.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) && PlayerAnimator.instance.grounded 
        || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow) && PlayerAnimator.instance.grounded)
        {
            
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 1);
            AttackCircle.SetActive(true);
            
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 15;

            PlayerMove.Instance.speed = 0;

            Instantiate(sableslaSpada, player.transform.position, Quaternion.identity);
            
        }

        

    }

    public void GroundSeco()
    {
        
        m_Animator = PlayerAnimator.instance.anim;

        // Needs the player grounded with Down held, and unlike the side attack it does not zero
        // movement speed.
        if(Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow) && PlayerAnimator.instance.grounded)
        {
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 2);
            
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;
            // totalATK is assigned ATK + 10 rather than increased, so repeated casts don't stack:
            // with ATK 20 it is 30 after any number of casts, and nothing in this class resets it.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;
            
            var ground = Instantiate(groundSeco, player.transform.position, Quaternion.identity);

            // The spawn is moved 0.3 below the player, with z taken from this object's transform.
            ground.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - 0.3f, transform.position.z);
        }
    }
    public void SablePesado()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Only the airborne check is needed, so any S press in the air fires this; with Up held
        // the free tornado fires in the same frame.
        if(Input.GetKeyDown(KeyCode.S) && !PlayerAnimator.instance.grounded)
        {
            m_Animator.SetBool ("AkumaAttack", true);
            m_Animator.SetInteger ("Type", 2);
            m_Animator.SetInteger ("NumberAttack", 2);

            // At 50 this is the costliest sand attack; the gate only needs positive stamina, so 10
            // stamina ends at -40.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 10;

            var sableP = Instantiate(sablePesado, player.transform.position, Quaternion.identity);

            sableP.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y - 0.5f, transform.position.z);
        }
    }

    public void OpenButton()
    {
        // Flips openPanel, then shows or hides the panel to match.
        if(!openPanel)
        {
            openPanel = true;
        }else{
            openPanel = false;
        }

        if(openPanel)
        {
            upgradePanel.SetActive(true);
        }else{
            upgradePanel.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the tier directly at 150, 350 or 550 doriki, and each higher tier also destroys the
    /// lower buttons.
    /// </summary>
    public void UnlokeFirst()
    {
        if(PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;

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
        if(PlayerStats.Instance.doriki >= 550)
        {
           PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }

        
        
    }
  
}
