/*
 * Spawns the Buggy boss's attack prefabs at its position and runs a car charge that pushes the
 * body toward the player. BuggyAnimator picks the moves and calls the spawn methods through the
 * static instance; Update here only copies that move and then times the charge. Each frame it
 * looks up the player by tag, which BuggyCar needs before it can compare positions.
 */
using UnityEngine;

public class BuggyMoves : MonoBehaviour
{
    public static BuggyMoves instance;

    public float speed;
    public float idlTimer;
    public float idlDuration;
    public Transform[] points;
    public int currentPoints;
    public int move;

    public GameObject itself;
    public GameObject buggyAxe;
    public GameObject baraBaraPunch;
    public GameObject knifeFeets;
    public GameObject throwKnife;
    public GameObject cannonBall;

    private Transform player;
    public Rigidbody2D rb;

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
        // Looked up every frame; if no object has the Player tag, the lookup returns null and
        // GetComponent throws.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        // Copied fresh each frame, so the move 5 set by the charge timer lasts only for the rest
        // of that frame.
        move = BuggyAnimator.Instance.move;
        DirectionChange();

        if(move == 5)
        {
            BuggyCar();
        }
    }

    private void DirectionChange()
    {
        // The car charges once every idlDuration seconds.
        idlTimer += Time.deltaTime;
        if (idlTimer >= idlDuration)
        {
            idlTimer = 0f;
            BuggyCar();
            move = 5;
        }
    }
    
    public void AxeAttack()
    {
        Instantiate(buggyAxe, transform.position, Quaternion.identity);
    }

    public void BaraBaraPunch()
    {
        Instantiate(baraBaraPunch, transform.position, Quaternion.identity);
    }
    public void KnifeFeets()
    {
        Instantiate(knifeFeets, transform.position, Quaternion.identity);
    }

    public void ThrowKnife()
    {
        Instantiate(throwKnife, transform.position, Quaternion.identity);
    }

    public void BaraBaraFestival()
    {

    }

    public void BuggyCannon()
    {
        Instantiate(cannonBall, transform.position, Quaternion.identity);
    }

    public void BuggyCar()
    {
        // Sets speed to 2 on each call and keeps the vertical velocity; at equal x neither branch
        // runs and the previous velocity stays.
        speed = 2f;
        if(player.transform.position.x < transform.position.x)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
        }
        else if(player.transform.position.x > transform.position.x)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {

    }

    
}
