/*
 * A melee enemy whose animator ATK flag stays on while the player overlaps its trigger. Player
 * attacks drain its LP, and at 0 it sets the Defeat flag.
 */
using UnityEngine;

public class Richy : MonoBehaviour
{
    public Animator animator;
    public float LP;

    public GameObject distanceShot;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(LP <= 0)
        {
            // Runs every frame while LP is 0 or less but only sets a flag; removal waits for
            // DestroyGMObj, which this script does not call.
            Defeated();
        }
    }

    public void Defeated()
    {
        animator.SetBool("Defeat", true);
    }

    public void DestroyGMObj()
    {
        Destroy(this.gameObject);
    }

    //Distance ATK By Richy
    public void DistanceATK()
    {
        Instantiate(distanceShot, transform.position, Quaternion.identity);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            animator.SetBool("ATK", true);
        }
        if(collision.tag == "PlayerAtk")
        {
            LP = LP - PlayerStats.Instance.ATK;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            animator.SetBool("ATK", false);
        }
    }


}
