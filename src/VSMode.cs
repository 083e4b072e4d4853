/*
 * Sets up a versus battle: the player, the enemy and the map are chosen through public methods,
 * and StartBattle spawns them once all three have been picked. characterID copies the unlocked
 * count from UnlockCharacterManager every frame and limits which player and enemy indices are
 * accepted. Starting the battle sets time back to normal speed, hides the selector and shows the
 * game UI.
 */
using UnityEngine;

public class VSMode : MonoBehaviour
{
    public static VSMode vSMode;


    public GameObject[] playerCharacter;
    public GameObject[] enemyCharacter;
    public GameObject[] map;
    private GameObject player;

    public GameObject menuSelector;
    public GameObject UI;


    public int characterID;
    public int playerID;
    public int enemyID;


    public bool battleMode;

    public bool selectPlayer;
    public bool selectEnemy;
    public bool selectMap;


    public void Awake()
    {
        vSMode = this;    
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        characterID = UnlockCharacterManager.charactersIDList;
    }

    public void SelectPlayer(int player)
    {
        // Indices up to and including characterID are accepted: with 2 unlocks, IDs 0, 1 and 2
        // pass.
        if (player <= characterID)
        {
            playerID = player;
            selectPlayer = true;
            // Sets the gender, faction and style flags on their managers as already chosen.
            GenderCharacter.Instance.playerSelected = true;
            FaccionManager.instance.faccinSelected = true;
            FaccionManager.instance.faccionAsigned = true;
            FaccionManager.instance.battleStyleAsigned = true;
            FaccionManager.instance.StyleSelected = true;
        }
        
    }

    public void SelectEnemy(int enemy)
    {
        if (enemy <= characterID)
        {
            enemyID = enemy;
            selectEnemy = true;
        }
    }

    public void SelectMap(int mapSelect)
    {
        selectMap = true;
        // Each call spawns another map and places it at the origin.
        GameObject newMap = Instantiate(map[mapSelect], transform.position, Quaternion.identity);
        newMap.transform.position = new Vector2(0, 0);
    }



    public void StartBattle()
    {
        if (selectMap == true && selectEnemy == true && selectPlayer == true)
        {
            GameObject play = Instantiate(playerCharacter[playerID], transform.position, Quaternion.identity);
            // The player is placed at whatever Map.instance holds at this moment.
            play.transform.position = Map.instance.startPosition.position;

            GameObject enemy = Instantiate(enemyCharacter[enemyID], transform.position, Quaternion.identity);
            // The enemy starts 6 units to the player's right, at the same height.
            enemy.transform.position = new Vector3(play.transform.position.x + 6, play.transform.position.y, play.transform.position.z);

            // Sets time back to normal speed, so physics and scaled deltaTime run again.
            Time.timeScale = 1;

            menuSelector.SetActive(false);
            UI.SetActive(true);
        }
    }
}
