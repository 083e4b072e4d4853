/*
 * Drives a helper's Animator and health. Update fills the health bar with LP over maxLP, runs a
 * timer that picks a random move while grounded, and marks defeat when LP reaches 0. The trigger
 * callbacks track ground contact and hits from EnemyATK objects, whose damage comes from the
 * BossProyectil singleton. The public methods AnimatorToZero, AnimatorToSix and Defeat reset the
 * animation, set move 6, or destroy the object once it is defeated.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class HelperAnimator : MonoBehaviour
{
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
    public float enemyDamage;
    public bool logiaUser;
    public bool hasHaki;
    public bool canTransform;
    public bool defeated;
    public int transformations;
    public Image img;
    // Start is called before the first frame update
    void Start()
    {
        defeated = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With LP 30 and maxLP 120, the bar shows 0.25.
        img.fillAmount = LP / maxLP;
        Cronometro();
        // Move is forced to 0 here only when the helper is idle. During a move the Animator is
        // left alone until AnimatorToZero clears it.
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
        // Only the defeated flag and the animation are set here; the object is removed later, when
        // Defeat is called.
        if (LP <= 0)
        {
            defeated = true;
            anim.SetBool("Defeat", true);
        }
    }

    public void Defeat()
    {
        if (defeated)
        {
            Destroy(gameObject);
        }
    }

    public void GainLP(int hp)
    {
        LP = LP + hp;
    }

    public void Cronometro()
    {
        tiempo = tiempo + Time.deltaTime;
        // tiempo resets even while the helper is airborne, so that interval passes with no move.
        // Once canTransform is set, the roll range widens from 1–5 to 1–10.
        if (tiempo > tiempoLimite)
        {
            tiempo = 0;
            if (grounded == true)
            {
                if (canTransform == false)
                {
                    RandomEarthAttack(5);
                }
                if (canTransform == true)
                {
                    RandomEarthAttack(10);
                }
            }
        }
    }

    public void RandomEarthAttack(int maxInt)
    {
        // Random.Range with int bounds excludes the upper bound, hence the +1, so maxInt 5 gives 1
        // to 5. The value 6 matches no branch, so with maxInt 10 one roll in ten changes nothing.
        int number = UnityEngine.Random.Range(1, maxInt+1);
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
        // Rolls of 7 to 10 set moves but not Move. They pick a Transformation value instead, and
        // 10 returns it to 0.
        if (number == 7)
        {
            moves = 7;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 1);
            }
        }
        if (number == 8)
        {
            moves = 8;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 2);
            }
        }
        if (number == 9)
        {
            moves = 9;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 3);
            }
        }
        if (number == 10)
        {
            moves = 10;
            if (canTransform == true)
            {
                anim.SetInteger("Transformation", 0);
            }
        }
    }

    /// <summary>
    /// Besides the move, this clears the Logia, guard and damaged flags that hits set, and re-syncs
    /// Grounded with the grounded field.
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
        else if (grounded == false)
        {
            anim.SetBool("Grounded", false);
        }
    }

    public void ReceiveDamage()
    {
        // A negative result means the hit got through: DEF 10 against a projectile of 25 gives
        // -15, and LP drops by 15. A result between -1 and 0, such as -0.5, matches neither
        // branch.
        damage = DEF - BossProyectil.Instance.damage;
        if (damage <= -1)
        {
            anim.SetBool("damaged", true);
            LP = LP + damage;
        }
        if (damage >= 0)
        {
            anim.SetBool("guard", true);
        }
    }

    public void AnimatorToSix()
    {
        anim.SetInteger("Move", 6);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            // Move 6 is set and then reset to 0 by AnimatorToZero within the same call.
            anim.SetInteger("Move", 6);
            AnimatorToZero();
        }
        // A logia helper shows the Logia state when hit without haki and takes no damage. A haki
        // hit, or any hit on a non-logia helper, goes through ReceiveDamage.
        if (collision.tag == "EnemyATK" && logiaUser == true)
        {
            if (BossProyectil.Instance.hasHaki == false)
            {
                anim.SetBool("Logia", true);
            }
            if (BossProyectil.Instance.hasHaki == true)
            {
                ReceiveDamage();
            }
        }
        else if (collision.tag == "EnemyATK" && logiaUser == false)
        {
            ReceiveDamage();
        }
        if (collision.tag == "Ground")
        {
            grounded = true;
            anim.SetBool("Grounded", true);
        }
    }
    /// <summary>
    /// Stay only re-asserts the Logia and Grounded flags and never applies damage, so each EnemyATK
    /// contact hurts once, on entry.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "EnemyATK" && logiaUser == true)
        {
            if (BossProyectil.Instance.hasHaki == false)
            {
                anim.SetBool("Logia", true);
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = true;
            anim.SetBool("Grounded", true);
        }
    }
    /// <summary>
    /// Leaving Ground clears grounded, which stops Cronometro from starting random moves.
    /// </summary>
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "EnemyATK" && logiaUser == true)
        {
            if (BossProyectil.Instance.hasHaki == false)
            {
                anim.SetBool("Logia", false);
                anim.SetBool("guard", false);
            }
        }
        if (collision.tag == "Ground")
        {
            grounded = false;
            anim.SetBool("Grounded", false);
        }
    }
}
