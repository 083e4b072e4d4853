/*
 * Sets up each loaded map and removes it once the map manager moves on. With a player selected,
 * Start spawns the player, clears the death count and, on ocean maps, places a ship by shipSize.
 * Update destroys this map when MapManager.mapID no longer matches its own, and holds the player's
 * ship at startPosition while LP is zero or below.
 */
using UnityEngine;

// default script for all maps, destroy when mapManager is not the same
public class Map : MonoBehaviour
{
    public static Map instance;

    public Transform startPosition;
    public int mapID;
    public bool oceanMap;
    public bool stopedShip;
    public GameObject smallShip;
    public GameObject bigShip;

    public void Awake()
    {
        // Each new map's Awake overwrites this, so it points at the map that woke last, whose
        // startPosition VsBattleMiniGame compares against.
        instance = this;
    }
   
    void Start()
    {
        //if player selected, get info and show his ship
        if (GenderCharacter.Instance.playerSelected == true)
        {
            PlayerStats.Instance.PlayerSpawnPoint(2);
            PlayerStats.Instance.deats = 0;

            if(oceanMap == true)
            {
                if(PlayerStats.Instance.shipSize == 0)
                {
                    GameObject newShip = Instantiate(smallShip, startPosition.transform.position, Quaternion.identity);
                    // One unit below the start point, on this map's z: startPosition (4, 2) gives
                    // (4, 1, z). Sizes 0 and 1 both get the small ship, 2 the big one.
                    newShip.transform.position = new Vector3(startPosition.transform.position.x, startPosition.transform.position.y - 1f, transform.position.z);
                }

                if (PlayerStats.Instance.shipSize == 1)
                {
                    GameObject newShip1 = Instantiate(smallShip, startPosition.transform.position, Quaternion.identity);
                    newShip1.transform.position = new Vector3(startPosition.transform.position.x, startPosition.transform.position.y - 1f, transform.position.z);
                    return;
                }

                if (PlayerStats.Instance.shipSize == 2)
                {
                    GameObject newShip2 = Instantiate(bigShip, startPosition.transform.position, Quaternion.identity);
                    newShip2.transform.position = new Vector3(startPosition.transform.position.x, startPosition.transform.position.y - 1f, transform.position.z);
                }
            }           
        }
    }

   
    void Update()
    {
        // if player selected
        if(GenderCharacter.Instance.playerSelected == true)
        {
            // script for control of all maps! is not the same? destroy.
            if(MapManager.Instance.mapID != mapID)
            {
                // SelectMap sets mapID before spawning the next map, so the old map removes itself
                // on its next Update.
                Destroy(gameObject);
            }

            // if die, the player go back to edit position
            if(PlayerStats.Instance.LP <= 0)
            {
                // Runs every frame while LP stays at or below zero.
                ShipTP();
            }
            
        }
    }

    public void ShipTP()
    {
        PlayerShip.Instance.ship.transform.position = startPosition.transform.position;
    }
}
