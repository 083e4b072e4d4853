using UnityEngine;

//player attack and colliders set
public class AttackPlayer : MonoBehaviour
{
    public static AttackPlayer instance;

    public void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //when player toush enemy attack, lost LP
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Enemy")
        {
            HurtEnemy(collision);
        }
    }

    /// <summary>
    /// Hurts only the enemy touched, through whichever of Enemy, MinionEnemy and MinionRange it
    /// holds.
    /// </summary>
    public static void HurtEnemy(Collider2D collision)
    {
        if (collision.GetComponent<Enemy>() != null)
        {
            collision.GetComponent<Enemy>().LoseLP();
        }
        if (collision.GetComponent<MinionEnemy>() != null)
        {
            collision.GetComponent<MinionEnemy>().getHurt();
        }
        if (collision.GetComponent<MinionRange>() != null)
        {
            collision.GetComponent<MinionRange>().getHurt();
        }
    }
    /// <summary>
    /// Runs every physics step while overlapping; the hit was dealt on enter, so lasting contact
    /// hurts no more.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
    }
}
