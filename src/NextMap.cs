using UnityEngine;
using UnityEngine.UI;

// select what NEXT map has to be active
public class NextMap : MonoBehaviour
{
    public static NextMap Instance;

    public int nextMap;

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

    /// <summary>
    /// Setting mapID first is required: SelectMap reads it, and old maps compare it in Update to
    /// destroy themselves.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {
            MapManager.Instance.mapID = nextMap;                                                   
            MapManager.Instance.SelectMap();
        }
    }
}
