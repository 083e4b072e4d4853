/*
 * Turns input and ground contact into Animator parameters and facing for the player. Update runs
 * movement, jump and guard every frame. The trigger callbacks keep grounded current, and
 * PlayerMove reads it before allowing a jump. resetAnimator returns the attack and guard
 * parameters to idle and restores the gravity and speed that attacks and Guard change.
 */
using UnityEngine;


public class PlayerAnimator : MonoBehaviour
{
    public static  PlayerAnimator instance;

    public Animator anim;
    
    /// <summary>
    /// True while any Ground- or Ship-tagged trigger is overlapped; cleared when one of them is
    /// left.
    /// </summary>
    public bool grounded;
    public GameObject AttackCircle;

    GameObject playerMain;

    public float size;

    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Takes the attack circle from PlayerStats.Instance, which PlayerStats assigns in its
        // Awake.
        AttackCircle = PlayerStats.Instance.attackCircle;
    }

    void Update()
    {
        MoveAnimation();
        JumpAnimation();
        Guard();
    }

    public void MoveAnimation()
    {
        float move = Input.GetAxis("Horizontal");

        // A dead zone of 0.01 keeps the last facing when input is near zero. The sign of the x
        // scale flips the sprite.
        if (move > 0.01f)
        {
            transform.localScale = new Vector3(size, size, size);
        }
        else if (move < -0.01f)
        {
            transform.localScale = new Vector3(-size, size, size);
        }

        // Any nonzero axis value counts as running, including values inside the flip dead zone.
        anim.SetBool("run", move != 0);
    }

    public void JumpAnimation()
    {
        if(!grounded)
        {
            anim.SetBool("Jump", true);
        }
        else if(grounded)
        {
            anim.SetBool("Jump", false);
        }
    }

    public void resetAnimator()
    {
        anim.SetBool("StyleAttack", false);
        anim.SetBool("RazaAttack", false);
        anim.SetBool("AkumaAttack", false);

        anim.SetInteger("Type", 0);
        anim.SetInteger("NumberAttack", 0);

        anim.SetBool("Guard", false);

        AttackCircle.SetActive(false);

        PlayerMove.Instance.rB2D.GetComponent<Rigidbody2D>().gravityScale = 1;
        // Undoes Guard, which sets speed to 0 and never restores it itself.
        PlayerMove.Instance.speed = 5;

        PlayerStats.Instance.attackCircle.SetActive(false);
    }

    public void Guard()
    {
        // Only switches the guard state on; releasing C leaves it on until resetAnimator runs.
        if (Input.GetKey(KeyCode.C))
        {
            anim.SetBool("Guard", true);
            PlayerMove.Instance.speed = 0;
        }
    }

    public void NormalAttack()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            anim.SetBool("StyleAttack", true);
            anim.SetInteger("Type", 1);

            anim.SetInteger("NumberAttack", 1);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {


        if(collision.gameObject.tag == "Ground")
        {
            grounded = true;
        }
        if (collision.gameObject.tag == "Ship")
        {
            grounded = true;
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving one surface while still touching another clears grounded until the next
        // OnTriggerStay2D sets it again.
        if (collision.gameObject.tag == "Ground")
        {
            grounded = false;
        }
        if (collision.gameObject.tag == "Ship")
        {
            grounded = false;
        }
    }
}
