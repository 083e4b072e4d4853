/*
 * Each frame Update sets PlayerStats.Instance.logiaAkumaNoMi and caches the first Enemy-tagged
 * object. While stamina is above zero it then checks key combinations for a base strike and for
 * the moves that desbloqueables unlocks. Each move spends stamina and spawns a prefab at the enemy
 * or beside the player. Start caches the attack circle and the tagged player objects and parents
 * this object under PlayerMain. Doriki purchases through the upgrade panel set the unlock level,
 * and the object destroys itself once akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GoroGoroNoMi : MonoBehaviour
{
    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject rayo;
    public GameObject rayoTP;
    public GameObject rayoDragon;
    public GameObject rayoBall;
    private GameObject AttackCircle;
    private GameObject player;
    private GameObject playerMain;
    private GameObject enemy;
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
        // Set every frame, so the flag stays true while this component exists and is cleared only
        // in the block below.
        PlayerStats.Instance.logiaAkumaNoMi=true;
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position; 
        // Refreshed each frame to the first Enemy-tagged object found, or null when there is none.
        // Rayo depends on it.
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        // The base strike needs no unlock, only positive stamina. Levels 1 to 3 add the teleport,
        // dragon and ball moves.
        if(PlayerStats.Instance.stamina > 0)
        {
            Rayo();
        }
        if(desbloqueables>=1 && PlayerStats.Instance.stamina > 0)
        {
            RayoTP();
        }
        if(desbloqueables>=2 && PlayerStats.Instance.stamina > 0)
        {
            RayoDragon();
        }
        if(desbloqueables>=3 && PlayerStats.Instance.stamina > 0)
        {
            RayoBall();
        }
        // Clears the flag before Destroy, which is deferred to the end of the frame.
        if(PlayerStats.Instance.akumaNoMi>=2)
        {
            PlayerStats.Instance.logiaAkumaNoMi=false;
            Destroy(gameObject);
        }
    }
    public void Rayo()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Strikes 2 units above the enemy for 5 stamina; with no enemy there is nothing to strike.
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.DownArrow)&&enemy!=null)
        {
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -5;
            GameObject ray = Instantiate(rayo, enemy.transform.position, Quaternion.identity);
            ray.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y+2, enemy.transform.position.z);
        }
    }
    public void RayoTP()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires when S is pressed while Q is held, spawning at the player's position for 15
        // stamina.
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.Q))
        {
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -15;
            Instantiate(rayoTP, player.transform.position, Quaternion.identity);
        }
    }
    public void RayoDragon()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Parsed as (S and Right) or (S and Left). It also halts the player by setting speed to 0.
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.RightArrow)||Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -25;
            Instantiate(rayoDragon, player.transform.position, Quaternion.identity);
        }
    }
    public void RayoBall()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown(KeyCode.S)&&Input.GetKey(KeyCode.C))
        {
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -50;
            GameObject rayBall = Instantiate(rayoBall, player.transform.position, Quaternion.identity);
            // Direction 1 places the ball 3 units left and 3 up, and direction 2 places it 3 right
            // and 3 up, with no mirroring. The z comes from this object. A player at (2,0) facing
            // 1 gets the ball at (-1,3).
            if(PlayerMove.Instance.directions==1)
            {
                rayBall.transform.position = new Vector3(player.transform.position.x-3, player.transform.position.y+3, transform.position.z);
            }
            if(PlayerMove.Instance.directions==2)
            {
                rayBall.transform.position = new Vector3(player.transform.position.x+3, player.transform.position.y+3, transform.position.z);
            }
        }
    }
    public void OpenButton()
    {
        // Flips openPanel and copies it onto the panel, so each call toggles it.
        if(openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }
        if(openPanel==true)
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
        // Unlock prices are 150, 350 and 550 doriki, charged only when affordable. Each tier also
        // destroys the buttons below it.
        if(PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -150;
            desbloqueables = 1;
            Destroy(button1);
            
        }
    }
        public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if(PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
