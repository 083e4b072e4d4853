using UnityEngine;

public class KizaruMove : MonoBehaviour
{
    public static KizaruMove Instance;

    [Header("Transforms")]
    public Transform enemy;
    private Transform player;
    private Transform enemyATK;

    public int move;

    [Header("DistanceAtk")]
    public GameObject miniLaser;
    public GameObject bigLaser;
    public GameObject millionLaserBeams;
    public GameObject clon;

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
        // Chase speed 4.5 to begin with; AnimatorToZero and Move restore it after a stop.
        speed = 4.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the animator's move.
        move = KizaruAnim.Instance.moves;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The transform moves straight toward the player, including on y, independent of the
        // rigidbody.
        enemy.position = Vector3.MoveTowards(enemy.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
    }

    public void RigidBodyMove()
    {
        if(player.transform.position.x <= enemy.position.x)
        {
            spr.flipX = true;
            Enemy.instance.direction = 1;
        }
        else if(player.transform.position.x >= enemy.position.x)
        {
            spr.flipX = false;
            Enemy.instance.direction = 2;
        }

        // Kinematic while anyone is airborne or the player is at least 1 unit higher; dynamic
        // otherwise.
        if(PlayerMove.Instance.transform.position.y >= enemy.transform.position.y + 1 || PlayerAnimator.instance.grounded == false || KizaruAnim.Instance.grounded == false)
        {
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }
        else if (PlayerMove.Instance.transform.position.y == enemy.transform.position.y || PlayerAnimator.instance.grounded == true || KizaruAnim.Instance.grounded == true)
        {
            rb2D.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    public void Move()
    {
        speed = 4.5f;
    }
    public void MoveStop()
    {
        speed = 0f;
    }

    public void Falling()
    {
        rb2D.bodyType = RigidbodyType2D.Dynamic;
    }

    #region Attack
    public void MiniLaser()
    {
        Instantiate(miniLaser, transform.position, Quaternion.identity);
        speed = 0f;
    }

    public void BigLaser()
    {
        Instantiate(bigLaser, transform.position, Quaternion.identity);
        speed = 0f;
    }

    public void LightClons()
    {
        Instantiate(clon, transform.position, Quaternion.identity);
        speed = 0f;
    }

    public void MillionLasers()
    {
        Instantiate(millionLaserBeams, transform.position, Quaternion.identity);
        speed = 0f;
    }

    /// <summary>
    /// Places Kizaru 0.8 units past the player, on the other side from where he was, as BossMove's
    /// TPNextToPlayer does. Player must be assigned, so this needs at least one Update first.
    /// </summary>
    public void TP()
    {

        if(player.transform.position.x <= enemy.position.x)
        {
            enemy.transform.position = new Vector3(player.position.x - 0.8f, player.position.y, player.position.z);
        }
        else if(player.transform.position.x >= enemy.position.x)
        {
            enemy.transform.position = new Vector3(player.position.x + 0.8f, player.position.y, player.position.z);
        }

    }
    public void TPUp()
    {
        enemy.transform.position = new Vector3(player.position.x, player.position.y + 2, player.position.z);

    }
    #endregion
    
}
