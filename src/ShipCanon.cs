/*
 * Faces a cannon left or right with the E and R keys and spawns a cannonball at its position on T,
 * with all keys read in Update. The direction field stores 1 after E and 2 after R, and the static
 * instance set in Start gives other code access to it.
 */
using UnityEngine;

public class ShipCanon : MonoBehaviour
{
    public static ShipCanon instance;

    public GameObject canonBall;
    public int direction;

    void Start()
    {
        instance = this;
        direction = 1; 
    }

    void Update()
    {
        LeftShot();
        RightShot();
        Shoot();
    }

    public void LeftShot()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            direction = 1;
            // A scale of -1 on x mirrors the cannon and all its children.
            this.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void RightShot()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            direction = 2;
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    public void Shoot()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            // The ball spawns with no rotation.
            Instantiate(canonBall, transform.position, Quaternion.identity);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {

        }    
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Update reads the keys every frame and alone fires, so one T press makes one ball.
            LeftShot();
            RightShot();
        }
        
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // These only change the facing if E or R went down on this same frame.
            LeftShot();
            RightShot();
        }    
    }
}
