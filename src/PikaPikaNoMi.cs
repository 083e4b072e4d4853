/*
 * Grants light-based attack skills while attached to the player. Start caches the player objects
 * and moves this object under the PlayerMain object. Update then polls the keyboard each frame and
 * fires whichever skills the current tier allows. The tier is held in desbloqueables and is raised
 * by the three unlock handlers, which spend doriki from the shared PlayerStats singleton.
 * OpenButton shows or hides the upgrade panel. Each skill changes stamina, animator parameters or
 * movement, or spawns a prefab at the player, and the component removes itself once
 * PlayerStats.akumaNoMi reaches 2.
 */
using UnityEngine;
using TMPro;

public class PikaPikaNoMi : MonoBehaviour
{
    Animator m_Animator;
    [Header("Objects")]
    public GameObject pikaSword;
    public GameObject shayataKagamiL, shayataKagamiR;
    public GameObject pikaBeam;
    public GameObject pikaMagatama;

    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    public int desbloqueables;
    public bool active;

    [Header("UI")]
    public GameObject upgradePanel;
    public GameObject button1, button2, button3;
    public bool openPanel;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        this.transform.parent = playerMain.transform;
    }
    void Update()
    {
        // The flag is set on every frame, so it stays true for as long as this component exists;
        // the teardown branch below clears it in the frame the object is destroyed.
        PlayerStats.Instance.logiaAkumaNoMi = true;

        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // The first skill needs no tier and no stamina, so it is polled every frame; the others
        // need desbloqueables at or above their tier and stamina above zero. Stamina is only
        // checked before each call, so using the 50-cost skill at 30 stamina leaves -20, after
        // which the gated skills stay off until stamina rises above zero again.
        PikaSword();
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            PikaBeam();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            YataNoKagami();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            YataMagatama();
        }

        // Destroy takes effect at the end of the frame, so any skill polled above has already
        // fired in this frame before the component goes away.
        if (PlayerStats.Instance.akumaNoMi >= 2)
        {

            PlayerStats.Instance.logiaAkumaNoMi = false;
            Destroy(this.gameObject);
        }
    }
    public void PikaSword()
    {
        // The animator is fetched again on every call rather than cached in Start, so it always
        // follows whatever PlayerAnimator.instance holds at that moment.
        m_Animator = PlayerAnimator.instance.anim;

        // Fires only in the frame S is pressed while Up is held; holding S alone does nothing.
        // Movement speed drops to 0 here, and this class never sets it back.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            Instantiate(pikaSword, player.transform.position, Quaternion.identity);

            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0f;
        }
    }
    public void PikaBeam()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Down held with S pressed selects the beam, while Up held selects the sword. Holding both
        // arrows fires both skills in one frame.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            m_Animator.SetBool("StyleAttack", true);
            m_Animator.SetInteger("Type", 2);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0f;
            PlayerStats.Instance.stamina -= 10;

            Instantiate(pikaBeam, player.transform.position, Quaternion.identity);
        }
    }
    public void YataNoKagami()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Q must be held and an arrow pressed in this frame; the arrow picks which mirror prefab
        // spawns. Pressing both arrows in the same frame runs both branches and spends 50 stamina.
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(shayataKagamiL, player.transform.position, Quaternion.identity);
        }
        if (Input.GetKey(KeyCode.Q) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            PlayerStats.Instance.stamina -= 25;
            Instantiate(shayataKagamiR, player.transform.position, Quaternion.identity);
        }
    }
    public void YataMagatama()
    {
        m_Animator = PlayerAnimator.instance.anim;

        // Fires only while the player is airborne. The prefab is spawned at the player and then
        // moved 0.5 units below it, keeping this object's z.
        if (Input.GetKeyDown(KeyCode.S) && PlayerAnimator.instance.grounded == false)
        {
            PlayerStats.Instance.stamina -= 50;
            GameObject magatama = Instantiate(pikaMagatama, player.transform.position, Quaternion.identity);
            magatama.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - .5f, transform.position.z);
        }
    }
    public void OpenButton()
    {
        // Flips openPanel and then copies it onto the panel: a closed panel (false) becomes true
        // and is shown, and the next call hides it again.
        if (openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }

        if (openPanel)
        {
            upgradePanel.SetActive(true);
        }
        else
        {
            upgradePanel.SetActive(false);
        }
    }
    public void UnlokeFirst()
    {
        // Sets the tier outright instead of adding to it, so a higher tier can be bought directly
        // without the lower ones; UnlokeSecond costs 350 doriki and UnlokeThird 550. Each purchase
        // destroys the buttons of the lower tiers as well, since a later lower unlock would set
        // desbloqueables back down. Below the price, nothing changes and no doriki is spent.
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if (PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
