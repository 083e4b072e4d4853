/*
 * A bomber minion. TrowBomb spawns the Bomb prefab at the Bomber transform and sets
 * Enemy.instance.direction toward the player. A player attack sets the Defeat animator flag and
 * awards 5 doriki, and Defeated removes the object.
 */
using UnityEngine;

public class MinionBomb : MonoBehaviour
{
    private GameObject player;
    public Animator animator;
    public GameObject Bomb;
    public Transform Bomber;


    void Start()
    {
    }
    void Update()
    {
        // player is refreshed each Update, so TrowBomb needs at least one Update to have run.
        player = GameObject.FindGameObjectWithTag("Player");
    }
    public void TrowBomb()
    {
        // When the player shares the bomber's x, neither branch runs and no bomb is thrown.
        if (player.transform.position.x < Bomber.transform.position.x)
        {
            Enemy.instance.direction = 1;
            Instantiate(Bomb, Bomber.transform.position, Quaternion.identity);
        }
        if (player.transform.position.x > Bomber.transform.position.x)
        {
            Enemy.instance.direction = 2;
            Instantiate(Bomb, Bomber.transform.position, Quaternion.identity);
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerAtk")
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 5; 
            animator.SetBool("Defeat", true);
           
        }
    }
    public void Defeated()
    {
        Destroy(gameObject);
    }
}
