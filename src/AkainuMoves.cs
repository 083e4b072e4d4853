/*
 * Moves the magma boss and spawns its attacks: each frame it walks the boss straight toward the
 * Player-tagged object at speed, faces it, and switches the Rigidbody2D between kinematic and
 * dynamic. The attack methods spawn their prefab and set speed to 0. Speed returns to 3 once
 * AkainuAnimator's moves is back at 0, and it is also set by Move and by the trigger callbacks in
 * AkainuAnimator.
 */
using UnityEngine;

public class AkainuMoves : MonoBehaviour
{
    public static AkainuMoves Instance;

    [Header("Transforms")]
    public Transform enemy;
    Transform player;
    Transform enemyATK;
    public int move;

    [Header("DistanceAtk")]
    public GameObject magmaPunch;
    public GameObject magmaLake;
    public GameObject magmaDog;
    public GameObject magmaMeteor;
    public GameObject magmaExplotion;
    public GameObject bigExplotion;

    [Header("Body")]
    public SpriteRenderer spr;
    public Rigidbody2D rb2D;
    public float speed;

    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        speed = 3;
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // Takes one chase step at speed 3 before the first Update.
        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
    }

    void Update()
    {
        move = AkainuAnimator.Instance.moves;
        if(move == 0)
        {
            speed = 3;
        }
        // The player is looked up by tag every frame, so a replaced player object is followed from
        // the next frame on.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
        // Keeps the most recent EnemyATK-tagged object for TpTOMagmaLake to teleport to.
        enemyATK = GameObject.FindGameObjectWithTag("EnemyATK").transform;
    }
    public void RigidBodyMove()
    {
        // Equal x counts as the player being on the left: sprite flipped and direction 1.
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

        // Kinematic while the player is at least one unit higher or either character is airborne,
        // so gravity does not act on the boss during those frames.
        if (PlayerMove.Instance.transform.position.y >= enemy.transform.position.y + 1 ||
            PlayerAnimator.instance.grounded == false || AkainuAnimator.Instance.grounded== false)
        {
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }
        // Otherwise (both grounded, the player not above) the body is dynamic again.
        else if (PlayerMove.Instance.transform.position.y == enemy.transform.position.y ||
            PlayerAnimator.instance.grounded == true || AkainuAnimator.Instance.grounded == true)
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }
    }
    public void Move()
    {
        speed = 4;
    }
    public void Falling()
    {
        rb2D.bodyType = RigidbodyType2D.Dynamic;
    }
    public void MagmaPunch()
    {
        Instantiate(magmaPunch, transform.position, Quaternion.identity);
        speed = 0;
    }
    public void MagmaLake()
    {
        GameObject magmaLakeobj = Instantiate(magmaLake, transform.position, Quaternion.identity);
        // Places the lake one unit beyond the player on the side away from the boss, half a unit
        // lower; e.g. player x 2 with boss x 5 gives x 1.
        if(player.transform.position.x <= enemy.position.x)
        {
            magmaLakeobj.transform.position = new Vector3(player.transform.position.x - 1, player.transform.position.y - 0.5f, player.transform.position.z);
        }
        else if(player.transform.position.x >= enemy.position.x)
        {
            magmaLakeobj.transform.position = new Vector3(player.transform.position.x + 1, player.transform.position.y - 0.5f, player.transform.position.z);
        }
        speed = 0;
    }
    public void TpTOMagmaLake()
    {
        enemy.transform.position = new Vector3(enemyATK.transform.position.x, enemyATK.transform.position.y, enemyATK.transform.position.z);
        speed = 3;
    }
    public void MagmaMeteorPunchs()
    {
        GameObject meteor = Instantiate(magmaMeteor, transform.position, Quaternion.identity);
        // The meteor starts three units above the boss.
        meteor.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y + 3, enemy.transform.position.z);
        speed = 0;
    }
    public void MagmaDog()
    {
        Instantiate(magmaDog, transform.position, Quaternion.identity);
        speed = 0;
    }
    public void MagmaExplotion()
    {
        GameObject explotion = Instantiate(magmaExplotion, transform.position, Quaternion.identity);
        explotion.transform.position = player.transform.position;
        speed = 0;
    }
    public void BigExplotion()
    {
        Instantiate(bigExplotion, transform.position, Quaternion.identity);
        speed = 0;
    }
}
