/*
 * Runs a second boss's animation and stats on the same pattern as the general boss. Update
 * refreshes the health bar and rolls one of four moves on a timer. Once LP is at or below zero, it
 * adds fixed rewards to PlayerStats and destroys itself. Touching the player rolls a contact
 * attack. Player attacks hurt only when the player has haki or a logia fruit; otherwise the boss
 * turns intangible and SmokerMovement.Instance.speed is frozen until the attack leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SmokerAnim : MonoBehaviour
{
    public static SmokerAnim Instance;

    public Animator anim;

    public int moves;

    public int contactMove;

    public float tiempo, tiempoLimite;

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
    // Start is called before the first frame update
    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        img.fillAmount = LP / maxLP;
        Cronometro();
        if (moves == 0 & grounded == true)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", true);
        }
        else if (moves == 0 & grounded == false)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", false);
        }

        // Rewards are constants here instead of fields, and they are paid in the same frame the
        // check passes.
        if (LP <= 0)
        {
            PlayerStats.Instance.doriki += 150;
            PlayerStats.Instance.money += 75000;
            PlayerStats.Instance.bounty += 7500;
            Destroy(this.gameObject);
        }
    }

    public void Cronometro()
    {
        tiempo += Time.deltaTime;
        // Unlike the general boss, this rolls regardless of ground contact.
        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
            RandomEarthAttack(4);
        }
    }

    public void RandomContactAtk(int maxInt)
    {
        // Rolls 1 or 2 when maxInt is 2. Both contact attacks deal the same DEF minus ATK damage,
        // and roll 2 also takes 10 stamina.
        int RandomInt = Random.Range(1, maxInt + 1);

        if (RandomInt == 1)
        {
            contactMove = 1;
            anim.SetInteger("Move", 7);
            PlayerLoseLP();
        }

        if (RandomInt == 2)
        {
            contactMove = 2;
            anim.SetInteger("Move", 8);
            PlayerLoseLP();
            PlayerStats.Instance.stamina -= 10;
        }
    }

    public void PlayerLoseLP()
    {
        // DEF 3 against ATK 7 gives -4 and removes 4 LP; any result above -1 leaves LP unchanged.
        playerDamage = PlayerStats.Instance.DEF - ATK;

        if (playerDamage <= -1)
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
        }
    }

    public void RandomEarthAttack(int maxInt)
    {
        int RandomInt = Random.Range(1, maxInt + 1);

        if (RandomInt == 1)
        {
            moves = 1;
            anim.SetInteger("Move", 1);
        }

        if (RandomInt == 2)
        {
            moves = 2;
            anim.SetInteger("Move", 2);
        }

        if (RandomInt == 3)
        {
            moves = 3;
            anim.SetInteger("Move", 3);
        }

        if (RandomInt == 4)
        {
            moves = 4;
            anim.SetInteger("Move", 4);
        }
    }

    public void AnimatorToZero()
    {
        moves = 0;
        anim.SetInteger("Move", 0);
        // Resets movement to a fixed 2 units per second alongside the idle animation.
        SmokerMovement.Instance.speed = 2f;

        if (grounded == true)
        {
            anim.SetBool("Grounded", true);
        }
        else
        {
            anim.SetBool("Grounded", false);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            RandomContactAtk(2);
        }

        if (collision.tag == "PlayerAtk")
        {
            // Intangible only when the player has neither haki nor a logia fruit; either one lands
            // the hit below.
            if (PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                SmokerMovement.Instance.speed = 0;
            }

            if (PlayerStats.Instance.haki == true || PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                // Same -1 threshold as PlayerLoseLP, but with no guard animation when the hit is
                // absorbed.
                damage = DEF - PlayerStats.Instance.ATK;
                if (damage <= -1)
                {
                    LP += damage;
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
            // Unlike the enter handler, only haki is tested here.
            if (PlayerStats.Instance.haki == false)
            {
                anim.SetBool("Logia", true);
                SmokerMovement.Instance.speed = 0;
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
            if (PlayerStats.Instance.haki == false)
            {
                anim.SetBool("Logia", false);
                // Restores speed 2 only when the player has no haki.
                SmokerMovement.Instance.speed = 2f;
            }
        }

        if (collision.tag == "Ground")
        {
            grounded = false;
            anim.SetBool("Grounded", false);

        }
    }
}
