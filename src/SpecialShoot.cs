/*
 * Moves a projectile diagonally down toward the side the player faces and flips its sprite to
 * match, until either arrow key is pressed, after which it no longer moves. An Enemy hit hurts the
 * enemy, and each Ground hit spawns a grass wall at the projectile's position.
 */
using UnityEngine;

public class SpecialShoot : MonoBehaviour
{
    public GameObject grassWall;
    public SpriteRenderer spr;

    public float speed;
    public bool changeDirection;

    // Start is called before the first frame update
    void Start()
    {
        changeDirection = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The facing is read every frame, so turning the player turns the projectile; values other
        // than 1 or 2 leave it still.
        if(PlayerMove.Instance.directions == 1 && changeDirection == false)
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            transform.Translate(-Vector2.up * speed * Time.deltaTime);
            spr.flipX = true;
        }
        else if (PlayerMove.Instance.directions == 2 && changeDirection == false)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            transform.Translate(-Vector2.up * speed * Time.deltaTime);
            spr.flipX = false;
        }

        // changeDirection is never set back to false, so either arrow key stops the projectile for
        // good.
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
        if (collision.gameObject.tag == "Enemy")
        {
            // Damages the enemy that was hit, as the attack box does.
            AttackPlayer.HurtEnemy(collision);
        }
        if (collision.gameObject.tag == "Ground")
        {
            // The projectile is not destroyed here.
            Instantiate(grassWall, transform.position, Quaternion.identity);
        }

    }
}
