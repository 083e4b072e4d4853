/*
 * Moves this object around the position waypoints in a loop. If notPlayer is false, touching an
 * Enemy or Ground collider teleports the player here and destroys this object.
 */
using UnityEngine;

public class YataNoKagami : MonoBehaviour
{
    public GameObject[] position;
    public BoxCollider2D boxCollider;
    public Transform itself;
    public Rigidbody2D rb2D;
    public float speed;
    public int currentPoint;
    GameObject player;
    public bool notPlayer;

    void Start()
    {
        
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        // Detaching the target waypoint from any parent keeps its world position from following
        // that parent.
        position[currentPoint].transform.parent = null;

        itself.position = Vector3.MoveTowards(itself.position, position[currentPoint].transform.position, speed * Time.deltaTime);         
        // Overwritten after the move, so a different inspector speed only affects the first frame.
        speed = 5;

            
        // Within 0.5 units the next waypoint becomes the target, wrapping past the last index;
        // with three points the order is 0, 1, 2, 0.
        if (Vector3.Distance(itself.position, position[currentPoint].transform.position) < 0.5f)
        {
            currentPoint++;
            if (currentPoint >= position.Length)
            {
                currentPoint = 0;
            }
        }

    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
       if(collision.tag == "Enemy" && !notPlayer)
        {
            PlayerMove.Instance.transform.position = itself.position;
            Destroy(gameObject);
        }

        if (collision.tag == "Ground" && !notPlayer)
        {
            PlayerMove.Instance.transform.position = itself.position;
            Destroy(gameObject);
        }
    }
}
