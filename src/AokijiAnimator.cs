/*
 * Runs the ice boss's combat state: every tiempoLimite seconds it picks one of six attack moves,
 * stores it in moves and sends it to the Animator's "Move" integer, whether or not the boss is
 * grounded. Trigger callbacks handle player contact, player attacks and ground. Without haki or
 * logia, the player's attacks only make the boss intangible and freeze AokijiMoves. At zero LP it
 * pays the player's rewards and destroys itself directly from Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class AokijiAnimator : MonoBehaviour
{
    public static AokijiAnimator Instance;
    public Animator anim;
    public int moves;
    public int contactMove;
    public float tiempo;
    public float tiempoLimite;
    public bool grounded;

    public Transform Enemy;

    [Header("Stats")]
    public float LP;
    public float maxLP;
    public float damage;
    public float ATK;
    public float DEF;
    public float playerDamage;
    public Image img;
    public void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Health bar fill, e.g. LP 600 of maxLP 1200 gives 0.5.
        img.fillAmount = LP / maxLP;
        Cronometro();

        // Idle refresh only; an attack's "Move" value stays until moves returns to 0.
        if (moves == 0 && grounded == true)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", true);
        }
        else if (moves == 0 && grounded == false)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", false);
        }
        if (LP <= 0)
        {
            // Destroy takes effect at the end of the frame, so the rewards are added in the frame
            // LP first reaches zero and Update does not run again afterwards.
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 4500;
            PlayerStats.Instance.money = PlayerStats.Instance.money + 750000;
            PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 1000000000;

            Destroy(this.gameObject);
        }
    }
    public void Cronometro()
    {
        tiempo = tiempo + Time.deltaTime;
        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
            RandomEarthAttack(6);
        }
    }
    public void RandomEarthAttack(int maxInt)
    {
        // The upper bound is exclusive for ints, so 6 yields 1 to 6.
        int number = Random.Range(1, maxInt + 1);
        if (number == 1)
        {
            moves = 1;
            anim.SetInteger("Move", 1);
        }
        if (number == 2)
        {
            moves = 2;
            anim.SetInteger("Move", 2);
        }
        if (number == 3)
        {
            moves = 3;
            anim.SetInteger("Move", 3);
        }
        if (number == 4)
        {
            moves = 4;
            anim.SetInteger("Move", 4);
        }
        if (number == 5)
        {
            moves = 5;
            anim.SetInteger("Move", 5);
        }
        if (number == 6)
        {
            moves = 6;
            anim.SetInteger("Move", 6);
        }
    }
    public void AnimatorToZero()
    {
        moves = 0;
        // Going idle is also what restores chase speed 4 to AokijiMoves.
        AokijiMoves.Instance.speed = 4;
        anim.SetInteger("Move", 0);
        anim.SetBool("Logia", false);
        if (grounded == true)
        {
            anim.SetBool("Grounded", true);
        }
        else
        {
            anim.SetBool("Grounded", false);
        }
    }
    public void PlayerLoseLP()
    {
        // Player DEF minus boss ATK, applied only at -1 or below: DEF 30 against ATK 45 costs 15
        // LP.
        playerDamage = PlayerStats.Instance.DEF - ATK;
        if (playerDamage <= -1)
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            contactMove = 1;
            // 7 is outside the 1 to 6 attack range, giving contact its own state.
            anim.SetInteger("Move", 7);
            PlayerLoseLP();
        }
        if (collision.tag == "PlayerAtk")
        {
            // Without haki and without logia, hits make the boss intangible and freeze it.
            if (PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                AokijiMoves.Instance.speed = 0;
            }
            if (PlayerStats.Instance.haki == true || PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                // DEF 60 against player ATK 100 removes 40 LP; a difference above -1 does nothing.
                damage = DEF - PlayerStats.Instance.ATK;
                if (damage <= -1)
                {
                    LP = LP + damage;
                }
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = true;
            anim.SetBool("Grounded", true);
        }
    }
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "PlayerAtk")
        {
            if (PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                AokijiMoves.Instance.speed = 0;
            } 
        }
        if (collision.tag == "Ground")
        {
            grounded = true;
            anim.SetBool("Grounded", true);
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "PlayerAtk")
        {
            // Only haki is checked here, and the freeze lifts to speed 2 until AnimatorToZero sets
            // 4.
            if (PlayerStats.Instance.haki == false)
            {
                anim.SetBool("Logia", false);
                AokijiMoves.Instance.speed = 2;
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = false;
            anim.SetBool("Grounded", false);
        }
    }
}
