/*
 * Moves the shark boss according to ArlongAnim's move: 0 leaves a dynamic body, while 1 patrols
 * the leftToRight waypoints and 2 charges at the player, both as kinematic motion. Separately, it
 * runs its own timer that spawns one of three crew prefabs. It also provides the spawners for the
 * projectiles ArlongAnim fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArlongMove : MonoBehaviour
{
    public static ArlongMove instance;

    [Header("Transforms")]
    public Transform enemy;
    public Transform[] leftToRight;

    [Header("Crew")]
    public GameObject chew;
    public GameObject hatchan;
    public GameObject kurobi;

    public int currentPoint;
    public int move;
    Transform player;

    [Header("Body")]
    public SpriteRenderer spr;
    public Rigidbody2D rb2D;
    public float speed;
    public float tiempo;
    public float tiempoMax;

    public GameObject acuaShoot;
    public GameObject waveATK;

    public void Awake()
    {
        instance = this;
    }

    void Start()
    {
     
    }
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // A copy taken every frame, so assigning move in this script only lasts until the next
        // Update.
        move = ArlongAnim.instance.move;

        // This sprite flips the opposite way to the other bosses, but direction still reads 1 for
        // a player on the left and 2 for the right.
        if (player.transform.position.x <= enemy.position.x)
        {
            spr.flipX = false;
            Enemy.instance.direction = 1;
        }
        else if (player.transform.position.x >= enemy.position.x)
        {
            spr.flipX = true;
            Enemy.instance.direction = 2;
        }

        if (move == 0)
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }
        if (move == 1)
        {
            LeftToRight();
        }
        if (move == 2)
        {
            SharkKnuck();
        }
        Cronometro();
    }
    public void Cronometro()
    {
        tiempo = tiempo + Time.deltaTime;
        // Crew spawns run on tiempoMax, independent of ArlongAnim's attack timer; passing 3 yields
        // 1 to 3.
        if (tiempo >= tiempoMax)
        {
            tiempo = 0;
            RandomAttack(3);
        }
    }
    public void RandomAttack(int maxInt)
    {
        int number = Random.Range(1, maxInt + 1);
        if (number == 1)
        {
            HatChan();
        }
        if (number == 2)
        {
            Chew();
        }
        if(number == 3)
        {
            Kurobi();
        }
    }
    public void HatChan()
    {
        Instantiate(hatchan, transform.position, Quaternion.identity);
    }

    public void Chew()
    {
        Instantiate(chew, transform.position, Quaternion.identity);
    }
    public void Kurobi()
    {
        Instantiate(kurobi, transform.position, Quaternion.identity);
    }
    public void LeftToRight()
    {
        // This step uses the speed left from the previous frame; the speed becomes 5 from the next
        // frame on.
        enemy.transform.position = Vector3.MoveTowards(enemy.position, leftToRight[currentPoint].position, speed * Time.deltaTime);
        speed = 5;
        rb2D.bodyType = RigidbodyType2D.Kinematic;

        // Within half a unit the next waypoint is taken; with two points the index goes 0, 1, then
        // wraps to 0 and ends the patrol in the local copy.
        if (Vector3.Distance(enemy.position, leftToRight[currentPoint].position) < 0.5f)
        {
            currentPoint++;
            enemy.localScale = new Vector3(1, 1, 1);
            Enemy.instance.direction = 2;
            if (currentPoint >= leftToRight.Length)
            {
                currentPoint = 0;
                move = 0;

            }
        }
    }

    public void SharkKnuck()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

        rb2D.bodyType = RigidbodyType2D.Kinematic;
        speed = 7;
        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);
    }

    public void AcuaShoot()
    {
        Instantiate(acuaShoot,transform.position, Quaternion.identity);
    }

    public void WaveATK()
    {
        Instantiate(waveATK, transform.position, Quaternion.identity);
    }
}
