/*
 * Controls the Kizaru boss's animator and health. Every tiempoLimite seconds it rolls one of six
 * moves into moves and the animator's Move integer; KizaruMove copies moves each frame, and
 * AnimatorToZero returns to idle and restores KizaruMove's chase speed. Player attacks only hurt
 * it when the player has haki or a logia fruit. Otherwise it sets the Logia flag and freezes
 * movement until the attack leaves. Ground triggers keep the grounded flag that both the animator
 * and KizaruMove read, and at 0 LP it grants rewards and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class KizaruAnim : MonoBehaviour
{
    public static KizaruAnim Instance;

    public Animator anim;
    public int moves;
    public int contactMove;
    public float tiempo;
    public float tiempoLimite;
    public bool grounded;

    public Transform Enemy;
    [Header("Stats")]
    public float LP;
    [Header("Stats")]
    public float maxLP;
    [Header("Stats")]
    public float damage;
    [Header("Stats")]
    public float ATK;
    [Header("Stats")]
    public float DEF;
    [Header("Stats")]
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
        // While idle, keeps the animator's Grounded flag in step with the trigger state.
        if(moves == 0 && grounded == true)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", true);
        }
        else if (moves == 0 && grounded == false)
        {
            anim.SetInteger("Move", 0);
            anim.SetBool("Grounded", false);
        }

        // Checked each frame, so the rewards are granted in the frame LP reaches 0, and the object
        // is gone after that frame.
        if (LP <= 0)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 4500;
            PlayerStats.Instance.money = PlayerStats.Instance.money + 750000;
            PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 1000000000;
            Destroy(this.gameObject);

        }

    }

    public void Cronometro()
    {
        tiempo += Time.deltaTime; 
        // Strictly greater, so a roll happens on the first frame past tiempoLimite; the roll
        // ignores any move already in progress.
        if(tiempo > tiempoLimite)
        {
            tiempo = 0;
            RandomEarthAttack(6);
        }
    }

    public void RandomEarthAttack(int maxInt)
    {
        // The integer range excludes the upper bound, so maxInt 6 gives 1..6.
        int random = Random.Range(1, maxInt + 1);
        //Attack1
        if(random == 1)
        {
            moves = 1;
            anim.SetInteger("Move", 1);

        }
        //Attack2
        if(random == 2)
        {
            moves = 2;
            anim.SetInteger("Move", 2);
        }
        //Attack3
        if(random == 3)
        {
            moves = 3;
            anim.SetInteger("Move", 3);
        }

        if(random == 4)
        {
            moves = 4;
            anim.SetInteger("Move", 4);
        }
        if(random == 5)
        {
            moves = 5;
            anim.SetInteger("Move", 5);
        }
        if(random == 6)
        {
            moves = 6;
            anim.SetInteger("Move", 6);
        }
    }

    public void AnimatorToZero()
    {
        //comparar si esta en el piso o en el aire
        moves = 0;
        // Restores the 4.5 chase speed that the attack methods and the Logia freeze set to 0.
        KizaruMove.Instance.speed = 4.5f;
        anim.SetInteger("Move", 0);
        anim.SetBool("Logia", false);
        if (grounded == true)
        {
            anim.SetBool("Grounded", true);
        }
        else if(grounded == false)
        {
            anim.SetBool("Grounded", false);
        }
    }

    public void PlayerLoseLP()
    {

        // The player loses Kizaru's ATK minus their DEF only when the gap is at least 1: DEF 10
        // against ATK 14 gives -4, so player LP falls by 4.
        playerDamage = PlayerStats.Instance.DEF - ATK;
        if (playerDamage <= - 1)
        {
            PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            contactMove = 1;
            // Body contact plays Move 7 in the animator while moves keeps the rolled value.
            anim.SetInteger("Move", 7);
            PlayerLoseLP();
        }
        if (collision.tag == "PlayerAtk")
        {
            // Intangible only when the player has neither haki nor a logia fruit; either one lands
            // the hit below.
            if(PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                KizaruMove.Instance.speed = 0f;
            }
            if(PlayerStats.Instance.haki == true || PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                // Same rule as against the player: DEF 20 against ATK 25 takes 5 LP, and a gap
                // under 1 does nothing.
                damage = DEF - PlayerStats.Instance.ATK;
                if(damage <= -1)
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
        // Reapplies the freeze for as long as the attack overlaps, so a speed restored elsewhere
        // is cut again.
        if(collision.tag == "PlayerAtk")
        {
            if (PlayerStats.Instance.haki == false && PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                anim.SetBool("Logia", true);
                KizaruMove.Instance.speed = 0f;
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
        if(collision.tag == "PlayerAtk")
        {
            // Only haki is checked here: without it, Logia clears and speed becomes 2, below the
            // 4.5 used by AnimatorToZero and KizaruMove.
            if (PlayerStats.Instance.haki == false)
            {
                anim.SetBool("Logia", false);
                KizaruMove.Instance.speed = 2f;
            }  
        }
        if(collision.tag == "Ground")
        {
            // Leaving any Ground trigger clears grounded, even while another ground collider still
            // overlaps; the stay callback sets it again.
            grounded = false;
            anim.SetBool("Grounded", false);
        }
        
    }


}
