/*
 * Drives the Buggy boss. Each frame it faces the player, writes that facing into the shared
 * Enemy.instance.direction that boss projectiles read, fills the health bar from LP and advances
 * idle timers that roll one of six moves. A rolled move calls the matching spawn method on
 * BuggyMoves.instance and sets the animator's Move integer, and the stored move code decides how
 * much LP the player loses on contact. AnimatorToZero clears the move so a new one can be rolled,
 * and Defeat pays out rewards and removes the boss.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;

public class BuggyAnimator : MonoBehaviour
{
    public static BuggyAnimator Instance;

    [Header("Sprite and Animator")]
    public SpriteRenderer sprite;
    public Animator animator;
    [Header("DirectionAttac")]
    public int directionATK;
    public Image image;
    /// <summary>
    /// Current move code: 0 is idle, and any nonzero value blocks new rolls in RandomItem.
    /// </summary>
    public int move;

    [Header("Timers")]
    public float idlTimer;
    [Header("Timers")]
    public float timer;
    public float idlDuration;
    public float cronometro;
    public float LP;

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
        DirectionChange();
        // At equal x the boss counts as left of the player and faces right, direction 2.
        if (this.transform.position.x <= PlayerMove.Instance.transform.position.x)
        {
            sprite.flipX = true;
            Enemy.instance.direction = 2;
        }
        else
        {
            sprite.flipX = false;
            Enemy.instance.direction = 1;
        }

        // The bar treats 64 LP as full: LP 32 gives fillAmount 0.5, and Image clamps the fill to
        // 0..1.
        image.fillAmount = LP / 64;
        if(LP <= 0)
        {
            // Only sets the animator flag; rewards come from Defeat, which this script does not
            // call.
            animator.SetBool("Defeat", true);
        }

    }

    public void Defeat()
    {
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 80;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 4000000;
        PlayerStats.Instance.money = PlayerStats.Instance.money + 4000;
        Destroy(this.gameObject);
    }
    private void DirectionChange()
    {
        
            idlTimer += Time.deltaTime;
            // With idlDuration 1 and cronometro 3, idlTimer wraps every second and a move is
            // rolled on the third wrap.
            if (idlTimer >= idlDuration)
            {
                idlTimer = 0f;
                            // Adds the idle period just elapsed, so a move is rolled once cronometro
                            // seconds of idle periods have passed.
                            timer += idlDuration;
                            if (timer >= cronometro)
                            {
                                RandomItem(6);
                                timer = 0;
                            }
            }
    }

    /// <summary>
    /// Clears the move so RandomItem can roll again, restarts the idle timer and zeroes BuggyMoves'
    /// speed.
    /// </summary>
    public void AnimatorToZero()
    {
        animator.SetInteger("Move", 0);
        idlTimer = 0f;
        move = 0;
        BuggyMoves.instance.speed = 0;
    }

    public void LoseLP()
    {
        LP = LP - PlayerStats.Instance.ATK;
    }

    public void RandomItem(int maxInt)
    {
        // Integer Random.Range excludes the upper bound, so maxInt + 1 gives 1..maxInt; with 6,
        // each move has a 1 in 6 chance per roll.
        int random = Random.Range(1, maxInt + 1);
        // Every branch needs move == 0, so a roll made while a move is running does nothing.
        if (random == 1 && move == 0)
        {
            BuggyMoves.instance.AxeAttack();
            animator.SetInteger("Move", 1);
            move = 1;
        }
        if (random == 2 && move == 0)
        {
            BuggyMoves.instance.BaraBaraPunch();
            animator.SetInteger("Move", 2);
            move = 2;
        }
        if (random == 3 && move == 0)
        {
            BuggyMoves.instance.KnifeFeets();
            animator.SetInteger("Move", 3);
            move = 3;
        }
        if (random == 4 && move == 0)
        {
            BuggyMoves.instance.ThrowKnife();
            move = 4;
            animator.SetInteger("Move", 4);
        }
        if (random == 5 && move == 0)
        {
            // Roll 5 stores move 7, which takes the 6 LP contact damage below.
            BuggyMoves.instance.BuggyCannon();
            move = 7;
            animator.SetInteger("Move", 7);
        }
        if (random == 6 && move == 0)
        {
            BuggyMoves.instance.BaraBaraFestival();
            move = 6;
            animator.SetInteger("Move", 6);
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Contact damage follows the move in progress: 5 for the axe, 3 for the punch, feet
            // and knife, 10 for the festival and 6 for the cannon.
            if(move == 1)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 5f;
            }
            if(move == 2)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 3f;
            }
            if(move == 3)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 3f;
            }
            if(move == 4)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 3f;
            }

            // Move 5 also stops the body and resets to idle after taking 7 LP.
            if (move == 5)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 7f;
                BuggyMoves.instance.speed = 0;
                AnimatorToZero();
            }
            if (move == 6)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 10f;
            }
            if (move == 7)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 6f;
            }
        }
        if(collision.tag == "PlayerAtk")
        {
            // With fighting style 1 the hit does no damage; any other style subtracts the full
            // ATK.
            if(PlayerStats.Instance.estiloDePelea != 1)
            {
                LoseLP();
            }
            else if(PlayerStats.Instance.estiloDePelea == 1)
            {
                LP = LP;
            }
        }
    }

    /// <summary>
    /// While the player overlaps, the move is reset on every stay callback, so held contact keeps
    /// the boss idle.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            AnimatorToZero();
        }
    }

    

}
