/*
 * A ranged minion that fires FireBall from FirePoint every timer seconds with no line-of-sight
 * check, setting its ATK animator flag on each shot. Player attacks hurt it by faction: faction 1
 * always, and faction 2 only when the player's faction is 0. Each hurt pays the player doriki
 * through Enemy.instance.
 */
using UnityEngine;

public class MinionRange : MonoBehaviour
{
    public static MinionRange Instance;
    public float attackCoolDown;
    public float range;
    public float colliderDistance;
    public BoxCollider2D boxCollider;
    public LayerMask layerMask;
    /// <summary>
    /// Starting at infinity fires the first shot on the first Update.
    /// </summary>
    private float coolDawnTimer = Mathf.Infinity;
    private MinionPatrol minionPatrol;
    public int faccion;
    // Shooting
    public float timer;
    public Transform FirePoint;
    public GameObject FireBall;
    public GameObject itself;
    public Animator animator;
    public void Awake()
    {
        animator = GetComponent<Animator>();
        minionPatrol = GetComponent<MinionPatrol>();
        Instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        coolDawnTimer = coolDawnTimer + Time.deltaTime;
        // timer is the interval: with 2 it fires on the first frame and then about every 2
        // seconds, and with 0 or less on every frame.
        if (coolDawnTimer >= timer)
        { 
            Shoot();
        }
      
        
    }
    public void BackToIDL()
    {
        animator.SetBool("Run", true);
        animator.SetBool("ATK", false);
    }
    public void Shoot()
    {
       
        Instantiate(FireBall, FirePoint.position, Quaternion.identity);
        // Resetting to 0 rather than subtracting timer drops the leftover frame time, so gaps run
        // slightly longer than timer.
        coolDawnTimer = 0;
        animator.SetBool("ATK", true);
    }
    public void getHurt()
    {
        animator.SetTrigger("Hurt");
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + Enemy.instance.doriikiGived;

    }
    public void Defeated()
    {
        Destroy(gameObject);
       
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
       
        if(collision.gameObject.tag == "PlayerAtk")
        {
            if (faccion == 1)
            {
                getHurt();
            }
            else if (faccion == 2)
            {
                if(PlayerStats.Instance.faccion == 0)
                {
                    getHurt();
                    // The bounty is granted only for faction 2 hits, once per hit.
                    PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 5;
                }
            }
        }
     }
    /// <summary>
    /// A hit is paid once, on enter; staying in contact pays nothing more.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
    }
}
