/*
 * Moves a separate player form through its Rigidbody2D while holding PlayerMove speed at 0 every
 * frame. In fly mode both input axes set the velocity with gravity off; otherwise only the
 * horizontal axis does. Left and Right presses set PlayerMove.directions and flip the sprite. When
 * canShoot is set, Z combinations spawn attack prefabs at the Player-tagged object and raise
 * totalATK. ZoanLimit ends the form through the Destroy method.
 */
using UnityEngine;

public class ZoanFormMove : MonoBehaviour
{
    public static ZoanFormMove Instance;

    Rigidbody2D rB2D;

    public int directions;

    SpriteRenderer spriteRenderer;

    public bool canShoot;

    public bool fly;

    public float speed;
    public Vector3 moveDirection;

    public GameObject leftATK;
    public GameObject DownAtk;
    public GameObject UpAtk;

    GameObject player;
    GameObject zoanPlayer;

    public void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        rB2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("PlayerBody");
        zoanPlayer = GameObject.FindGameObjectWithTag("Player");

        // Written every frame so the normal player cannot move while this form exists.
        PlayerMove.Instance.speed = 0;

        if (fly)
        {
            float x = (Input.GetAxis("Horizontal"));
            float y = (Input.GetAxis("Vertical"));
            moveDirection = new Vector2(x, y);

            rB2D.velocity = new Vector3(moveDirection.x * speed, moveDirection.y * speed);
            transform.gameObject.transform.GetComponent<Rigidbody2D>().gravityScale = 0;

            // Fly mode overwrites speed with 5, and it stays 5 afterward, including after fly is
            // turned off.
            speed = 5;
        
            if (Input.GetKeyDown(KeyCode.LeftArrow)) { PlayerMove.Instance.directions = 1; spriteRenderer.flipX = true; }
            else if (Input.GetKeyDown(KeyCode.RightArrow)) { PlayerMove.Instance.directions = 2; spriteRenderer.flipX = false; }
        }

        if (!fly)
        {

            // Only x follows input; keeping the current y velocity lets gravity keep acting.
            rB2D.velocity = new Vector2(Input.GetAxis("Horizontal") * speed , rB2D.velocity.y);

            if (Input.GetKeyDown(KeyCode.LeftArrow)) { PlayerMove.Instance.directions = 1; spriteRenderer.flipX = true; }
            else if (Input.GetKeyDown(KeyCode.RightArrow)) { PlayerMove.Instance.directions = 2; spriteRenderer.flipX = false; }
        }

        if (canShoot)
        {
            // Each shot fires on a Z press with one arrow held: Up for UpAtk, Right for DownAtk,
            // Left for leftATK. Holding two of those arrows fires both.
            UpShoot(); DownShoot(); LeftShoot();
        }
    }

    /// <summary>
    /// Gives speed back to the normal player before this object is destroyed, and stops this
    /// Update, which would take the speed again if it ran later in the same frame.
    /// </summary>
    public void Destroy()
    {
        enabled = false;
        PlayerMove.Instance.speed = 5;
        Destroy(gameObject);
    }
    public void UpShoot()
    {
        if (Input.GetKeyDown(KeyCode.Z) && Input.GetKey(KeyCode.UpArrow))
        {
            // Sets rather than adds, so repeated shots keep totalATK at base plus 20; ATK 30 gives
            // 50.
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(UpAtk, zoanPlayer.transform.position, Quaternion.identity);
        }
    }

    public void DownShoot()
    {

        if (Input.GetKeyDown(KeyCode.Z) && Input.GetKey(KeyCode.RightArrow))
        {
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(DownAtk, zoanPlayer.transform.position, Quaternion.identity);
        }
    }

    public void LeftShoot()
    {
        if (Input.GetKeyDown(KeyCode.Z) && Input.GetKey(KeyCode.LeftArrow))
        {
            PlayerStats.Instance.totalATK = PlayerStats.Instance.ATK + 20;
            Instantiate(leftATK, zoanPlayer.transform.position, Quaternion.identity);
        }
    }
}
