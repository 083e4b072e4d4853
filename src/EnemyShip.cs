/*
 * Moves an enemy ship around a loop of waypoints and fires a cannonball at a fixed interval until
 * its LP runs out.
 */
using UnityEngine;

public class EnemyShip : MonoBehaviour
{
    public static EnemyShip Instance;


    [Header("Objects")]
    public Transform[] points;

    [Header("ShipStats")]
    public float LP;
    public float speed;
    public Transform ship;
    public int currentPoint;
    public GameObject cannonBall;
    public bool canShoot;

    public float time;
    public float timeLimit;

    public void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        canShoot = true;
    }

    // Update is called once per frame
    void Update()
    {
        ship.position = Vector3.MoveTowards(ship.position, points[currentPoint].position, speed * Time.deltaTime);
        // Within 0.5 units counts as arrived; the index wraps to 0 after the last point, so the
        // path loops.
        if(Vector3.Distance(ship.position, points[currentPoint].position) < 0.5f)
        {
            currentPoint++;
            if(currentPoint >= points.Length)
            {
                currentPoint = 0;
            }
        }

        // Once LP is 0 or less, movement and firing stop, and nothing here turns them back on.
        if(LP <= 0)
        {
            speed = 0;
            canShoot = false;
        }

        if (canShoot == true)
        {
            Shoot();
        }
    }

    public void Shoot()
    {
        time += Time.deltaTime;
        // Strictly greater, so with timeLimit 2 a shot fires on the first frame past two seconds.
        if(time > timeLimit)
        {
            time = 0;
            Instantiate(cannonBall, transform.position, Quaternion.identity);
        }
    }
    public void LoseLP()
    {
        LP = LP - PlayerStats.Instance.ATK;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "PlayerAtk")
        {
            LoseLP();
        }
    }

}
