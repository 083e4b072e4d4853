/*
 * Counts each Enemy-tagged entry into its trigger in enemyNumber and spawns hearth where it
 * entered; Awake publishes the latest instance as Room.Instance.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public static Room Instance;

    public int enemyNumber;

    public GameObject hearth;

    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            enemyNumber++;

            Instantiate(hearth, collision.transform.position, Quaternion.identity);

        }
    }
}
