/*
 * Moves a boss-fired projectile sideways and settles what happens when it touches the player, a
 * player attack or the ground. At Start it copies its direction from the shared Enemy.instance,
 * which the boss scripts set each frame to face the player. On contact it reads
 * PlayerStats.Instance: the logia flag and hasHaki decide whether the player loses LP, and
 * isExplocive decides whether an Explosion is spawned.
 */
using UnityEngine;

public class BossProyectil : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to whichever projectile woke last.
    /// </summary>
    public static BossProyectil Instance;
    public float speed;
    private SpriteRenderer spriteRenderer;
    public int direction;
    public bool changeDirection;
    public bool isExplocive;
    public bool hasHaki;
    public GameObject Explosion;
    public float damage;

    public void Awake()
    {
       Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        changeDirection = false;
        // Read once at spawn, so a boss turning later does not steer a projectile already in
        // flight.
        direction = Enemy.instance.direction;
        spriteRenderer = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        // 1 moves left and flips the sprite, 2 moves right, and any other value leaves it still;
        // the step is speed units per second.
        if (direction == 1)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            spriteRenderer.flipX = true;
        }
        else if (direction == 2)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Destroy only takes effect after the current frame's update, so the branches below
            // still run and can take LP or spawn an explosion.
            Destroy(gameObject);
            // Without a logia fruit every hit costs LP; with one, only a projectile with haki
            // does.
            if (!PlayerStats.Instance.logiaAkumaNoMi)
            {
                PlayerStats.Instance.LoseLP();
                Destroy(gameObject);
            }
            else if (PlayerStats.Instance.logiaAkumaNoMi && hasHaki)
            {
                PlayerStats.Instance.LoseLP();
                Destroy(gameObject);
            }
            else if (PlayerStats.Instance.logiaAkumaNoMi && !hasHaki)
            {
                Destroy(gameObject);
            }

            if (isExplocive == true)
            {
                Instantiate(Explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if(collision.gameObject.tag == "PlayerAtk")
        {
            // Strictly greater, so the projectile survives when ATK equals damage, for example 10
            // against 10.
            if (PlayerStats.Instance.ATK > damage)
            {
                Destroy(gameObject);
            }
            // Spawns the Explosion prefab when both sides have haki, whether or not the projectile
            // is destroyed.
            if(PlayerStats.Instance.haki == true && hasHaki == true)
            {
                Instantiate(Explosion, transform.position, Quaternion.identity);
            }

            if (isExplocive == true)
            {
                Instantiate(Explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        // Ground only matters for explosive projectiles; others keep flying.
        if (collision.gameObject.tag == "Ground")
        {
            if (isExplocive == true)
            {
                Instantiate(Explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }

        }
    }





}
