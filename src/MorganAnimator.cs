/*
 * Picks the Morgan boss's next action on a timer and keeps its sprite facing the player. Every
 * idlDuration seconds RandomItem rolls one of four moves, calls the matching MorganMoves method
 * through its static instantiate field and sets the Move animator integer. MorganMoves reads move
 * back every frame and keeps walking while it is 4, and clears it to 0 when the route ends.
 * Touching the player costs the player 4 LP unless logiaAkumaNoMi is set.
 */
using UnityEngine;

public class MorganAnimator : MonoBehaviour
{
    public static MorganAnimator Instance;
    [Header("Sprite and Animator")]
    public SpriteRenderer sprite;
    public Animator animator;
    [Header("DirectionAttac")]
    public int directionATK;
    public int move;
    [Header("Timers")]
    public float idlTimer;
    public float idlDuration;

    public void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        DirectionChange();

        // At equal x the sprite is flipped as if the player were to the right.
        if (transform.position.x <= PlayerMove.Instance.transform.position.x)
        {
            sprite.flipX = true;
            Enemy.instance.direction = 2;
        }
        else
        {
            sprite.flipX = false;
            Enemy.instance.direction = 1;
        }
    }
    private void DirectionChange()
    {
        idlTimer += Time.deltaTime;

        // Once the timer passes idlDuration a new move is rolled and the timer restarts; with
        // idlDuration 3 a roll comes roughly every 3 seconds.
        if (idlTimer > idlDuration)
        {
            RandomItem(4);
            idlTimer = 0;
        }
    }
    public void AnimatorToZero()
    {
        // Setting the timer to idlDuration makes DirectionChange roll on the very next frame,
        // since deltaTime is added before the strictly-greater test.
        idlTimer = idlDuration;
        animator.SetInteger("Move", 0);
    }
    public void RandomItem(int maxInt)
    {
        // The roll is 1 to maxInt inclusive; with 4, 1 is the low attack, 2 the high attack, 3 the
        // marine summon and 4 the walk.
        int myRandomItem = Random.Range(1, maxInt + 1);

        if(myRandomItem == 1)
        {
            MorganMoves.instantiate.LowAttck();
            if (transform.position.x <= PlayerMove.Instance.transform.position.x)
            {
                sprite.flipX = true;
                Enemy.instance.direction = 1;
            }
            else
            {
                sprite.flipX = false;
                Enemy.instance.direction = 2;
            }
            animator.SetInteger("Move", 1);
            move = 1;
        }
        if (myRandomItem == 2)
        {
            MorganMoves.instantiate.HighAttack();
            if (transform.position.x <= PlayerMove.Instance.transform.position.x)
            {
                sprite.flipX = true;
                Enemy.instance.direction = 1;   
            }
            else
            {
                sprite.flipX = false;
                Enemy.instance.direction = 2;
            }
            animator.SetInteger("Move", 2);
            move = 2;
        }
        if (myRandomItem == 3)
        {
            MorganMoves.instantiate.SummonMarines();
            if (transform.position.x <= PlayerMove.Instance.transform.position.x)
            {
                sprite.flipX = true;
                Enemy.instance.direction = 1;
            }
            else
            {
                sprite.flipX = false;
                Enemy.instance.direction = 2;
            }
            animator.SetInteger("Move", 3);
            move = 3;
        }
        if(myRandomItem == 4)
        {
            // The walk branch leaves facing and direction as Update set them; MorganMoves keeps
            // walking each frame while move stays 4.
            move = 4;
            MorganMoves.instantiate.Walk();
            animator.SetInteger("Move", 4);
        }


    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            animator.SetInteger("Move", 1);
            // Contact plays Move 1 and, as in AnimatorToZero, forces a new roll next frame.
            idlTimer = idlDuration;
            if (PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                PlayerStats.Instance.LP = PlayerStats.Instance.LP - 4;
            }
            
        }
    }

}
