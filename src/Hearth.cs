using UnityEngine;

/// <summary>
/// Pickup that, when the player touches it, spawns an attack at the current Enemy, if any, and then
/// removes itself.
/// </summary>
public class Hearth : MonoBehaviour
{
    public GameObject attack;
    GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // No attack when no Enemy existed during the last Update; the pickup goes either way.
            if (enemy != null)
            {
                Instantiate(attack, enemy.transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }
    }
}
