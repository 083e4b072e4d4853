/*
 * Drives an enemy that shoots toward the player and summons one of three allies at random. It pays
 * a one-time reward when struck by a PlayerAtk collider.
 */
using UnityEngine;

public class Tenryuubito : MonoBehaviour
{
    public GameObject Akainu;
    public GameObject Kizaru;
    public GameObject Aokiji;
    public Transform tenryuubito;
    /// <summary>
    /// Looked up by tag every frame in Update, so Shoot aims at the current player. The .transform
    /// access needs a Player-tagged object to exist each frame.
    /// </summary>
    private Transform player;
    public GameObject bullet;
    public Animator anim;
    public bool defeated;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
    public void Shoot()
    {
        // A player to the right gives direction 2, and a player to the left gives 1; an equal x
        // spawns nothing. The direction is written to the Enemy singleton, not to this object,
        // before the bullet is made.
        if (tenryuubito.transform.position.x < player.transform.position.x)
        {
            Enemy.instance.direction = 2;
            Instantiate(bullet, transform.position, Quaternion.identity);
        }
        if (tenryuubito.transform.position.x > player.transform.position.x)
        {
            Enemy.instance.direction = 1;
            Instantiate(bullet, transform.position, Quaternion.identity);
        }
    }
    public void RandomSummon(int maxInt)
    {
        // Random.Range with int bounds excludes the max, so this yields 1 to maxInt. With maxInt 3
        // each ally has a 1 in 3 chance, while maxInt 5 leaves 2 in 5 rolls summoning nothing.
        int randomNuemero = Random.Range(1, maxInt + 1);
        if (randomNuemero == 1)
        {
            // After Instantiate, the spawn is moved 3 units above this object.
            Instantiate(Akainu, transform.position, Quaternion.identity).transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        }
        if (randomNuemero == 2)
        {
            Instantiate(Kizaru, transform.position, Quaternion.identity).transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        }
        if (randomNuemero == 3)
        {
            Instantiate(Aokiji, transform.position, Quaternion.identity).transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        }
    }
    /// <summary>
    /// Each player attack hit calls this; the 500000 money and bounty reward is added on the first
    /// only, once per fight.
    /// </summary>
    public void Defeated()
    {
        anim.SetInteger("Move", 1);
        if (defeated)
        {
            return;
        }
        defeated = true;
        PlayerStats.Instance.money += 500000;
        PlayerStats.Instance.bounty += 500000;
        // Also sets the faction to 0, the value FaccionManager's Pirate writes.
        PlayerStats.Instance.faccion = 0; 
    }
    /// <summary>
    /// Public method with no arguments that removes this whole object.
    /// </summary>
    public void Destroy(){
        Destroy(gameObject);
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerAtk")
        {
            Defeated();
        }
    }
}
