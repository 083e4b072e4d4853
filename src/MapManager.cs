using UnityEngine;

// manage all maps, diferentes spawn point and change map id to activate script
public class MapManager : MonoBehaviour
{
    public static MapManager Instance;

    [Header("East Blue")]
    public GameObject[] maps;
    public int mapID;

    public Transform initialPoint;
    public void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        //if player selected, restart initial point.
        if (GenderCharacter.Instance.playerSelected == true)
        {
            initialPoint.position = new Vector3(0, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SelectMap()
    {

        //instantiate actual map
        if (maps[mapID])
        {
            Instantiate(maps[mapID]);
        }
    }
}
