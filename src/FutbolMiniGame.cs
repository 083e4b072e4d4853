using UnityEngine;
using TMPro;

//this is not merge scene, this one is like history section of the video game.

public class FutbolMiniGame : MonoBehaviour
{
    private GameObject playerMain;
    private GameObject Foxy;

    public GameObject all;      //all the object for destroy

    //spawn point
    public Transform player1;
    public Transform pelota;

    public Transform arcoPlayer;
    public Transform arcoEnemy;

    public int wins;
    public int directionBall;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        //math tag for return to initial map position
        Foxy = GameObject.FindGameObjectWithTag("Respawn");
        playerMain = PlayerMove.Instance.gameObject;
        playerMain.transform.position = player1.position;
    }

    // Update is called once per frame
    void Update()
    {
        //when win, activate reward
        if(wins == 1)
        {
            // 21 requires the DavyBackFight crew array to have 22 entries.
            DavyBackFight.Instance.PlayerWinRandomCrewMember(21);
            playerMain.transform.position = Foxy.transform.position;
            Destroy(all);
        }

        //when lose, loose crew member
        if (wins == 2)
        {
            PauseMenu.instance.FairCrewMember();
            playerMain.transform.position = Foxy.transform.position;
            Destroy(all);
        }
        Ballmove();
    }

    //ball go to where have to go
    public void Ballmove()
    {
        // directionBall 0 leaves the ball still until something touches it; both directions drift
        // upward at 0.2 units per second.
        if(directionBall == 1)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            transform.Translate(Vector2.up * 0.2f * Time.deltaTime);
        }
        if (directionBall == 2)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            transform.Translate(Vector2.up * 0.2f * Time.deltaTime);
        }
    }

    //if ball toush, change direction
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "EnemyATK")
        {
            directionBall = 1;
        }

        if (collision.tag == "Enemy")
        {
            directionBall = 1;
        }

        if (collision.tag == "PlayerAtk")
        {
            directionBall = 2;
        }

        //if this tag toush ball, win or lose
        if(collision.tag == "Marine")
        {
            wins = 1;
        }

        if (collision.tag == "Pirate")
        {
            wins = 2;
        }
    }
}
