/*
 * Moves a boss toward the player each frame with MoveTowards at speed and mirrors its scale to
 * face them. It reports the facing through Enemy.instance.direction and switches its Rigidbody2D
 * between Kinematic and Dynamic. The other public methods spawn attack prefabs at or around the
 * boss or player, teleport the boss, and grab or release the player by reparenting. speed is
 * shared state: attacks set it to 0, trigger exits and Move restore it, and BossAnimator writes it
 * through the static instance. player is first assigned in Update, so methods that read it without
 * a lookup need at least one Update to have run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BossMove : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and read by BossAnimator; the last BossMove to wake is the one reached
    /// here.
    /// </summary>
    public static BossMove instance;
    [Header("Transforms")]
    public Transform itself;
    /// <summary>
    /// player is refreshed each Update, while enemyATK is looked up by tag only inside the methods
    /// that use it.
    /// </summary>
    Transform player, enemyATK;

    public int move;

    [Header("DistanceAtk")]
    public GameObject distanceATK, distanceATK2, distanceATK3, distanceATK4, upATK, downATK;

    [Header("Body")]
    public Rigidbody2D rb2D;

    /// <summary>
    /// Current chase speed in units per second, where 0 holds the boss in place. regularSpeed is
    /// the normal chase value and maxSpeed the value used by the MoveTo methods.
    /// </summary>
    public float speed;

    public float regularSpeed;

    public float maxSpeed;

    public bool canTransform;

    [Header("EnemyCharastestics")]
    public bool logiaUser;

    [Header("EnemyCharastestics")]
    public bool canFly;

    [Header("EnemyCharastestics")]
    public bool touchPlayer;

    /// <summary>
    /// Scale magnitudes for the normal and transformed forms; the sign of x is flipped to face the
    /// player.
    /// </summary>
    public float regularSize, bigSize;

    public CapsuleCollider2D capsuleCollider;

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
        // Looked up every frame; throws if no object with tag Player exists in the scene.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        // Moves at most speed × deltaTime per frame (speed 2 at 60 fps is about 0.033 units) and
        // stops exactly on the player's position without overshooting.
        itself.position = Vector3.MoveTowards(itself.position, player.position, speed * Time.deltaTime);

        RigidBodyMove();
    }

    public void RigidBodyMove()
    {
        // Equal x takes this first branch, so the boss faces direction 1 when level with the
        // player.
        if (player.transform.position.x <= itself.position.x)
        {
            if (canTransform == false)
            {
                itself.transform.localScale = new Vector3(regularSize, regularSize, 1f);

            }
            if (canTransform == true)
            {
                itself.transform.localScale = new Vector3(bigSize, bigSize, 1f);

            }
            // 1 when the player is at or left of the boss, 2 when to the right. Enemy.instance is
            // shared, so the last caller each frame decides the value.
            Enemy.instance.direction = 1;
        }
        else if (player.transform.position.x >= itself.position.x)
        {
            if (canTransform == false)
            {
                itself.transform.localScale = new Vector3(-regularSize, regularSize, 1f);

            }
            if (canTransform == true)
            {
                itself.transform.localScale = new Vector3(-bigSize, bigSize, 1f);

            }
            Enemy.instance.direction = 2;
        }
        if (canFly == false)
        {
            // Kinematic bodies ignore gravity. This lets MoveTowards carry the boss upward while
            // the player is at least one unit higher or either side is airborne.
            if (PlayerMove.Instance.transform.position.y >= itself.transform.position.y + 1 || PlayerAnimator.instance.grounded == false || BossAnimator.instance.grounded == false)
            {
                rb2D.bodyType = RigidbodyType2D.Kinematic;
            }

            // Runs after the Kinematic check and wins when both hold. E.g. a player two units
            // higher but grounded first sets Kinematic, then Dynamic.
            if (PlayerMove.Instance.transform.position.y == itself.transform.position.y || PlayerAnimator.instance.grounded == true || BossAnimator.instance.grounded == true)
            {
                rb2D.bodyType = RigidbodyType2D.Dynamic;
            }
        }
        if (canFly == true)
        {
            // Flying keeps the body Kinematic whatever the player does.
            rb2D.bodyType = RigidbodyType2D.Kinematic;
        }

    }

    /// <summary>
    /// Transformation and BackToNormal only switch which scale RigidBodyMove applies.
    /// </summary>
    public void Transformation()
    {
        canTransform = true;
    }

    public void BackToNormal()
    {
        canTransform = false;
    }

    /// <summary>
    /// Resumes the chase after an attack has zeroed speed.
    /// </summary>
    public void Move()
    {
        speed = regularSpeed;
    }

    /// <summary>
    /// Makes the body Dynamic only until the next RigidBodyMove recomputes the type.
    /// </summary>
    public void Falling()
    {
        rb2D.bodyType = RigidbodyType2D.Dynamic;
    }

    /// <summary>
    /// Unfreezes rotation and makes the capsule a trigger, so it stops colliding physically.
    /// </summary>
    public void Fly()
    {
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

    /// <summary>
    /// Each distance attack spawns its prefab at the boss's position and halts the chase until
    /// something restores speed.
    /// </summary>
    public void DistanceATK()
    {
        Instantiate(distanceATK, this.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void DistanceATK2()
    {
        Instantiate(distanceATK2, this.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void DistanceATK3()
    {
        Instantiate(distanceATK3, this.transform.position, Quaternion.identity);
        speed = 0;
    }
    public void DistanceATK4()
    {
        Instantiate(distanceATK4, this.transform.position, Quaternion.identity);
        speed = 0;
    }

    public void DistanceATK4ToPlayer()
    {
        GameObject ATK = Instantiate(distanceATK4, this.transform.position, Quaternion.identity);
        // Spawned at the boss, then moved half a unit below the player's current position.
        ATK.transform.position = new Vector3(player.transform.position.x, player.transform.position.y -0.5f, player.transform.position.z);
        speed = 0;
    }

    public void UpATK()
    {
        GameObject ATK = Instantiate(upATK, this.transform.position, Quaternion.identity);
        speed = 0;
        // Placed two units above the boss; UpATKTwo uses one unit and DownATK half a unit.
        ATK.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y + 2, itself.transform.position.z);
    }

    public void UpATKTwo()
    {
        GameObject ATK = Instantiate(upATK, this.transform.position, Quaternion.identity);
        speed = 0;
        ATK.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y + 1, itself.transform.position.z);
    }

    public void DownATK()
    {
        GameObject ATK = Instantiate(downATK, this.transform.position, Quaternion.identity);
        speed = 0;
        ATK.transform.position = new Vector3(itself.transform.position.x, itself.transform.position.y +0.5f, itself.transform.position.z);
    }

    public void UpATKPlayer()
    {
        GameObject ATK = Instantiate(upATK, this.transform.position, Quaternion.identity);
        speed = 0;
        // Same prefab as UpATK, but positioned two units above the player.
        ATK.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 2, player.transform.position.z);
    }

    public void ATKinPlayer()
    {
        GameObject ATK = Instantiate(downATK, this.transform.position, Quaternion.identity);
        speed = 0;
        ATK.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
    }

    public void AtkBothSides()
    {
        GameObject ATK = Instantiate(downATK, this.transform.position, Quaternion.identity);
        GameObject ATK2 = Instantiate(downATK, this.transform.position, Quaternion.identity);
        // Two copies one unit to either side of the boss, with z taken from the player. speed is
        // left unchanged here.
        ATK.transform.position = new Vector3(base.transform.position.x + 1, base.transform.position.y, player.transform.position.z);
        ATK2.transform.position = new Vector3(base.transform.position.x - 1, base.transform.position.y, player.transform.position.z);

    }

    public void SpecialATKDistance()
    {
        GameObject ATK = Instantiate(distanceATK3, this.transform.position, Quaternion.identity);

        // Places the attack one unit past the player, on the side away from the boss: a player at
        // x 2 with the boss at x 5 puts it at x 1.
        if (player.transform.position.x <= itself.position.x)
        {
            ATK.transform.position = new Vector3(player.transform.position.x - 1, player.transform.position.y - 0.5f, player.transform.position.z);
        }
        else if (player.transform.position.x >= itself.position.x)
        {
            ATK.transform.position = new Vector3(player.transform.position.x + 1, player.transform.position.y - 0.5f, player.transform.position.z);
        }
        speed = 0f;
    }

    public void TpTOSpecialATK()
    {
        // Uses whichever object FindGameObjectWithTag returns for EnemyATK and throws if none
        // exists.
        enemyATK = GameObject.FindGameObjectWithTag("EnemyATK").transform;
        itself.transform.position = new Vector3(enemyATK.transform.position.x, enemyATK.transform.position.y, enemyATK.transform.position.z);
        speed = 0;
    }

    public void TPNextToPlayer()
    {
        // Teleports to the player's far side: a player at x 0 with the boss at x 5 moves the boss
        // to x -1.8, level with the player.
        if (player.transform.position.x <= itself.position.x)
        {
            itself.transform.position = new Vector3(player.position.x - 1.8f, player.position.y, player.position.z);
        }
        else if (player.transform.position.x >= itself.position.x)
        {
            itself.transform.position = new Vector3(player.position.x + 1.8f, player.position.y, player.position.z);
        }
    }

    public void TPUp()
    {
        // Puts the boss two units directly above the player.
        itself.transform.position = new Vector3(player.position.x, player.position.y + 2, player.position.z);
    }

    public void TakePlayerStamina(float stamin)
    {
        // Stamina is taken only while the trigger handlers report that the boss overlaps the
        // player.
        if (touchPlayer)
        {
            PlayerStats.Instance.stamina -= stamin;
        }
    }

    public void MoveToEnemyATK()
    {
        enemyATK = GameObject.FindGameObjectWithTag("EnemyATK").transform;
        // Jumps straight onto the EnemyATK object. speed is raised to maxSpeed and stays there for
        // later Updates.
        speed = maxSpeed;
        itself.position = new Vector3(enemyATK.transform.position.x, enemyATK.transform.position.y, enemyATK.transform.position.z);
    }

    public void MoveToEnemy()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        speed = maxSpeed;
        // Takes only one frame's step at maxSpeed, but the raised speed persists, so Update keeps
        // chasing at that rate.
        itself.position = Vector3.MoveTowards(itself.position, player.position, speed * Time.deltaTime);
    }

    public void MoveToPlayerUP()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        enemyATK = GameObject.FindGameObjectWithTag("EnemyATK").transform;
        // Moves the EnemyATK object two units above the player, then steps the boss toward the
        // player.
        rb2D.bodyType = RigidbodyType2D.Kinematic;
        speed = maxSpeed;
        enemyATK.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 2, player.transform.position.z);
        itself.position = Vector3.MoveTowards(itself.position, player.position, speed * Time.deltaTime);
    }

    public void GrabPlayer()
    {
        if(touchPlayer == true)
        {
            player = GameObject.FindGameObjectWithTag("PlayerMain").transform;
            enemyATK = GameObject.FindGameObjectWithTag("EnemyATK").transform;

            // Reparenting makes the PlayerMain object follow the EnemyATK object's transform until
            // DesGrabPlayer runs.
            player.transform.parent = enemyATK.transform;
        }
    }

    public void DesGrabPlayer()
    {
        touchPlayer = false;
        player = GameObject.FindGameObjectWithTag("PlayerMain").transform;
        // Detaching keeps the world position. Scale and rotation are reset so nothing inherited
        // from the former parent remains.
        player.transform.parent = null;
        player.transform.localScale = new Vector3(1, 1, 1);
        player.transform.rotation = Quaternion.identity;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Touching the player resumes the chase at regularSpeed and enables grabbing and
            // stamina drain.
            speed = regularSpeed;
            touchPlayer = true;

        }
        if (collision.tag == "PlayerAtk")
        {
            // A logia boss hit by a player without haki teleports beside the player before
            // stopping; every other hit just stops it.
            if (logiaUser == true)
            {
                if (PlayerStats.Instance.haki == false)
                {
                    TPNextToPlayer();
                    speed = 0;
                }
                else if (PlayerStats.Instance.haki == true || PlayerStats.Instance.logiaAkumaNoMi == true)
                {
                    speed = 0;
                }
            }
            else if (logiaUser == false)
            {
                speed = 0;
            }
        }
    }


    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            touchPlayer = false;
        }
        if (collision.tag == "PlayerAtk")
        {
            // Restores regularSpeed when a player attack leaves the trigger.
            speed = regularSpeed;
        }
    }
}
