/*
 * Chases the player each frame at speed, flips the sprite and sets Enemy.instance.direction to
 * face them, and toggles the Rigidbody2D between Kinematic and Dynamic. Every Update copies
 * SmokerAnim.Instance.moves into move. Attacks then uses that value to spawn the matching prefab
 * and halt the chase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SmokerMovement : MonoBehaviour
{
    public static SmokerMovement Instance;
    [Header("Transforms")]
    public Transform enemy;
    Transform player;

    public int move;

    [Header("DistanceAtk")]
    public GameObject mokuPunch, smokeCourtain, smokeStorm, whitSnake, grondSmoke;

    [Header("Body")]
    public SpriteRenderer spr;
    public Rigidbody2D rb2D;

    public float speed;

    public void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so move always mirrors the last roll; SmokerAnim.Instance must already
        // be assigned.
        move = SmokerAnim.Instance.moves;
        player = GameObject.FindGameObjectWithTag("Player").transform;

        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
    }

    public void RigidBodyMove()
    {

        if (player.transform.position.x <= enemy.position.x)
        {
            spr.flipX = true;
            Enemy.instance.direction = 1;
        }
        else if (player.transform.position.x >= enemy.position.x)
        {
            spr.flipX = false;
            Enemy.instance.direction = 2;
        }

        // Kinematic then Dynamic, as for the general boss, but this boss's own ground contact is
        // not checked. Dynamic wins when both conditions hold.
        if (PlayerMove.Instance.transform.position.y >= enemy.transform.position.y + 1 || PlayerAnimator.instance.grounded == false)
        {
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }

        if (PlayerMove.Instance.transform.position.y == enemy.transform.position.y || PlayerAnimator.instance.grounded == true )
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }


    }




    public void Attacks()
    {
        // move 0 or any value above 4 spawns nothing, and SmokeGround is not reachable from here.
        if (move == 1)
        {
            SmokePunch();
        }

        if (move == 2)
        {
            WhiteSnake();
        }

        if (move == 3)
        {
            SmokeCourtain();
        }

        if (move == 4)
        {
            SmokeStorm();
        }

    }

    public void SmokePunch()
    {
        Instantiate(mokuPunch, this.transform.position, Quaternion.identity);
        speed = 0;
    }

    public void WhiteSnake()
    {
        Instantiate(whitSnake, this.transform.position, Quaternion.identity);
        speed = 0;
    }

    public void SmokeCourtain()
    {
        Instantiate(smokeCourtain, this.transform.position, Quaternion.identity);
        speed = 0;
    }

    public void SmokeStorm()
    {
        speed = 0;
        GameObject rightStorm = Instantiate(smokeStorm, this.transform.position, Quaternion.identity);
        GameObject leftStorm = Instantiate(smokeStorm, this.transform.position, Quaternion.identity);
        // The two storm copies sit half a unit to either side of the body.
        rightStorm.transform.position = new Vector3(enemy.transform.position.x + 0.5f, enemy.transform.position.y, enemy.transform.position.z);
        leftStorm.transform.position = new Vector3(enemy.transform.position.x - 0.5f, enemy.transform.position.y, enemy.transform.position.z);
    }

    public void SmokeGround()
    {
        Instantiate(grondSmoke, this.transform.position, Quaternion.identity);
        speed = 0;
    }
}
