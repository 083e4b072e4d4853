using UnityEngine;

/// <summary>
/// Tutorial pickup that resets the crew power-up limit and disappears.
/// </summary>
public class DenDenMushi : MonoBehaviour
{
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
        if (collision.tag == "Player")
        {
            // Setting the limit to 0 needs CrewMemberManager.instance to exist already; after
            // that, this pickup is gone.
            CrewMemberManager.instance.powerUpLimit = 0;
            Destroy(gameObject);
        }
    }
}
