/*
 * Blows up a player shot on contact. Entering a trigger tagged Enemy, EnemyATK or Ground spawns
 * the explotion prefab where the shot is and destroys the shot; triggers with other tags are
 * passed through.
 */
using UnityEngine;

public class PlayerExplotion : MonoBehaviour
{
    public GameObject explotion;

    void Start()
    {

    }
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            Instantiate(explotion, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }

        if (collision.tag == "EnemyATK")
        {
            Instantiate(explotion, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }

        if(collision.tag == "Ground")
        {
            Instantiate(explotion, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
