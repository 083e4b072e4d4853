/*
 * A player shot that flies left or right according to PlayerMove.Instance.directions, read once at
 * spawn. When it touches an EnemyATK trigger, it weighs the player's ATK against the enemy's
 * strength and removes whichever side is weaker. On entry it compares against Enemy.instance.ATK,
 * and while overlapping against BossProyectil.Instance.damage. GrabEnemy and DesgrabEnemy attach
 * the first Enemy-tagged object to this shot and detach it again.
 */
using UnityEngine;

public class PlayerProyectile : MonoBehaviour
{
    public float speed;
    SpriteRenderer spriteRenderer;

    public bool changeDirection;
    public int direction;

    GameObject enemy;

    void Start()
    {
        changeDirection = false;
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Read only here, so later arrow presses do not turn a shot already in flight. With
        // directions 0 the shot stays where it spawned.
        direction = PlayerMove.Instance.directions;
    }
    void Update()
    {
        if(direction == 1)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            // Mirrors the sprite for leftward flight; rightward shots keep the sprite as it is.
            spriteRenderer.flipX = true;
        }
        else if(direction == 2)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }


        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            changeDirection = true;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            changeDirection = true;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "EnemyATK")
        {
            // Equal ATK on entry removes neither side here; the overlap handler below deals with a
            // tie.
            if(PlayerStats.Instance.ATK < Enemy.instance.ATK)
            {
                Destroy(gameObject);
            }
            
            if(PlayerStats.Instance.ATK > Enemy.instance.ATK)
            {
                // Only colliders carrying EnemyProyectil are removed; other EnemyATK objects are
                // left in place.
                if (collision.GetComponent<EnemyProyectil>() != null)
                {
                    collision.GetComponent<EnemyProyectil>().DestroyProyectil();
                }
            }
        }
    }

    /// <summary>
    /// While overlapping, ATK is compared with the boss projectile's damage. When they are equal,
    /// both this shot and the enemy projectile it touches are removed.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "EnemyATK")
        {
            // For example, ATK 10 against damage 15 removes only this shot, against 10 removes
            // both, and against 5 removes only the enemy projectile.
            if (PlayerStats.Instance.ATK < BossProyectil.Instance.damage)
            {
                Destroy(gameObject);
            }

            if (PlayerStats.Instance.ATK == BossProyectil.Instance.damage)
            {
                Destroy(gameObject);
                if (collision.GetComponent<EnemyProyectil>() != null)
                {
                    collision.GetComponent<EnemyProyectil>().DestroyProyectil();
                }
            }

            if (PlayerStats.Instance.ATK > BossProyectil.Instance.damage)
            {
                if (collision.GetComponent<EnemyProyectil>() != null)
                {
                    collision.GetComponent<EnemyProyectil>().DestroyProyectil();
                }
            }
        }
    }

    public void GrabEnemy()
    {
        // FindGameObjectWithTag returns a single match, so with several enemies present only one
        // of them is grabbed.
        enemy = GameObject.FindGameObjectWithTag("Enemy");

        enemy.transform.parent = transform;
        enemy.transform.position = new Vector3(0,0,0);
    }
    public void DesgrabEnemy()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");

        enemy.transform.parent = null;
    }

    public void Destroy()
    {
        // Removes this shot's whole GameObject.
        Destroy(this.gameObject);
    }
}
