using UnityEngine;

public class EnemyProyectil : MonoBehaviour
{
    public static EnemyProyectil Instance;
    private SpriteRenderer spriteRenderer;
    public GameObject hakiClash;
    public float speed;
    public bool moveLeft;
    public int direction;

    public void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Direction is fixed at spawn: toward the player from where it is shot, as its shooter
        // faces (2 right, 1 left); the shared Enemy instance need not be the shooter.
        direction = transform.position.x < GameObject.FindGameObjectWithTag("Player").transform.position.x ? 2 : 1;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(direction == 1)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            spriteRenderer.flipX = true;
        }
        else if(direction == 2)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        
    }

    public void DestroyProyectil()
    {
        Destroy(this.gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            DestroyProyectil();
        }
        if(collision.gameObject.tag == "PlayerAtk")
        {
            // When ATK equals the enemy's ATK, neither branch runs and the projectile survives.
            if(PlayerStats.Instance.ATK < Enemy.instance.ATK)
            {
                DestroyProyectil();
            }
            else if (PlayerStats.Instance.ATK > Enemy.instance.ATK)
            {
                DestroyProyectil();
            }
            if(PlayerStats.Instance.haki == true && Enemy.instance.haki == true)
            {
                Instantiate(hakiClash, transform.position, Quaternion.identity);
            }
        }
    }


}
