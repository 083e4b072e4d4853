using UnityEngine;
using TMPro;


//this is not merge scene, this one is like history section of the video game.
public class VsBattleMiniGame : MonoBehaviour
{
    private GameObject playerMain;
    private GameObject Foxy;

    public GameObject all;      //all the object for destroy

    //spawn point
    public Transform player1;

    public int wins;
    // Start is called before the first frame update
    void Start()
    {
        //math tag for return to initial map position
        Foxy = GameObject.FindGameObjectWithTag("Respawn");
        playerMain = PlayerMove.Instance.gameObject;
        // Must run after the player and Respawn objects exist; Map.instance is also required by
        // Update.
        playerMain.transform.position = player1.position;

    }

    // Update is called once per frame
    void Update()
    {
        Battle();   //  check win or lose

        //if win return initial position
        if (BossAnimator.instance.LP <= 0)
        {
            DavyBackFight.Instance.PlayerWinRandomCrewMember(21);
            playerMain.transform.position = Foxy.transform.position;
            Destroy(all);
        }

        //if lose return initial position
        if (playerMain.transform.position == Map.instance.startPosition.transform.position)
        {
            PauseMenu.instance.FairCrewMember();
            playerMain.transform.position = Foxy.transform.position;
            Destroy(all);
        }
    }

    //functions of the battle!
    public void Battle()
    {
        //if boss die, win
        if (BossAnimator.instance.LP <= 0)
        {
            wins = 1;
        }

        //if player die, lose
        if (PlayerStats.Instance.TotalLP <= 0)
        {
            wins = 2;
        }
    }
}
