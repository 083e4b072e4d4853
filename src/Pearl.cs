/*
 * An enemy that loses LP to player attacks and, at 0 or less, grants 50 doriki and is destroyed.
 */
using UnityEngine;

public class Pearl : MonoBehaviour
{

    public GameObject attack;
    public Transform itself;
    public float LP;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(LP <= 0)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 50;
            Destroy(gameObject);
        }

    }

    public void Attack()
    {
        GameObject pearlAtk = Instantiate(attack, itself.position, Quaternion.identity);
        // The attack always spawns 1.5 units left of and 3 units above itself, whichever way it
        // faces.
        pearlAtk.transform.position = new Vector3(itself.position.x - 1.5f, itself.position.y + 3, itself.position.z);

    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerAtk")
        {
            LP = LP - PlayerStats.Instance.ATK;
        }
    }


}
