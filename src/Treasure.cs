/*
 * Chest that applies one of twelve equally likely outcomes and destroys itself when the player
 * touches it.
 */
using UnityEngine;

public class Treasure : MonoBehaviour
{
    /// <summary>
    /// Cached in Start from the object tagged Player; outcome 7 uses it as spawn point and parent.
    /// </summary>
    GameObject player;

    public GameObject gomuGomuNoMi;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {

    }

    public void RandomItem(int maxInt)
    {
        // With maxInt 12 the roll is 1 to 12. Seven outcomes give money, and 100 appears twice
        // (values 6 and 8), so it comes up 2 times in 12.
        int value = Random.Range(1, maxInt + 1);

        if (value == 1)
        {
            PlayerStats.Instance.money += 500;
        }
        if (value == 2)
        {
            PlayerStats.Instance.money += 1500;
        }
        if (value == 3)
        {
            PlayerStats.Instance.money += 1000;
        }
        if (value == 4)
        {
            PlayerStats.Instance.money += 2500;
        }
        if (value == 5)
        {
            PlayerStats.Instance.money += 5000;
        }
        if (value == 6)
        {
            PlayerStats.Instance.money += 100;
        }
        if (value == 7)
        {
            GameObject fruit = Instantiate(gomuGomuNoMi, player.transform.position, Quaternion.identity);
            // Parenting makes the fruit follow the player.
            fruit.transform.parent = player.transform;
        }
        if (value == 8)
        {
            PlayerStats.Instance.money += 100;
        }
        if (value == 9)
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.TotalLP;
        }
        if (value == 10)
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.totalStamina;
        }
        if (value == 11)
        {
            PlayerStats.Instance.ATK += 5;
        }
        if (value == 12)
        {
            PlayerStats.Instance.DEF += 5;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            RandomItem(12);
            // The chest is removed after its roll.
            Destroy(gameObject);
        }
    }
}
