using UnityEngine;

// after win/lose a battle in versus mode, you can recive a crew member or lose a crew member
public class DavyBackFight : MonoBehaviour
{
    public static DavyBackFight Instance;

    [Header("Tripulacion")]
    public GameObject[] crew;

    // after you choose a crew member to play, activate diferent mini games
    public GameObject raceMinigame;
    public GameObject futbolMiniGame;
    public GameObject battleMiniGame;

    [Header("UI")]
    public GameObject uiWindow;

    public void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void PlayerWinRandomCrewMember(int maxInt)
    {
        // Picks 1..maxInt, so index 0 is never chosen and crew must have at least maxInt + 1
        // entries. With 21 that means 22 entries, otherwise this throws.
        int randomInteger = Random.Range(1, maxInt + 1);

        if (crew[randomInteger])
        {
            Instantiate(crew[randomInteger], this.transform.position, Quaternion.identity);
        }
    }

    public void PlayRandomMiniGame(int maxInt)
    {
        //choose 1 of 3 random mini games to play
        int randomInteger = Random.Range(1, maxInt + 1);

        // Values other than 1 to 3 start no minigame, yet the window still closes.
        if(randomInteger == 1)
        {
            Instantiate(raceMinigame, this.transform.position, Quaternion.identity);
        }

        if (randomInteger == 2)
        {
            Instantiate(futbolMiniGame, this.transform.position, Quaternion.identity);
        }

        if (randomInteger == 3)
        {
            Instantiate(battleMiniGame, this.transform.position, Quaternion.identity);
        }

        uiWindow.SetActive(false);
    }

    public void CloseUIWindow()
    {
        uiWindow.SetActive(false);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Enter only catches E pressed on the contact frame; the stay handler handles later
        // presses.
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            uiWindow.SetActive(true);

        }
    }
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            uiWindow.SetActive(true);
        }
    }
}
