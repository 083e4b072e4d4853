using UnityEngine;
using UnityEngine.UI;

//This script use UI for show player when have to start!
public class RehenCountDown : MonoBehaviour
{
    //this script count seconds when enemies going to close to player, if the time reaches the max amount, the player lost all LP that player have
    public float tiempo;                      //count how many seconds
    public float tiempoMax;                   //count how many time can be the player before lost
    public bool stoped;

    public Image image;                        //UI image to show how far are the player from die
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //show UI count
        image.fillAmount = tiempo / tiempoMax;

        // stoped is only ever set to true here, so once the player returns the countdown stays
        // stopped for good.
        if(stoped == false)
        {
            CountDown();

            //if max value, lost LP!
            if (tiempo >= tiempoMax)
            {
                PlayerStats.Instance.LP = 0;
                tiempo = 0;
            }
        }
    }

    //this count time until max value or the player invade again the enemies
    public void CountDown()
    {
        tiempo += Time.deltaTime;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        //when enemy get close to player, time increase
        if(collision.tag == "Enemy")
        {
            // Each enemy or enemy attack entering adds a fixed 10 seconds, so three hits with
            // tiempoMax 30 end the countdown at once.
            tiempo += 10;
        }

        if (collision.tag == "EnemyATK")
        {
            tiempo += 10;
        }

        if (collision.tag == "Player")
        {
            //if player is here again, stop count
            stoped = true;
        }

    }

}
