/*
 * Enemy that grants one random reward and destroys itself when hit by a collider tagged PlayerAtk.
 */
using UnityEngine;

public class Pandaman : MonoBehaviour
{
    public GameObject devilFruit;

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerAtk")
        {
            RandomItem(4);
            Destroy(gameObject);
        }
    }

    public void RandomItem(int maxInt)
    {
        // Range(1, maxInt + 1) with 4 gives 1 to 4 with equal odds. A spawned fruit has no parent,
        // so it remains after this object is gone.
        int value = Random.Range(1, maxInt + 1);

        if (value == 1)
        {
            PlayerStats.Instance.money += 5000;
        }
        if (value == 2)
        {
            PlayerStats.Instance.doriki += 150;
        }
        if (value == 3)
        {
            PlayerStats.Instance.bounty += 5000;
        }
        if (value == 4)
        {
            Instantiate(devilFruit, transform.position, Quaternion.identity);
        }
    }
}
