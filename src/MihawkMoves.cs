/*
 * Moves the Mihawk boss back and forth between two waypoints that are rebuilt every frame. One
 * waypoint sits 0.3 units on the boss's side of the player, and the other sits 0.5 units to the
 * right of the boss itself. The rigidbody is dynamic only while grounded, a flag copied in from
 * MihawkAnimator. The class also sets farDistance, which MihawkAnimator uses to decide when to run
 * ranged attacks.
 */
using UnityEngine;

public class MihawkMoves : MonoBehaviour
{
    public static MihawkMoves Instance;
    //Transform
    [Header("Transforms")]
    public Transform[] points;
    public Transform enemy;
    Transform player;
    //Bool
    [Header("Bools")]
    public bool grounded;
    public bool farDistance; 
    //Body
    [Header("Body")]
    public float speed;
    public int currentPoint;
    public Rigidbody2D rb2D;

    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        MihawkMove();
        gravityRB();
        DistanceAttack();
        // points needs at least two entries, since MihawkMove writes indices 0 and 1; MoveTowards
        // caps each step at speed times frame time.
        enemy.position = Vector3.MoveTowards(enemy.position, points[currentPoint].position, speed * Time.deltaTime);
        // Within 0.5 units counts as arrival: currentPoint advances, and past the last point it
        // wraps to 0 with scale and direction flipped.
        if (Vector3.Distance(enemy.position, points[currentPoint].position) < 0.5f)
        {
            currentPoint++;
            enemy.localScale = new Vector3(1, 1, 1);
            Enemy.instance.direction = 2;
            if (currentPoint >= points.Length)
            {
                currentPoint = 0;
                enemy.localScale = new Vector3(-1, 1, 1);
                Enemy.instance.direction = 1;
            }
        }
    }
    public void MihawkMove()
    {
        // When both x values are equal neither branch runs, so the previous frame's waypoints
        // stay.
        if (enemy.transform.position.x < player.transform.position.x)
        {
            points[1].transform.position = new Vector3(player.transform.position.x - 0.3f, player.transform.position.y, player.transform.position.z);
            points[0].transform.position = new Vector3(enemy.transform.position.x + 0.5f, enemy.transform.position.y, enemy.transform.position.z);

        }
        else if (enemy.transform.position.x > player.transform.position.x)
        {
            points[0].transform.position = new Vector3(player.transform.position.x + 0.3f, player.transform.position.y, player.transform.position.z);
            points[1].transform.position = new Vector3(enemy.transform.position.x + 0.5f, enemy.transform.position.y, enemy.transform.position.z);

        }
    }
    public void gravityRB()
    {
        if(grounded == true)
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }
        else
        {
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }
        

    }
    public void DistanceAttack()
    {
        // Only the horizontal gap counts: at exactly 5 units the player already counts as far, and
        // vertical distance is ignored.
        if(enemy.transform.position.x >= player.transform.position.x + 5 || enemy.transform.position.x <= player.transform.position.x - 5)
        {
            farDistance = true;
        }
        else
        {
            farDistance = false;
        }
    }
}
