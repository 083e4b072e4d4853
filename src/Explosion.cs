using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The damage is applied on every physics step of contact, not once per hit.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.LP - damage;
        }
    }
}
