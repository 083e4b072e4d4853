/*
 * Drives one boss's Animator and combat stats. Each frame, Update refreshes the health bar and
 * advances a timer that rolls a random ground move. It also flags defeat once LP reaches zero.
 * Trigger callbacks work out contact damage to the player and damage to the boss, reading the
 * player's ATK, DEF, haki and logia flags from PlayerStats. BossMove reads this class's static
 * instance, and this class writes BossMove.instance.speed to freeze and resume movement. moves
 * keeps the last roll until AnimatorToZero clears it, and only while it is 0 does Update keep
 * pushing Move 0 and the Grounded flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BossAnimator : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if a scene holds more than one BossAnimator, the last one to wake is the
    /// one reached through this field.
    /// </summary>
    public static BossAnimator instance;

    public Animator anim;

    /// <summary>
    /// Last rolled move number. 0 means idle, and only then does Update rewrite the Move and
    /// Grounded parameters every frame.
    /// </summary>
    public int moves;

    public int contactMove;

    /// <summary>
    /// tiempo accumulates frame time; once it passes tiempoLimite, Cronometro rolls a new move.
    /// </summary>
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
    public int money;
    public int doriki;
    public int bounty;

    /// <summary>
    /// canTransform widens the roll range from 1–5 to 1–10, which makes the transformation results
    /// reachable.
    /// </summary>
    public bool logiaUser, hasHaki, canTransform;

    /// <summary>
    /// Set by Update once LP is at or below zero; Defeat pays out only after this is true.
    /// </summary>
    public bool defeated;

    public int transformations;

    public Image img;
    // Start is called before the first frame update
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        defeated = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Health bar fill as a fraction, e.g. LP 30 of maxLP 120 gives 0.25.
        img.fillAmount = LP/ maxLP;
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

        // Checked every frame, so Defeat is set again each frame while LP stays at or below zero;
        // nothing here clears defeated.
        if (LP <= 0)
        {
            defeated = true;
            anim.SetBool("Defeat", true);
        }
    }

    public void Defeat()
    {
        // Adds this boss's reward fields to the player's totals, then destroys the boss object.
        if (defeated == true)
        {
            PlayerStats.Instance.doriki += doriki;
            PlayerStats.Instance.money += money;
            PlayerStats.Instance.bounty += bounty;
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Adds without clamping to maxLP, so LP can end above maxLP.
    /// </summary>
    public void GainLP(int hp)
    {
        LP += hp;
    }

    public void Cronometro()
    {
        tiempo += Time.deltaTime;
        // The timer resets to 0 instead of subtracting the limit, so any overshoot is lost. It
        // also resets while airborne, which skips that roll entirely.
        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
            if (grounded == true)
            {
                if (canTransform == false)
                {
                    RandomEarthAttack(5);
                }
                // With ten possible rolls, a 6 matches no branch and leaves the current move
                // unchanged.
                if (canTransform == true)
                {
                    RandomEarthAttack(10);
                }
            }
        }
    }

    public void RandomEarthAttack(int maxInt)
    {
        // The integer Random.Range excludes its upper bound, so maxInt + 1 gives 1..maxInt
        // inclusive; e.g. 5 yields 1 to 5.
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

        if (RandomInt == 5)
        {
            moves = 5;
            anim.SetInteger("Move", 5);
        }

        // Rolls 7 to 10 record moves but never touch Move. They set the Transformation parameter
        // only when canTransform is true.
        if (RandomInt == 7)
        {
            moves = 7;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 1);
            }
        }

        if (RandomInt == 8)
        {
            moves = 8;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 2);
            }
        }

        if (RandomInt == 9)
        {
            moves = 9;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 3);
            }
        }

        if (RandomInt == 10)
        {
            moves = 10;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 0);
            }
        }
    }

    /// <summary>
    /// Returns to idle: clears the move and the Logia, guard and damaged flags, then re-syncs
    /// Grounded with the current ground contact.
    /// </summary>
    public void AnimatorToZero()
    {
        moves = 0;
        anim.SetInteger("Move", 0);
        anim.SetBool("Logia", false);
        anim.SetBool("guard", false);
        anim.SetBool("damaged", false);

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
        if (PlayerStats.Instance.logiaAkumaNoMi == false)
        {
            // Damage is the player's DEF minus this boss's ATK, applied only at -1 or lower. E.g.
            // DEF 4 against ATK 10 gives -6 and LP drops by 6, while DEF 10 against ATK 4 gives 6
            // and nothing happens.
            playerDamage = PlayerStats.Instance.DEF - ATK;

            if (playerDamage <= -1)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
            }
        }
        else if (PlayerStats.Instance.logiaAkumaNoMi == true)
        {
            // A logia player hit by a boss without haki takes nothing: playerDamage is set to 0,
            // which never passes the -1 test.
            if (hasHaki == false)
            {
                playerDamage = 0;

                if (playerDamage <= -1)
                {
                    PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
                }
            }
            
            if (hasHaki == true)
            {
                playerDamage = PlayerStats.Instance.DEF - ATK;

                if (playerDamage <= -1)
                {
                    PlayerStats.Instance.LP = PlayerStats.Instance.LP + playerDamage;
                }
            }
        }
    }

    public void ReceiveDamage()
    {
        // Same formula in reverse. A result of -1 or less lowers LP and plays damaged, 0 or more
        // plays guard, and a value in between, such as -0.5, does neither.
        damage = DEF - PlayerStats.Instance.ATK;
        if (damage <= -1)
        {
            anim.SetBool("damaged", true);
            LP += damage;
        }

        if (damage >= 0)
        {
            anim.SetBool("guard", true);
        }
    }

    /// <summary>
    /// Does not touch moves, so if moves is 0 the next Update sets Move back to 0.
    /// </summary>
    public void AnimatorToSix()
    {
        anim.SetInteger("Move", 6);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // AnimatorToZero runs at the end of this same call, so Move ends this handler at 0
            // again.
            anim.SetInteger("Move", 6);
            PlayerLoseLP();
            AnimatorToZero();
        }

        if (collision.tag == "PlayerAtk")
        {
            // Against a logia boss only a player with haki deals damage. Otherwise the hit passes
            // through, and movement stops until the exit handler restores it.
            if (logiaUser == true)
            {
                if (PlayerStats.Instance.haki == false)
                {
                    anim.SetBool("Logia", true);
                    // Freezes this boss's movement through the BossMove singleton while hits pass
                    // through.
                    BossMove.instance.speed = 0;
                }
                else if (PlayerStats.Instance.haki == true)
                {
                    ReceiveDamage();
                }
            }
            else if (logiaUser == false)
            {
                ReceiveDamage();
            }
        }

        if (collision.tag == "Ground")
        {
            // Ground contact is tracked by the enter, stay and exit handlers, and the grounded
            // flag gates the move rolls in Cronometro.
            grounded = true;
            anim.SetBool("Grounded", true);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "PlayerAtk")
        {
            if (logiaUser == true)
            {
                // Same rule as the enter and exit handlers: only a hit without haki passes through.
                if (PlayerStats.Instance.haki == false)
                {
                    anim.SetBool("Logia", true);
                    BossMove.instance.speed = 0;
                }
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
            if (logiaUser == true)
            {
                if (PlayerStats.Instance.haki == false)
                {
                    anim.SetBool("Logia", false);
                    anim.SetBool("guard", false);
                    // Restores a fixed speed of 2, not BossMove's regularSpeed.
                    BossMove.instance.speed = 2;
                }
            }
        }

        if (collision.tag == "Ground")
        {
            grounded = false;
            anim.SetBool("Grounded", false);
        }
    }
}
