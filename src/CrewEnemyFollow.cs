/*
 * Moves this object toward each Enemy-tagged object in turn. The enemies are found again every
 * frame. currentPoint advances once the object is within 0.5 units of its target, and wraps to the
 * first enemy after the last.
 */
using UnityEngine;

public class CrewEnemyFollow : MonoBehaviour
{
    GameObject[] enemy;
    public Transform itself;
    public Rigidbody2D rb2D;
    public float speed;
    public int currentPoint;
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        player = GameObject.FindGameObjectWithTag("PlayerMain");
        if (enemy.Length == 0)
        {
            return;
        }
        // Enemies can disappear between frames, so the index is wrapped before use. With 3 enemies
        // left and currentPoint 3, it restarts at 0.
        if (currentPoint >= enemy.Length)
        {
            currentPoint = 0;
        }
        itself.position = Vector3.MoveTowards(itself.position, enemy[currentPoint].transform.position, speed * Time.deltaTime);
        // The step above uses the speed held before this line, so the first frame moves at the
        // inspector value and every later frame at 5 units per second.
        speed = 5f;
        if (Vector3.Distance(itself.position, enemy[currentPoint].transform.position) < 0.5f)
        {
            currentPoint++;
            if (currentPoint >= enemy.Length)
            {
                currentPoint = 0;
            }
        }
    }
}
