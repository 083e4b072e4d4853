using UnityEngine;

public class Sea : MonoBehaviour
{
    public int id;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Each sea trigger holds the index into MapManager.maps that it loads.
            MapManager.Instance.mapID = id;
            MapManager.Instance.SelectMap();
        }
    }
}
