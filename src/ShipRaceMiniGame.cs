using UnityEngine;
using TMPro;

//this is not merge scene, this one is like history section of the video game.

public class ShipRaceMiniGame : MonoBehaviour
{
    private GameObject playerMain;

    public GameObject all;          //all the object for destroy
    public Transform player1;       //spawn points
    public Transform pcMove;

    public Transform meta;

    public int wins;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        //math tag for return to initial map position
        playerMain = GameObject.FindGameObjectWithTag("Player");
        playerMain.tag = "GameController";
    }

    // Update is called once per frame
    void Update()
    {
        //math tag for return to initial map position
        playerMain = GameObject.FindGameObjectWithTag("GameController");

        //if any pass the finish line, win
        if(player1.position.x >= meta.position.x)
        {
            wins = 1;
        }

        if (pcMove.position.x >= meta.position.x)
        {
            wins = 2;
        }

        //if win, activate reward
        if (wins == 1)
        {
            DavyBackFight.Instance.PlayerWinRandomCrewMember(21);
            playerMain.tag = "Player";
            Destroy(all);
        }

        //if lose, loose crew member
        if (wins == 2)
        {
            PauseMenu.instance.FairCrewMember();
            playerMain.gameObject.SetActive(true);
            playerMain.tag = "Player";
            Destroy(all);
        }

        PlayerShipMove();

        //pc ship have constant speed to arrive the same time
        pcMove.transform.Translate(Vector2.right * 0.53f * Time.deltaTime);
    }

    public void PlayerShipMove()
    {
        // This moves the object holding this script by speed, while the finish check reads
        // player1, so player1 must be this object or a child of it.
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        //if W key, go ahead
        if (Input.GetKeyDown(KeyCode.W))
        {
            // W adds speed once per press and is not held down, so it has to be tapped.
            speed += 0.015f;
        }

        //if arrow keys, go other zone
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            player1.transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y + 0.2f, 0);
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            player1.transform.position = new Vector3(player1.transform.position.x , player1.transform.position.y - 0.2f, 0);
        }
    }

    //if this trigger toush, decrease speed
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            // Each hit subtracts 0.4 with no floor, so speed can go negative and move the ship
            // backwards.
            speed -= 0.4f;
        }
    }
}
