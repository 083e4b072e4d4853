/*
 * Runs the magma boss's combat state: every tiempoLimite seconds, while grounded, it picks one of
 * five attack moves and sends it to the Animator through the "Move" integer. AkainuMoves reads the
 * same moves field to decide its chase speed. Trigger callbacks handle player contact, player
 * attacks and ground, and the player's haki and logia flags decide whether a hit does damage or
 * only makes the boss intangible. At zero LP it raises "Defeat", and Defeat pays the player's
 * rewards and destroys the boss.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkainuAnimator : MonoBehaviour
{
    public static AkainuAnimator Instance;
    public Animator anim;
    /// <summary>
    /// Current attack, 0 for idle or 1 to 5; AkainuMoves copies it every frame and restores chase
    /// speed 3 whenever it is 0.
    /// </summary>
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
        img.fillAmount = LP / maxLP;
        Cronometro();

        // Only the idle case is refreshed here; during an attack the "Move" value set by
        // RandomEarthAttack stays until moves returns to 0.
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
            anim.SetBool("Defeat", true);
        }
    }
    public void Defeat()
    {
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 4500;
        PlayerStats.Instance.money = PlayerStats.Instance.money + 750000;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 1000000000;

        Destroy(this.gameObject);
    }
    public void Cronometro()
    {
        tiempo = tiempo + Time.deltaTime;
        // The timer resets whether or not an attack fires, so a boss that is airborne when it
        // expires waits a full tiempoLimite again.
        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
           
            if (grounded == true)
            {
                RandomEarthAttack(5);
            }
        }
    }
    public void RandomEarthAttack(int maxInt)
    {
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
    }
    public void AnimatorToZero()
    {
        moves = 0;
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
        // Damage is player DEF minus boss ATK and is applied only at -1 or below; e.g. DEF 40
        // against ATK 65 gives -25 and the player loses 25 LP, while DEF 70 changes nothing.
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
            // 6 lies outside the 1 to 5 attack range, so contact plays its own state.
            anim.SetInteger("Move", 6);
            PlayerLoseLP();
        }
        if (collision.tag == "PlayerAtk")
        {
            // Without haki and without the logia flag, the hit turns intangible and stops the boss.
            if (PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                AkainuMoves.Instance.speed = 0;
            }
            // Damage lands if either flag is true.
            if (PlayerStats.Instance.haki == true || PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                // The same rule in reverse: DEF 50 against ATK 80 removes 30 LP, while ATK 50.5
                // gives -0.5 and does nothing.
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
                AkainuMoves.Instance.speed = 0;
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
            // Only haki is checked on exit; leaving releases the freeze at speed 2, which
            // AkainuMoves replaces with 3 on the next frame the boss is idle.
            if (PlayerStats.Instance.haki == false)
            {
                anim.SetBool("Logia", false);
                AkainuMoves.Instance.speed = 2;
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = false;
            anim.SetBool("Grounded", false);
        }
    }
}
