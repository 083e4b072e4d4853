/*
 * Moves the player from input through its Rigidbody2D and shares state with other scripts.
 * directions tells new projectiles which way to fly, and PlayerAnimator changes speed for guarding
 * and attacks. Contact with a Ship-tagged object parents the player to the ship so it is carried
 * along. Leaving the ship clears the parent, and Update then puts the player back under
 * PlayerMain.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public static PlayerMove Instance;

    public Rigidbody2D rB2D;

    public GameObject player;

    GameObject playerMain;

    public int directions;

    public float speed;

    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        rB2D = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Re-parents under PlayerMain once loose, so a ship set as parent by the collision
        // callbacks keeps carrying the player.
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        if (transform.parent == null)
        {
            transform.parent = playerMain.transform;
        }

        Move();
    }

    public void Move()
    {
        float x = Input.GetAxis("Horizontal");

        // Horizontal velocity is replaced each frame while vertical velocity is kept, so gravity
        // and jumps are left untouched.
        rB2D.velocity = new Vector2(speed * x, rB2D.velocity.y);

       if (Input.GetKeyDown(KeyCode.Z))
       {
           if (PlayerAnimator.instance.grounded == true)
            {
                // Jump strength follows speed: at speed 5 the jump velocity is 6, but while
                // guarding at speed 0 it is only 1.
                rB2D.velocity = new Vector2(rB2D.velocity.x, speed + 1);
            }
       }

       // Only a fresh key press updates directions, so it stays 0 until the first arrow press.
       if(Input.GetKeyDown(KeyCode.LeftArrow))
       {
            directions = 1;
       }
       else if (Input.GetKeyDown(KeyCode.RightArrow))
       {
            directions = 2;
       }

    }

    public void KnockBack()
    {
        // Direction 1 pushes the player 0.2 left and 0.15 up, and direction 2 pushes the same
        // amounts to the right. The two-value constructor sets z to 0.
        if(Enemy.instance.direction == 1)
        {
            transform.position = new Vector3(transform.position.x - 0.2f,transform.position.y + 0.15f);
        }
        if(Enemy.instance.direction == 2)
        {
            transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.15f);
        }
           
    }

    public void Activate()
    {
        player.SetActive(true);
    }
    public void Desactivate()
    {
        player.SetActive(false);
    }

    public void ParentOFF()
    {
        transform.parent = null;

    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ship")
        {
            transform.parent = collision.transform;
        }

    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ship")
        {
            ParentOFF();
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ship")
        {
            // Repeating this on every step of the overlap restores the ship as parent if something
            // else reassigned it.
            transform.parent = collision.transform;
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ship")
        {
            ParentOFF();
        }
    }
}
