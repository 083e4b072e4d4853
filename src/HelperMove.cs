/*
 * Moves a helper each frame toward the first Enemy-tagged object at the current speed. It also
 * offers public actions that change that speed, its facing and size, flight, teleports, and the
 * spawning of attack prefabs. speed is the shared control: attacks set it to 0 to hold position,
 * Move restores regularSpeed, MoveToEnemy uses maxSpeed, and the triggers pause it during EnemyATK
 * contact and restore it on exit. canTransform is set by Transformation and cleared by
 * BackToNormal, and it picks bigSize over regularSize in RigidBodyMove.
 */
using TMPro;
using UnityEngine;

public class HelperMove : MonoBehaviour
{
    [Header("Transforms")]
    public Transform itself;
    Transform enemy;
    Transform allyATK;
    public int move;
    [Header("DistanceAtk")]
    public GameObject distanceATK;
    public GameObject distanceATK2;
    public GameObject distanceATK3;
    public GameObject distanceATK4;
    public GameObject upATK;
    public GameObject downATK;
    [Header("Body")]
    public Rigidbody2D rb2D;
    public float speed;
    public float regularSpeed;
    public float maxSpeed;
    public bool canTransform;
    [Header("Charastestics")]
    public bool logiaUser;
    [Header("Charastestics")]
    public bool canFly;
    [Header("Charastestics")]
    public bool touchPlayer;
    public float regularSize;
    public float bigSize;
    public CapsuleCollider2D capsuleCollider;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The enemy is looked up again every frame, and the other methods use this cached
        // transform between updates.
        enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
        itself.position = Vector3.MoveTowards(itself.position, enemy.position, speed * Time.deltaTime);
    }

    /// <summary>
    /// Faces the enemy as BossMove faces the player: positive x scale with the enemy on the left,
    /// negative with it on the right.
    /// </summary>
    public void RigidBodyMove()
    {
        // When the x positions are equal, the first branch applies and the scale stays positive.
        if (enemy.transform.position.x <= itself.position.x)
        {
            if (canTransform == false)
            {
                itself.transform.localScale = new Vector3(regularSize, regularSize, 1);
            }
            if (canTransform == true)
            {
                itself.transform.localScale = new Vector3(bigSize, bigSize, 1);
            }
        }
       else if (enemy.transform.position.x >= itself.position.x)
        {
            if (canTransform == false)
            {
                itself.transform.localScale = new Vector3(-regularSize, regularSize, 1);
            }
            if (canTransform == true)
            {
                itself.transform.localScale = new Vector3(-bigSize, bigSize, 1);
            }
        }
    }

    public void Transformation()
    {
        canTransform = true;
    }

    public void BackToNormal()
    {
        canTransform = false;
    }

    public void Move()
    {
        speed = regularSpeed;
    }
    public void Falling()
    {
        // Dynamic hands movement to physics and gravity; this class has no call that switches the
        // body type back.
        rb2D.bodyType = RigidbodyType2D.Dynamic;
    }
    public void Fly()
    {
        // Flight frees rotation and makes the capsule a trigger so it passes through colliders.
        // StopFlying reverses all three settings.
        canFly = true;
        rb2D.freezeRotation = false;
        capsuleCollider.isTrigger = true;
    }
    public void StopFlying()
    {
        canFly = false;
        rb2D.freezeRotation = true;
        capsuleCollider.isTrigger = false;
    }

    public void DistanceATK()
    {
        // Each distance attack spawns at the helper and stops it. speed stays 0 until Move is
        // called, the helper touches the enemy, or it leaves an EnemyATK trigger.
        Instantiate(distanceATK, transform.position, Quaternion.identity);
        speed = 0f;
    }
    public void DistanceATK2()
    {
        Instantiate(distanceATK2, transform.position, Quaternion.identity);
        speed = 0f;
    }
    public void DistanceATK3()
    {
        Instantiate(distanceATK3, transform.position, Quaternion.identity);
        speed = 0f;
    }
    public void DistanceATK4()
    {
        Instantiate(distanceATK4, transform.position, Quaternion.identity);
        speed = 0f;
    }

    public void DistanceATK4ToPlayer()
    {
        GameObject distance4ToPlayer = Instantiate(distanceATK4, transform.position, Quaternion.identity);
        // The attack spawns at the helper and is then moved to half a unit below the enemy.
        distance4ToPlayer.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.5f, enemy.transform.position.z);
        speed = 0f;
    }

    public void UpATK()
    {
        GameObject upATK1 = Instantiate(upATK, transform.position, Quaternion.identity);
        speed = 0f;
        // The attack is placed 2 units above the helper; UpATKTwo uses 1 unit and DownATK 0.5.
        upATK1.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y + 2, itself.transform.position.z);
    }
    public void UpATKTwo()
    {
        GameObject upATK1 = Instantiate(upATK, transform.position, Quaternion.identity);
        speed = 0f;
        upATK1.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y + 1, itself.transform.position.z);
    }

    public void DownATK()
    {
        GameObject downATK1 = Instantiate(downATK, transform.position, Quaternion.identity);
        speed = 0f;
        downATK1.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y + 0.5f, itself.transform.position.z);
    }

    public void UpATKPlayer()
    {
        GameObject upATK1 = Instantiate(upATK, transform.position, Quaternion.identity);
        speed = 0f;
        // Unlike UpATK, this places the attack 2 units above the enemy rather than above the
        // helper.
        upATK1.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y + 2, enemy.transform.position.z);
    }

    public void ATKinPlayer()
    {
        GameObject downATK1 = Instantiate(downATK, transform.position, Quaternion.identity);
        speed = 0f;
        downATK1.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z);
    }

    public void TPNextToEnemy()
    {
        // Teleports to the side of the enemy away from the helper. With the enemy at x 3 and the
        // helper at x 5, the helper lands at x 1.2.
        if (enemy.transform.position.x <= itself.position.x)
        {
            itself.transform.position = new Vector3(enemy.position.x - 1.8f, enemy.position.y, enemy.position.z);
        }
        else if (enemy.transform.position.x >= itself.position.x)
        {
            itself.transform.position = new Vector3(enemy.position.x + 1.8f, enemy.position.y, enemy.position.z);
        }
    }
    public void TPUp()
    {
        // Places the helper 2 units directly above the enemy.
        itself.transform.position = new Vector3(enemy.position.x, enemy.position.y+2, enemy.position.z);
    }

    public void MoveToEnemy()
    {
        // The enemy is found again, and the helper takes one step at maxSpeed. The higher speed
        // carries into later Updates until something resets it.
        enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
        speed = maxSpeed;
        itself.position = Vector3.MoveTowards(itself.position, enemy.position, speed * Time.deltaTime);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching the enemy drops speed back to regularSpeed and sets touchPlayer until the
        // contact ends.
        if (collision.tag == "Enemy")
        {
            speed = regularSpeed;
            touchPlayer = true;
        }
        if (collision.tag == "EnemyATK" && logiaUser == true)
        {

            // A logia helper dodges a hit without haki by teleporting past the enemy. Every kind
            // of EnemyATK entry stops the helper.
            if (BossProyectil.Instance.hasHaki == false)
            {
                TPNextToEnemy();
                speed = 0;
            }

            if (BossProyectil.Instance.hasHaki == true)
            {
                speed = 0;
            }
        }
        else if (collision.tag == "EnemyATK" && logiaUser == false)
        {
            speed = 0;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            touchPlayer = false;
        }
        if (collision.tag == "EnemyATK")
        {
            // Leaving any EnemyATK restores regularSpeed, even if an attack had set speed to 0.
            speed = regularSpeed;
        }
    }
}
