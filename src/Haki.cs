/*
 * Each frame, Update polls the unlocked powers, then applies their ongoing effects to the shared
 * PlayerStats singleton. Observation sets logiaAkumaNoMi, armor and king's haki set haki and raise
 * ATK, and empty stamina turns the sustained powers off. desbloqueables is the unlock level,
 * raised by the Unloke methods, which spend doriki and destroy buttons; OpenButton shows or hides
 * the panel. ATK is changed by adding and subtracting fixed amounts, so every path that adds to it
 * has a matching path that removes the same amount.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Haki powers bought with doriki: observation held on K, armor toggled on B, and king's haki
/// triggered on H. The two sustained powers drain stamina over time.
/// </summary>
public class Haki : MonoBehaviour
{
    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject haoshokuHaki;
    GameObject AttackCircle;
    GameObject player;
    GameObject playerMain;
    GameObject playerAtk;
    public bool observationHaki;
    public bool armorHaki;
    public bool kingHaki;
    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Start parents this object to the PlayerMain-tagged object so it moves with the player;
        // that object must exist when Start runs.
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerAtk = GameObject.FindGameObjectWithTag("PlayerAtk");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        // Levels are cumulative, so level 2 polls both observation and armor. The extra kingHaki
        // test keeps KingHaki polled after its 85 stamina cost has emptied stamina.
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            ObserbaionHaki();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            ArmorHaki();
        }
        if (desbloqueables >= 3 && (PlayerStats.Instance.stamina > 0 || kingHaki))
        {
            KingHaki();
        }
        if (observationHaki == true)
        {
            PlayerStats.Instance.logiaAkumaNoMi = true;
            // The drain is per second (2.4 stamina), whatever the frame rate.
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 2.4f * Time.deltaTime;
        }
        // Cleared when observation ends, not every frame, so a logia fruit keeps the flag it sets.
        else if (observationHaki == false && Input.GetKeyUp(KeyCode.K))
        {
            PlayerStats.Instance.logiaAkumaNoMi = false;
        }
        // The else branch leaves haki set while king's haki is active, because KingHaki also sets
        // it.
        if (armorHaki == true)
        {
            PlayerStats.Instance.haki = true;
            // Armor drains twice as fast as observation. 100 stamina lasts about 21 seconds with
            // armor alone, or about 14 seconds with both on (7.2 per second).
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 4.8f * Time.deltaTime;
        }
        else if (armorHaki == false && kingHaki == false)
        {
            PlayerStats.Instance.haki = false;
        }
        // Zero stamina forces both sustained powers off, and takes back the +150 of armor haki and
        // the logia flag of observation.
        if (PlayerStats.Instance.stamina <= 0)
        {
            if (armorHaki == true)
            {
                PlayerStats.Instance.ATK = PlayerStats.Instance.ATK - 150f;
            }
            armorHaki = false;
            if (observationHaki == true)
            {
                PlayerStats.Instance.logiaAkumaNoMi = false;
            }
            observationHaki = false;
            PlayerStats.Instance.haki = false;
            if (PlayerStats.Instance.logiaAkumaNoMi == true)
            {
                PlayerStats.Instance.logiaAkumaNoMi = true;
            }
            else if (PlayerStats.Instance.logiaAkumaNoMi == false)
            {
                PlayerStats.Instance.logiaAkumaNoMi = false;
            }
        }
    }

    public void ObserbaionHaki()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Observation lasts only while K is held and ends on the frame K is released.
        if (Input.GetKey(KeyCode.K))
        {
            observationHaki = true;
        }
        else if (Input.GetKeyUp(KeyCode.K))
        {
            observationHaki = false;
        }
    }
    public void ArmorHaki()
    {
        // B toggles armor on each press. ATK gains 150 when armor turns on and loses it when armor
        // turns off, so ATK 50 becomes 200 and then 50 again.
        if (Input.GetKeyDown(KeyCode.B))
        {
            if (armorHaki == false)
            {
                armorHaki = true;
                PlayerStats.Instance.ATK = PlayerStats.Instance.ATK + 150f;
            }
            else if (armorHaki == true)
            {
                armorHaki = false;
                PlayerStats.Instance.ATK = PlayerStats.Instance.ATK - 150f;
            }
        }
    }
    public void KingHaki()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if (Input.GetKeyDown(KeyCode.H))
        {
            // Each H press costs 85 stamina at once, which can leave stamina negative. Update then
            // forces the sustained powers off in the same frame.
            Instantiate(haoshokuHaki, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 85f;
            PlayerStats.Instance.ATK = PlayerStats.Instance.ATK + 100;
            PlayerStats.Instance.haki = true;
            kingHaki = true;
        }
        // The +100 is removed on the release of the H press that added it, even with no stamina
        // left.
        if (Input.GetKeyUp(KeyCode.H) && kingHaki == true)
        {
            kingHaki = false;
            PlayerStats.Instance.haki = false;
            PlayerStats.Instance.ATK = PlayerStats.Instance.ATK - 100;
        }
    }

    public void OpenButton()
    {
        // Flips openPanel and then shows or hides upgradePanel to match it, so successive clicks
        // alternate.
        if (openPanel == false)
        {
            openPanel = true;
        }
        else if (openPanel == true)
        {
            openPanel = false;
        }
        if (openPanel == true)
        {
            upgradePanel.SetActive(true);
        }
        else if (openPanel == false)
        {
            upgradePanel.SetActive(false);
        }
    }
    /// <summary>
    /// Each tier sets the level outright rather than adding to it. UnlokeThird alone therefore
    /// gives level 3 for 5500 doriki.
    /// </summary>
    public void UnlokeFirst()
    {
        if (PlayerStats.Instance.doriki >= 1500)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 1500;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    /// <summary>
    /// Also destroys button1, so the first tier can no longer be bought once the second has been.
    /// </summary>
    public void UnlokeSecond()
    {
        if (PlayerStats.Instance.doriki >= 3500)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 3500;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if (PlayerStats.Instance.doriki >= 5500)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 5500;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
}
