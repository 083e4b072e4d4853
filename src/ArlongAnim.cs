/*
 * Runs the shark boss's attack timing and health: every tiempoLimite seconds it picks one of four
 * moves, stores it in move and sets the Animator's "Move". ArlongMove reads move each frame to
 * patrol or charge. Moves 3 and 4 also spawn projectiles at once through ArlongMove. Contact
 * damage depends on the active move, player attacks cost a flat ATK, and zero LP raises "Defeat".
 */
using UnityEngine;
using UnityEngine.UI;

public class ArlongAnim : MonoBehaviour
{
    public static ArlongAnim instance;
    public Animator anim;

    public Image barraLP;
    public float tiempo;
    public float tiempoLimite;
    public float LP;
    public float maxLP;
    public bool ground;
    public bool falling;
    public int move;

    public Transform enemy;

    public void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Writes 100 into the shared BossAnimator instance's ATK when this boss starts.
        BossAnimator.instance.ATK = 100;
    }
    void Update()
    {
        Cronometro();
        if (move == 0 && ground == true)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("grounded", true);
        }

        else if (move == 0 && ground == false)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("grounded", false);
        }

        // LP 450 of maxLP 900 fills the bar halfway.
        barraLP.fillAmount = LP / maxLP;
        if (LP <= 0)
        {
            anim.SetBool("Defeat", true);
        }
    }
    public void Defeat()
    {
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 250;
        PlayerStats.Instance.money = PlayerStats.Instance.money + 3500;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 5000000;

        Destroy(this.gameObject);
    }
    /// <summary>
    /// Resets the animator immediately as well as move, unlike the hit handler, which leaves the
    /// animator to Update.
    /// </summary>
    public void AnimatorToZero()
    {
        anim.SetInteger("Move", 0);
        move = 0;
        if (ground == true)
        {
            anim.SetBool("grounded", true);
        }
        else
        {
            anim.SetBool("grounded", false);
        }
    }
    public void Cronometro()
    {
        tiempo = tiempo + Time.deltaTime;

        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
            RandomAttack(4);
        }
    }
    public void RandomAttack(int maxInt)
    {
        int number = Random.Range(1, maxInt + 1);

        if(number == 1)
        {
            move = 1;
            anim.SetInteger("Move", 1);
        }
        if (number == 2)
        {
            move = 2;
            anim.SetInteger("Move", 2);
        }
        if (number == 3)
        {
            move = 3;
            ArlongMove.instance.AcuaShoot();
            anim.SetInteger("Move", 3);
        }
        if(number == 4)
        {
            move = 4;
            ArlongMove.instance.WaveATK();
            anim.SetInteger("Move", 4);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Ground")
        {
            ground = true;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Ground")
        {
            ground = true;
        }
        if (collision.tag == "Player")
        {
            // Each attack hits once: 7, 10 or 20 LP for moves 1, 2 and 4, then move drops to 0 and
            // the next Update sets "Move" to 0. Move 3 does no contact damage.
            if (move == 1)
            {
                PlayerStats.Instance.LP -= 7;
                move = 0;
            }
            if (move == 2)
            {
                PlayerStats.Instance.LP -= 10;
                move = 0;
            }
            if(move == 4)
            {
                PlayerStats.Instance.LP -= 20;
                move = 0;
            }
 
        }
        if(collision.tag == "PlayerAtk")
            {
                // Subtracts the full player ATK with no defence reduction.
                LP -= PlayerStats.Instance.ATK;
            }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ground")
        {
            ground = false;
        }
    }
}
