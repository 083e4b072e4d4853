/*
 * Runs the Kuro boss's health bar, defeat flag and attack choice, and hands the actual
 * repositioning to KuroMove through its static Instance. At the start of every Update it copies
 * KuroMove's move value into its own field. A move that RandomMove sets here therefore only guards
 * the rest of that call. FirstMove, StartAttack and StopIDL only change the StartATK animator
 * integer, and Defeat passes control to KuroMove.Destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class KuroAnimation : MonoBehaviour
{
    public static KuroAnimation instance;
    public float idlTimer;
    public float idlDuration;

    public float speed;
    public float LP;
    public int move;

    public Animator anim;
    public Image  image;
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        move = KuroMove.Instance.move;
        // The bar is full at 80 LP; for example 20 LP gives a fill of 0.25.
        image.fillAmount = (LP/80);

        if(LP <= 0)
        {
            anim.SetBool("Defeat", true);
        }
    }
    public void Defeat()
    {
        KuroMove.Instance.Destroy();
    }
    public void FirstMove()
    {
        anim.SetInteger("StartATK", 1);
    }
    public void StartAttack()
    {
        anim.SetInteger("StartATK", 2);
        RandomMove(4);
    }
    public void RandomMove(int maxInt)
    {
        // Integer Random.Range excludes its upper bound, so maxInt + 1 makes maxInt itself
        // reachable; with 4 the roll is 1, 2, 3 or 4.
        int myRandomItem = Random.Range(1, maxInt + 1);

        // Each branch also requires move to be 0, so no teleport starts while move is nonzero; a
        // roll of 4 sets move to 2 instead of 1.
        if (myRandomItem == 1 && move == 0)
        {
            move = 1;
            KuroMove.Instance.Move1();
        }
        if (myRandomItem == 2 && move == 0)
        {
            move = 1;
            KuroMove.Instance.Move2();
        }
        if (myRandomItem == 3 && move == 0)
        {
            move = 1;
            KuroMove.Instance.Move3();
        }
        if (myRandomItem == 4 && move == 0)
        {
            move = 2;
            KuroMove.Instance.MovePlayer();
        }
        
    }
    public void StopIDL()
    {
        anim.SetInteger("StartATK", 0);
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            if(PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                PlayerStats.Instance.LP -= 3;
            }
            else if (PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                PlayerStats.Instance.LP -= 0;
            }
            
        }
        if(collision.tag == "PlayerAtk")
        {
            // Player attack hits subtract the player's full ATK here, with no defence value
            // involved.
            LP -= PlayerStats.Instance.ATK;
        }
    }
}
