/*
 * A destructible barrier with a health bar: each player attack takes the player's ATK from its LP.
 * At zero LP it activates the obstacle object that Start hid, then destroys itself. When ofensive
 * is set it drains the player's LP while the player stays inside it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Obstacle : MonoBehaviour
{
    public GameObject obstacle;
    public Image image;
    public float MaxLP;
    public float LP;
    public float ATK;
    public bool ofensive;
    void Start()
    {
        obstacle.SetActive(false);
    }
    void Update()
    {
        // MaxLP must be nonzero; 30 of 120 LP shows a quarter bar.
        image.fillAmount = LP/MaxLP;

        if (LP <= 0)
        {
            obstacle.SetActive(true);
            Destroy(gameObject);
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerAtk")
        {
            LP -= PlayerStats.Instance.ATK;
        }
    }
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && ofensive == true)
        {
            // OnTriggerStay2D runs once per physics step, so loss scales with contact time; ATK 1
            // at the default 50 steps a second drains 50 LP per second.
            PlayerStats.Instance.LP -= ATK;
        }
    }
}
