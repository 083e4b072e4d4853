/*
 * Walks an enemy transform back and forth between two edge transforms at speed units per second.
 * It waits idlDuration seconds at each edge before turning. Each step writes the walking direction
 * into Enemy.instance and sets facing through the sign of the x scale.
 */
using UnityEngine;

public class MinionPatrol : MonoBehaviour
{
    public static MinionPatrol instance;
    [Header("Moves")]
    public Transform leftEdge;
    public Transform rightEdge;

    [Header("Enemy")]
    public Transform enemy;
    [Header("Enemy")]
    public float speed;

    public Vector3 initScale;
    public bool movingLeft;

    public float idlDuration;
    public float idlTimer;

    public void Awake()
    {
        instance = this;
        initScale = enemy.localScale;
    }

    void Start()
    {
    }
    void Update()
    {
        if (movingLeft)
        {
            // The enemy keeps moving until it passes an edge; after that, DirectionChange runs
            // each frame while it stays outside.
            if (enemy.position.x >= leftEdge.position.x)
            {
                Move(-1);
                Enemy.instance.direction = 1;
            }
            else
            {
                DirectionChange();
            }
        }
        else
        {
            if (enemy.position.x <= rightEdge.position.x)
            {
                Move(1);
                Enemy.instance.direction = 2;
            }
            else
            {
                DirectionChange();
            }
        }
    }
    public void Destroyed()
    {
        Destroy(gameObject);
    }
    private void DirectionChange()
    {
        idlTimer += Time.deltaTime;

        // After the flip, the next Update finds the enemy inside the other bound and calls Move,
        // which zeroes the timer, so each wait flips direction once.
        if (idlTimer > idlDuration)
        {
            movingLeft = !movingLeft;
        }

    }
    public void Move(int direction)
    {
        idlTimer = 0;
        // Taking the absolute initial x scale makes facing follow direction alone: -1 mirrors the
        // enemy and 1 restores it.
        enemy.localScale = new Vector3(Mathf.Abs(initScale.x) * direction, initScale.y, -initScale.z);

        // The step is speed times frame time; speed 2 at a 0.02 s frame moves 0.04 units.
        enemy.position = new Vector3(enemy.position.x + Time.deltaTime * direction * speed, 
            enemy.position.y, enemy.position.z);

    }

}
