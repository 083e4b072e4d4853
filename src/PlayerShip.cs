/*
 * Moves a ship along a loop of waypoints while the player's life is at least 1, and puts it back
 * two units below the map's start position with full ship life once that life is gone. Each frame
 * after moving, Update runs a fixed sequence: a Q-key reset, the life bar refresh, a map check
 * that can unparent the player and destroy the ship, then sprite copies from PlayerStats. The ship
 * loses Enemy.instance.ATK life on each trigger entry by an Enemy or EnemyATK object. The static
 * Instance is set in Awake, so it points to the last ship awakened.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShip : MonoBehaviour
{

    public static PlayerShip Instance;

    [Header("Objects")]
    private GameObject player;

    public Transform[] points;

    [Header("ShipStats")]
    public float LP;
    public float totalLP;
    public float speed;
    public Transform ship;
    public int currentPoint;

    [Header("ShipParts")]
    public SpriteRenderer vela1;
    [Header("ShipParts")]
    public SpriteRenderer vela2;
    [Header("ShipParts")]
    public SpriteRenderer vela3;
    [Header("ShipParts")]
    public SpriteRenderer mascara;
    [Header("ShipParts")]
    public SpriteRenderer estrivor;
    [Header("ShipParts")]
    public SpriteRenderer bavor;
    public bool bigShip;

    public GameObject Vela2;
    public GameObject Vela3;

    [Header("ShipUI")]
    public Image shipLP;

    public void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (bigShip)
        {
            Vela2.SetActive(true);
            Vela3.SetActive(true);
        }
        else
        {
            Vela2.SetActive(false);
            Vela3.SetActive(false);
        }

    }

    void Update()
    {
        if (PlayerStats.Instance.LP >= 1)
        {
            // MoveTowards never overshoots the target: at speed 3 and 60 fps the ship moves at
            // most 0.05 units per frame.
            ship.position = Vector3.MoveTowards(ship.position, points[currentPoint].position, speed * Time.deltaTime);

            // The next waypoint is taken once the ship is within 0.5 units, before it reaches the
            // exact point.
            if (Vector3.Distance(ship.position, points[currentPoint].position) < 0.5f)
            {
                currentPoint++;
                // With three points the index goes 0, 1, 2, then 3 is reset to 0, so the route
                // loops.
                if (currentPoint >= points.Length)
                {
                    currentPoint = 0;
                }
            }
        }
        else if (PlayerStats.Instance.LP <= 0)
        {
            LP = totalLP;
            ship.transform.position = new Vector3(Map.instance.startPosition.transform.position.x, Map.instance.startPosition.transform.position.y - 2f, Map.instance.startPosition.transform.position.z);
        }

        if (LP <= 0)
        {
            // Nothing in this class sets speed back above zero, so the ship stays still after this
            // point.
            speed = 0;
        }     

        ReStart();
        ShipUILP();     
        ChangeMap();
        ChangeAspect();
        
    }

    public void ReStart()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            LP = totalLP;
            transform.position = new Vector3(Map.instance.startPosition.transform.position.x, Map.instance.startPosition.transform.position.y - 2f, Map.instance.startPosition.transform.position.z);
        }
    }

    public void ChangeMap()
    {
        if (Map.instance.oceanMap == false)
        {
            PlayerMove.Instance.ParentOFF();
            // The player is unparented first so it is not destroyed along with the ship.
            Destroy(gameObject);
        }

        if (Map.instance.stopedShip == true)
        {
            speed = 0;
        }        
    }

    public void ChangeAspect()
    {
        mascara.sprite = PlayerStats.Instance.mascara;
        estrivor.sprite = PlayerStats.Instance.estrivor;
        bavor.sprite = PlayerStats.Instance.estrivor;
    }

    public void LoseLP()
    {
        LP -= Enemy.instance.ATK;
    }

    public void ShipUILP()
    {
        // The bar is filled to the fraction of life left: 30 of 120 gives 0.25.
        shipLP.fillAmount = LP / totalLP;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "EnemyATK")
            LoseLP();
        if(collision.gameObject.tag == "Enemy")
            LoseLP();
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "EnemyATK")
        {

        }
        if (collision.gameObject.tag == "Enemy")
        {

        }
    }
    
}
