/*
 * Holds a common enemy's stats, keeps it facing the player and applies player hits through a
 * DEF-versus-ATK rule. The static instance is the last Enemy to wake, and other scripts read and
 * write its direction and ATK, so several enemies share that one.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

    public static Enemy instance;
    public float damage;
    public float LP;
    public float ATK;
    public float DEF;
    public int doriikiGived;
    /// <summary>
    /// 2 when the player is to the right, 1 when to the left, unchanged at equal x.
    /// </summary>
    public int direction;
    public GameObject father;
    public bool haki;

    private Transform player;
    private Transform enemy;

    public void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Each enemy faces the player from its own position.
        enemy = transform;

        if (enemy.transform.position.x < player.transform.position.x)
        {
            direction = 2;
        }
        else if (enemy.transform.position.x > player.transform.position.x)
        {
            direction = 1;
        }

    }

    /// <summary>
    /// Grants doriikiGived, then destroys both this object and father.
    /// </summary>
    public void Destroy()
    {
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + doriikiGived;
        Destroy(this.gameObject);
        Destroy(father);
    }

    public void LoseLP()
    {
        // Damage is DEF minus ATK and only applies when negative: DEF 5 against ATK 8 gives -3, so
        // LP drops by 3; ATK at or below DEF does nothing.
        damage = DEF - PlayerStats.Instance.ATK;
        if (damage < 0)
        {
            LP = LP + damage;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "PlayerAtk")
        {
            LoseLP();

        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        
    }
}
