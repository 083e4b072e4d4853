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
        // Every hit calls all three singletons, so Enemy, MinionEnemy and MinionRange instances
        // must all exist or this throws. They are damaged regardless of which enemy was touched.
        if(collision.gameObject.tag == "Enemy")
        {
            Enemy.instance.LoseLP();
            MinionEnemy.Instance.getHurt();
            MinionRange.Instance.getHurt();
        }
    }
    /// <summary>
    /// Runs every physics step while overlapping, so damage repeats as long as contact lasts.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        //when player toush enemy attack, lost LP
        if (collision.gameObject.tag == "Enemy")
        {
            Enemy.instance.LoseLP();
            MinionEnemy.Instance.getHurt();
            MinionRange.Instance.getHurt();
        }
    }
}
