/*
 * Moves the ice boss and spawns its attacks: each frame it steps toward the Player-tagged object
 * at speed, faces it, and switches the Rigidbody2D between kinematic and dynamic. Speed is set
 * only by other calls: Move sets 4, MoveStop and every attack spawner set 0, and AokijiAnimator
 * writes 0, 2 or 4.
 */
using UnityEngine;

public class AokijiMoves : MonoBehaviour
{
    public static AokijiMoves Instance;

    [Header("Transforms")]
    public Transform enemy;
    Transform player;
    Transform enemyATK;
    public int move;

    [Header("DistanceAtk")]
    public GameObject iceBall;
    public GameObject iceAge;
    public GameObject icePunch;
    public GameObject iceFaisan;
    public GameObject iceWall;
    public GameObject iceSpices;

    [Header("Body")]
    public SpriteRenderer spr;
    public Rigidbody2D rb2D;
    public float speed;

    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Speed keeps its Inspector value until one of those calls changes it.
    /// </summary>
    void Start()
    {
     
    }

    void Update()
    {
        // The player is found by tag each frame.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
    }
    public void RigidBodyMove()
    {
        // Equal x counts as left: flipped sprite, direction 1.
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

        // Kinematic while the player is a unit or more above or either character is airborne.
        if (PlayerMove.Instance.transform.position.y >= enemy.transform.position.y + 1 ||
            PlayerAnimator.instance.grounded == false || AokijiAnimator.Instance.grounded == false)
        {
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }
        // Otherwise (both grounded, the player not above) the body is dynamic again.
        else if (PlayerMove.Instance.transform.position.y == enemy.transform.position.y ||
            PlayerAnimator.instance.grounded == true || AokijiAnimator.Instance.grounded == true)
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }
    }
    public void Move()
    {
        speed = 4;
    }
    public void MoveStop()
    {
        speed = 0;
    }
    public void Falling()
    {
        rb2D.bodyType = RigidbodyType2D.Dynamic;
    }
    public void IceBall()
    {
        // Unlike the other attacks, the ball spawns at the player's position.
        Instantiate(iceBall, player.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void IceAge()
    {
        GameObject ice = Instantiate(iceAge, enemy.transform.position, Quaternion.identity);
        // Moved half a unit below the boss after spawning.
        ice.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.5f, enemy.transform.position.z);
        speed = 0;
    }
    public void IceFaisan()
    {
        Instantiate(iceFaisan, enemy.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void IcePunch()
    {
        Instantiate(icePunch, enemy.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void IceWall()
    {
        GameObject wall = Instantiate(iceWall, transform.position, Quaternion.identity);
        speed = 0;
        // The wall lands one unit past the player on the far side from the boss; player x 4 with
        // boss x 1 gives x 5.
        if (player.transform.position.x <= enemy.position.x)
        {
            wall.transform.position = new Vector3(player.position.x - 1, player.position.y, player.position.z);
        }
        else if (player.transform.position.x >= enemy.position.x)
        {
            wall.transform.position = new Vector3(player.position.x + 1, player.position.y, player.position.z);
        }
    }
    public void IceSpikes()
    {
        Instantiate(iceSpices, enemy.transform.position, Quaternion.identity);
        speed = 0;
    }
}
