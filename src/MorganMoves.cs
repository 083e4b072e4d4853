/*
 * Carries out Morgan's actions and tracks its health. It spawns attack and marine prefabs at its
 * position and walks a waypoint route while MorganAnimator's move is 4. Each player attack costs
 * it the player's ATK. At zero LP it pays doriki and bounty and destroys the GameObject held in
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class MorganMoves : MonoBehaviour
{
    public static MorganMoves instantiate;
    public float speed;
    public Transform[] points;
    public Transform itselfTR;
    public int currentPoints;
    public int move;
    public GameObject itself;
    public GameObject lowAttack;
    public GameObject highAttack;
    public GameObject MarineSw;
    public GameObject MarineSh;

    public Image image;
    public float LP;
    public void Awake()
    {
        instantiate = this;
    }
    void Start()
    {
        
    }
    
    void Update()
    {
        // move is copied from MorganAnimator each frame; when a walk is rolled, RandomItem also
        // calls Walk directly, so that frame can step twice.
        move = MorganAnimator.Instance.move;
        if(move == 4)
        {
            Walk();
        }
        // The bar is full at 30 LP; 15 LP shows half.
        image.fillAmount = (LP/30);

        if(LP <= 0)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 50;
            PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 350;

            Destroy(itself);
        }
    }
    public void LoseLP()
    {
        LP -= PlayerStats.Instance.ATK;
    }
    public void LowAttck()
    {
        Instantiate(lowAttack, transform.position, Quaternion.identity);
    } 
    public void HighAttack()
    {
        Instantiate(highAttack, transform.position, Quaternion.identity);
    } 

    public void SummonMarines()
    {
        Instantiate(MarineSh, transform.position, Quaternion.identity);
        Instantiate(MarineSw, transform.position, Quaternion.identity);
    }
    public void Walk()
    {
        // Speed is forced to 2 on every step, overriding any inspector value; a 0.02 s frame moves
        // 0.04 units.
        speed = 2;
        itselfTR.position = Vector3.MoveTowards(itselfTR.position, points[currentPoints].position, speed * Time.deltaTime);
        // Within 0.5 units counts as arrival; past the last point the index wraps to 0 and
        // MorganAnimator's move is cleared, so a walk covers one lap of points.
        if (Vector3.Distance(itselfTR.position, points[currentPoints].position) < 0.5f)
        {
            currentPoints++;
            Enemy.instance.direction = 2;
            if (currentPoints >= points.Length)
            {
                currentPoints = 0;
                // Clearing MorganAnimator's move makes this script's move read 0 on the next
                // Update copy, which stops the walk.
                MorganAnimator.Instance.move = 0;
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerAtk")
        {
            LoseLP();
        }
    }
}
