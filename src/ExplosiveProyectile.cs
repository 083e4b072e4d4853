using UnityEngine;

/// <summary>
/// Projectile that leaves an Explocive instance where it hits an Enemy or the Ground, then removes
/// itself.
/// </summary>
public class ExplosiveProyectile : MonoBehaviour
{
    public GameObject Explocive;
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
        if (collision.gameObject.tag == "Enemy")
        {
            Instantiate(Explocive, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        // This check is separate from the Enemy check, not an else. Destroy is deferred to the end
        // of the frame.
        if (collision.gameObject.tag == "Ground")
        {
            Instantiate(Explocive, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
