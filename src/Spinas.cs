/*
 * Takes a flat 2 LP from the player on each trigger entry. Once it touches ground, it turns its
 * Rigidbody2D static, which fixes it in place.
 */
using UnityEngine;

public class Spinas : MonoBehaviour
{
    Rigidbody2D rb2D;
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
            PlayerStats.Instance.LP = PlayerStats.Instance.LP - 2;
        }
        if (collision.tag == "Ground")
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }
}
