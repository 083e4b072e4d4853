/*
 * Walks through a list of points in order and fires a projectile on a fixed timer. Each player
 * attack that enters removes LP equal to the player's ATK.
 */
using UnityEngine;

public class SubBossPatroll : MonoBehaviour
{
    public float speed;

    public Transform enemy;

    public int currentPoint;

    public SpriteRenderer spr;

    public Animator animator;

    public float LP;

    [Header("Moves and GameObjects")]
    public Transform[] points;

    public GameObject proyectil;

    public float tiempo;

    public float tiempoLimite;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        enemy.position = Vector3.MoveTowards(enemy.position, points[currentPoint].position, speed * Time.deltaTime);

        // Arrival counts within 0.5 units. With three points, reaching points 0 and 1 faces
        // direction 1, and reaching point 2 wraps to 0 and faces direction 2.
        if (Vector3.Distance(enemy.position, points[currentPoint].position) < 0.5f)
        {
            animator.SetBool("ATK", false);
            currentPoint++;
            Enemy.instance.direction = 1;
            spr.flipX = true;
            if (currentPoint >= points.Length)
            {
                currentPoint = 0;
                Enemy.instance.direction = 2;
                spr.flipX = false;
            }
        }

        if(LP <= 0)
        {
            // Only the animator is told; patrolling and shooting carry on.
            animator.SetBool("Defeat", true);
        }
        ShootTime();
    }

    public void ShootTime()
    {
        tiempo += Time.deltaTime;
        if(tiempo > tiempoLimite)
        {
            tiempo = 0;
            Instantiate(proyectil, this.enemy.position, Quaternion.identity);
            animator.SetBool("ATK", true);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            animator.SetBool("ATK", true);
        }
        if (collision.tag == "PlayerAtk")
        {
            // Subtracts the player's ATK directly, with no DEF applied.
            LP -= PlayerStats.Instance.ATK;
        }
    }
}
