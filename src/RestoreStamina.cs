/*
 * Single-use pickup: a player entering refills stamina to totalStamina, then the pickup destroys
 * itself.
 */
using UnityEngine;

public class RestoreStamina : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.totalStamina;
            Destroy(gameObject);
        }
    }
}
