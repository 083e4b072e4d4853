/*
 * Runs the Mihawk boss's combat: the health bar, the grounded state, attack choice and damage on
 * trigger contact. Each frame it pushes its grounded flag into MihawkMoves and reads back
 * farDistance, which MihawkMoves computes from the player's position. Touching the player sets
 * moves to 1. From then on every Update rolls a new ground or air attack until AnimatorToZero
 * resets moves to 0. Ranged attacks run on a separate timer and spawn the slash or thornadus
 * prefab at the boss's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class MihawkAnimator : MonoBehaviour
{
    public static MihawkAnimator Instance;
    public Animator animator;
    public int moves;
    public float tiempo;
    public float tiempoMax;
    public bool grounded;
    public GameObject slash;
    public GameObject thornadus;
    [Header("Stats")]
    public float LP;
    [Header("Stats")]
    public float damage;
    [Header("Stats")]
    public float ATK;
    [Header("Stats")]
    public float DEF;
    public Image img;
    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        // The bar is full at 1500 LP; 750 LP shows half.
        img.fillAmount = LP / 1500;

        MihawkMoves.Instance.grounded = grounded;
        if (grounded == true)
        {
            animator.SetBool("grounded", true);
        }
        else
        {
            animator.SetBool("grounded", false);
        }
        // Rewards are added before Destroy, which takes effect at the end of the frame, so Attacks
        // below still runs this frame.
        if (LP <= 0)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 4500;
            PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 250000000;
            PlayerStats.Instance.money = PlayerStats.Instance.money + 10000000;

            Destroy(this.gameObject);
        }
        Attacks();
    }
    
    public void Attacks()
    {
        // Both checks read MihawkMoves.grounded, which was set from this grounded earlier in
        // Update, so exactly one of them fires while moves is 1.
        if (moves == 1 && MihawkMoves.Instance.grounded == true)
        {
            RandomEarthAttack(3);
        }
        if (moves == 1 && MihawkMoves.Instance.grounded == false)
        {
            RandomAirAttack(3);
        }
        // Ranged attacks fire on the timer only while the player is more than 5 units away.
        if (MihawkMoves.Instance.farDistance == true)
        {
            CountDown();
        }
    }
    public void AnimatorToZero()
    {
        animator.SetInteger("Attack", 0);
        moves = 0;
        grounded = true;
    }
    public void RandomEarthAttack(int maxInt)
    {
        // The roll is 1 to maxInt inclusive; with 3 the Attack parameter becomes 1, 2 or 3 here
        // and 4, 5 or 6 in RandomAirAttack.
        int myRandomItem = Random.Range(1, maxInt + 1);

        if (myRandomItem == 1)
        {
            animator.SetInteger("Attack", 1);
        }
        if (myRandomItem == 2)
        {
            animator.SetInteger("Attack", 2);
        }
        if (myRandomItem == 3)
        {
            animator.SetInteger("Attack", 3);
        }



    }
    public void RandomAirAttack(int maxInt)
    {
        int myRandomItem = Random.Range(1, maxInt + 1);

        if (myRandomItem == 1)
        {
            animator.SetInteger("Attack", 4);
        }
        if (myRandomItem == 2)
        {
            animator.SetInteger("Attack", 5);
        }
        if (myRandomItem == 3)
        {
            animator.SetInteger("Attack", 6);
        }


    }
    public void CountDown()
    {
        // tiempo only grows while farDistance is true, so it pauses rather than resets when the
        // player comes close; with tiempoMax 3, two seconds far, a close spell, then one more
        // second far fires the attack.
        tiempo += Time.deltaTime;

        if (tiempo >= tiempoMax)
        {
            // Resetting to 0 rather than subtracting tiempoMax drops any overshoot from the last
            // frame.
            tiempo = 0;
            DistanceAttack(2);
        }
    }
    public void DistanceAttack(int maxInt)
    {
        int myRandomItem = Random.Range(1, maxInt + 1);

        if (myRandomItem == 1)
        {
            animator.SetInteger("Attack", 7);
            Instantiate(slash, transform.position, Quaternion.identity);
        }
        if (myRandomItem == 2)
        {
            animator.SetInteger("Attack", 8);
            Instantiate(thornadus, transform.position, Quaternion.identity);
        }
    }

    public void LoseLP()
    {
        
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Player contact both starts the melee loop in Attacks and forces the grounded state.
            moves = 1;
            grounded = true;
            // Damage is DEF minus the attacker's ATK, and only a negative result is applied; with
            // player DEF 5 and ATK 12 the player loses 7 LP, while DEF at or above ATK costs
            // nothing.
            PlayerStats.Instance.damage = PlayerStats.Instance.DEF - ATK;
            if (PlayerStats.Instance.damage < 0)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP + PlayerStats.Instance.damage;
            }
        }
        if(collision.tag == "PlayerAtk")
        {

            // The same rule applies in reverse: with DEF 10 and player ATK 25 this LP drops by 15.
            damage = DEF - PlayerStats.Instance.ATK;

            if(damage  < 0)
            {
                LP = LP + damage;
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = true;
           
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving a Ground trigger makes the boss airborne, which MihawkMoves turns into a
        // kinematic body and Attacks into air attacks.
        if (collision.tag == "Ground")
        {
            grounded = false;
        }
    }
}
