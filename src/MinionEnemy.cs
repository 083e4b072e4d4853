/*
 * A melee minion. It watches a box in front of itself for anything on layerMask and starts its
 * attack animation on a cooldown while something is there. While it has a target it also pauses
 * its parent MinionPatrol. Trigger contacts follow faction rules: faction 1 attacks the player and
 * is hurt by player and Marine attacks. Faction 2 only fights a player whose faction is 0 and is
 * also hurt by Pirate contact. Every hurt pays the player doriki and bounty.
 */
using UnityEngine;


public class MinionEnemy : MonoBehaviour
{
    public static MinionEnemy Instance;
    public float attackCoolDown;
    public float range;
    public float colliderDistance;
    public BoxCollider2D boxCollider;
    public LayerMask layerMask;
    public GameObject itself;
    public Animator animator;
    private MinionPatrol minionPatrol;
    public int faccion;
    /// <summary>
    /// Starting at infinity lets the first attack fire as soon as a target is seen, without waiting
    /// out a cooldown.
    /// </summary>
    private float coolDawnTimer = Mathf.Infinity;
    
    public void Awake()
    {
        Instance = this;
    }
    void Start()
       
    {
     animator = GetComponent<Animator>();   
     minionPatrol = GetComponentInParent<MinionPatrol>();
    }
    void Update()
    {
        coolDawnTimer += Time.deltaTime;
        if(InSight())
        {
            if (coolDawnTimer >= attackCoolDown)
            {
                coolDawnTimer = 0;
                animator.SetBool("PirateAtack", true);
            }
        }
        if(minionPatrol != null)
        {
            // The patrol is off while the box holds a target and back on once it is empty, so the
            // minion stands still to attack; this runs a second BoxCast in the same frame.
            minionPatrol.enabled = !InSight();
        }
        
    }
    private bool InSight()
    {
        // The box centre is pushed along transform.right by range times colliderDistance, signed
        // by the x scale so a mirrored minion looks the other way; with range 2, colliderDistance
        // 0.5 and scale -1 it sits 1 unit against transform.right and is twice the collider's
        // width.
        RaycastHit2D hit = Physics2D.BoxCast(boxCollider.bounds.center + transform.right * range * transform.localScale.x * colliderDistance,
            new Vector3(boxCollider.bounds.size.x * range, boxCollider.bounds.size.y, boxCollider.bounds.size.z),
            0, Vector2.left, 0, layerMask);
        return hit.collider != null;
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        // Draws the same box as InSight so it can be checked in the Scene view; the two
        // expressions have to stay in step.
        Gizmos.DrawWireCube(boxCollider.bounds.center + transform.right * range * transform.localScale.x * colliderDistance,
                                            new Vector3(boxCollider.bounds.size.x * range, boxCollider.bounds.size.y, boxCollider.bounds.size.z));
    }
    public void DamagePlayer()
    {
        animator.SetBool("ATK", true);
        animator.SetTrigger("Atack");
        PlayerStats.Instance.LoseLP();
        // BackToIDL sets ATK back to false within this call; on player contact the caller sets it
        // true again after this returns.
        BackToIDL();
    }
    public void BackToIDL()
    {
        animator.SetBool("Run", true);
        animator.SetBool("ATK", false);
    }
    public void getHurt()
    {
        animator.SetTrigger("Hurt");
        // Reward is paid per hurt call, once per hit (on enter).
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + Enemy.instance.doriikiGived;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 5;
    }
    public void Defeated()
    {
        Destroy(gameObject);
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            
            // Faction 2 ignores the player unless the player's faction is 0.
            if (faccion == 1)
            {
                DamagePlayer();
                animator.SetBool("ATK", true);
            }
            else if (faccion == 2)
            {
                if (PlayerStats.Instance.faccion == 0)
                {
                    DamagePlayer();
                    animator.SetBool("ATK", true);
                }
            }
        }

        if (collision.gameObject.tag == "PlayerAtk")
        {
            if (faccion == 1)
            {
                getHurt();
            }
            else if (faccion == 2)
            {
                if (PlayerStats.Instance.faccion == 0)
                {
                    getHurt();
                }
                    
            }
        }
        // Marine contact hurts only faction 1, and Pirate contact below hurts only faction 2.
        if (collision.gameObject.tag == "Marine")
        {
            if (faccion == 1)
            {
                getHurt();
            }
                
        }

        if (collision.gameObject.tag == "Pirate")
        {
            if (faccion == 2)
            {
                getHurt();
            }

        }

    }
    public void OnTriggerExit2D(Collider2D collision)
    {
    }
    /// <summary>
    /// A hit is paid once, on enter; staying in contact pays nothing more.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
    }
}
