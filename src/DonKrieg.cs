/*
 * Runs the Don Krieg boss. Every tiempoLimite seconds it picks one of four attacks by setting the
 * animator's ATK integer. Each frame it faces the player, writes that facing into
 * Enemy.instance.direction and fills the LP bar. The Throw methods instantiate their prefabs at
 * the boss's position, and Defeat grants rewards and shows the level-end object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DonKrieg : MonoBehaviour
{
    public Animator animator;
    public float tiempo;
    public float tiempoLimite;
    public float LP;
    public float MaxLP;
    public SpriteRenderer spr;
    public Image barraLP;
    public Transform enemy;
    private Transform player;


    public GameObject bombs;
    public GameObject poisonProyectil;
    public GameObject proyectil;
    public GameObject pinchos;
    public GameObject levelEnd;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        Timer();

        // At equal x the player counts as on the right, so direction 2.
        if(this.transform.position.x <= PlayerMove.Instance.transform.position.x)
        {
            spr.flipX = true;
            Enemy.instance.direction = 2;
        }
        else
        {
            spr.flipX = false;
            Enemy.instance.direction = 1;
        }

        // MaxLP must be nonzero; LP 75 out of MaxLP 300 fills a quarter of the bar.
        barraLP.fillAmount = LP / MaxLP;
        if(LP <= 0)
        {
            animator.SetBool("Defeat", true);
        }

    }

    /// <summary>
    /// Grants 350 doriki, 5000 money and 4,000,000 bounty, then activates levelEnd before removing
    /// the boss.
    /// </summary>
    public void Defeat()
    {
        PlayerStats.Instance.doriki = PlayerStats.Instance.doriki + 350;
        PlayerStats.Instance.money = PlayerStats.Instance.money + 5000;
        PlayerStats.Instance.bounty = PlayerStats.Instance.bounty + 4000000;
        levelEnd.SetActive(true);
        Destroy(this.gameObject);
    }

    public void Timer()
    {
        tiempo += Time.deltaTime;
        // Uses >=, so a tiempoLimite of 0 picks an attack every frame.
        if(tiempo >= tiempoLimite)
        {
            tiempo = 0;
            RandomATK(4);
        }
    }

    public void RandomATK(int maxInt)
    {
        // The range is 1..maxInt inclusive, so with 4 each attack is equally likely.
        int random = Random.Range(1, maxInt + 1);
        if(random == 1)
        {
            animator.SetInteger("ATK", 1);
        }
        if(random == 2)
        {
            animator.SetInteger("ATK", 2);
        }
        if(random == 3)
        {
            animator.SetInteger("ATK", 3);
        }
        if(random == 4)
        {
            animator.SetInteger("ATK", 4);
        }
    }

    /// <summary>
    /// The only place in this script that puts ATK back to 0.
    /// </summary>
    public void AnimatorToZero()
    {
        animator.SetInteger("ATK", 0);
    }

    public void ThrowPoison()
    {
        Instantiate(poisonProyectil, transform.position, Quaternion.identity);
    }

    public void ThrowBombs()
    {
        Instantiate(bombs, transform.position, Quaternion.identity);
    }

    public void ThrowProyectiles()
    {
        Instantiate(proyectil, transform.position, Quaternion.identity);
    }

    public void ThrowPinchos()
    {
        Instantiate(pinchos, transform.position, Quaternion.identity);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerAtk")
        {
            LP = LP - PlayerStats.Instance.ATK;
        }
        // Each body contact sets ATK 5 and costs the player 8 LP.
        if(collision.tag == "Player")
        {
            animator.SetInteger("ATK", 5);
            PlayerStats.Instance.LP = PlayerStats.Instance.LP - 8;
        }
    }
}
