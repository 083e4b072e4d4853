/*
 * Drives one marine's animation and health: it faces the player, costs the player 4 LP on each
 * contact, and loses the player's ATK on each hit. When LP runs out, it pays rewards and removes
 * itself and its parent mover.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvildaAnimations : MonoBehaviour
{
    public static AvildaAnimations Instance;

    public float LP;
    public float currentLP;

    Animator anim;
    public SpriteRenderer spriteRenderer;

    public float distanceToAttackPlayer;    

    public void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if(transform.position.x <= PlayerMove.Instance.transform.position.x)
        {
            spriteRenderer.flipX = true;
        }
        // When the x values are equal both checks pass, so flipX ends false.
        if(transform.position.x >= PlayerMove.Instance.transform.position.x)
        {
            spriteRenderer.flipX = false;
        }

        if(LP <= 0)
        {
            Defeat();
            // Destroys this marine's own mover, the AvildaUno above it.
            GetComponentInParent<AvildaUno>().Destroy();
        }
    }

    public void IDL()
    {
        anim.SetBool("Run", false);
        anim.SetBool("ATK", false);
    }
    public void Run()
    {
        anim.SetBool("ATK", false);
        anim.SetBool("Run", true);
    }
    public void ATK()
    {
        anim.SetBool("ATK", true);
        PlayerStats.Instance.LP -= 4;
    }
    public void Defeat()
    {
        anim.SetTrigger("Hurt");

        // Destroy takes effect at the end of the frame, so the reward lines below still run.
        Destroy(this.gameObject);
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 50;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 250;
    }
    public void LoseLP()
    {
        LP = LP - PlayerStats.Instance.ATK;
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            ATK();
        }
        if(collision.tag == "PlayerAtk")
        {
            LoseLP();
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Leaving contact clears the attack pose and resumes running.
            Run();
        }
    }
}
