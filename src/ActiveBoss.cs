using UnityEngine;

/// <summary>
/// Tutorial trigger that wakes a boss already placed in the scene, once.
/// </summary>
public class ActiveBoss : MonoBehaviour
{
    public GameObject boss;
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
            boss.SetActive(true);
            // Removing the trigger keeps the boss from being re-enabled on a later entry.
            Destroy(gameObject);
        }
    }
}
