/*
 * Single-use pickup: a player entering sets LP to TotalLP, then the pickup destroys itself.
 */
using UnityEngine;

public class RestoreLP : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.TotalLP;
            Destroy(gameObject);
        }
    }
}
