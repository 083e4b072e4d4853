/*
 * A trigger zone that sends the player to the spawn object when E is pressed inside it. It spawns
 * the attack prefab at itself when a PlayerAtk collider enters, and moves entering enemies beside
 * spawn.
 */
using UnityEngine;

public class Mirror : MonoBehaviour
{
    public GameObject spawn;
    public GameObject mirrorWorld;
    public GameObject attack;
    GameObject enemy;
    GameObject player;

    void Start()
    {
        
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

    }

    public void Transport()
    {
        PlayerMove.Instance.transform.position = spawn.transform.position;
    }

    /// <summary>
    /// GetKeyDown is true only on the press frame, so the E check here catches a press in the entry
    /// frame, and OnTriggerStay2D catches presses while already inside.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            Transport();
        }

        if(collision.tag == "PlayerAtk")
        {
            Instantiate(attack,transform.position, Quaternion.identity);
        }

        if(collision.tag == "Enemy")
        {
            // Moves the enemy that touched the mirror to two units right of spawn.
            enemy = collision.gameObject;
            enemy.transform.position = new Vector3(spawn.transform.position.x + 2, spawn.transform.position.y, spawn.transform.position.z);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            Transport();
        }

    }



}
