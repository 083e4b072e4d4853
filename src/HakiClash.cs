using UnityEngine;

public class HakiClash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Drains 0.05 LP on every physics step while an object stays inside, so damage scales with
    /// time spent in the zone.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.LP - 0.05f;
        }
        if (collision.gameObject.tag == "Enemy")
        {
            // Damages the shared Enemy.instance, not the enemy that actually entered the zone.
            Enemy.instance.LP = Enemy.instance.LP - 0.05f;
        }
    }
}
