/*
 * Makes a crew member pace back and forth around the player. Every frame it re-places its two
 * waypoints five units to the left and right of the Player-tagged object and walks toward the
 * current one.
 */
using UnityEngine;

public class PlayerCrewPatroller : MonoBehaviour
{
    public Transform[] leftToRight;

    Transform player;

    public Transform itself;
    public SpriteRenderer spr;

    public Rigidbody2D rb2D;

    public float speed;

    public int currentPoint;
    
    void Start()
    {

    }
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // Needs at least two waypoints. With the player at x 10, they sit at x 5 and x 15.
        leftToRight[0].position = new Vector3(player.position.x - 5, player.position.y, player.position.z);
        leftToRight[1].position = new Vector3(player.position.x + 5, player.position.y, player.position.z);
        itself.position = Vector3.MoveTowards(itself.position, leftToRight[currentPoint].position, speed * Time.deltaTime);
        // Set after the move, so only the first frame uses the speed from the inspector.
        speed = 5;

        if(Vector3.Distance(itself.position, leftToRight[currentPoint].position) < 0.5f)
        {
            currentPoint = currentPoint + 1;
            if(currentPoint >= leftToRight.Length)
            {
                currentPoint = 0;
            }
        }

        // Heading to waypoint 1, the right-hand one, faces right; heading to waypoint 0 flips the
        // x scale to face left.
        if(currentPoint == 1)
        {
            itself.localScale = new Vector3(1, 1, 1);
        }
        if(currentPoint == 0)
        {
            itself.localScale = new Vector3(-1, 1, 1);
        }

    }
}
