/*
 * Handles the lyric fruit's moves. Each frame Update finds the tagged player again and fires the
 * free lyric attack. It then runs the tiered moves that desbloqueables allows while stamina is
 * above zero; each one spends stamina and spawns a prefab at the player. When
 * PlayerStats.akumaNoMi reaches 2, it clears logiaAkumaNoMi and destroys itself. The panel methods
 * toggle the upgrade panel and trade doriki for tiers.
 */
using UnityEngine;

public class UtaUtaNoMi : MonoBehaviour
{
    Animator m_Animator;

    [Header("Objects")]
    public GameObject lirics;
    [Header("Objects")]
    public GameObject liricCloud;
    [Header("Objects")]
    public GameObject liricWarrior;
    [Header("Objects")]
    public GameObject totMusica;

    GameObject player;
    GameObject AttackCircle;
    GameObject playerMain;

    /// <summary>
    /// Unlocked tier, from 0 to 3: 1 enables LiricCloud, 2 LiricSoldier and 3 TotMusica.
    /// </summary>
    public int desbloqueables = 0;
    public bool active;

    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    public bool openPanel;

    void Start()
    {
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        // Parents this controller to PlayerMain so it follows the player.
        transform.parent = playerMain.transform;
    }
    void Update()
    {
        // Looked up again every frame, so moves spawn at whichever object has the Player tag right
        // now.
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Always checked, with no tier or stamina gate and no cost.
        liricATK();
         
        if (desbloqueables >= 1 && PlayerStats.Instance.stamina > 0)
        {
            LiricCloud();
        }
        if (desbloqueables >= 2 && PlayerStats.Instance.stamina > 0)
        {
            LiricSoldier();
        }
        if (desbloqueables >= 3 && PlayerStats.Instance.stamina > 0)
        {
            TotMusica();
        }

        if (PlayerStats.Instance.akumaNoMi >= 2)
        {
            // Cleared before Destroy, which Unity delays until the end of the frame.
            PlayerStats.Instance.logiaAkumaNoMi = false;

            Destroy(gameObject);
        }
    }

    public void liricATK()
    {
        // S pressed this frame while Down is held.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.DownArrow))
        {
            Instantiate(lirics, player.transform.position, Quaternion.identity);
        }
    }
    public void LiricCloud()
    {
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.UpArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 5;

            GameObject lirC = Instantiate(liricCloud, player.transform.position, Quaternion.identity);

            // Moved one unit above the player; z comes from this controller's transform, not from
            // the player's.
            lirC.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 1, transform.position.z);
        }
    }
    public void LiricSoldier()
    {
        // S pressed while either horizontal arrow is held; costs 25.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.LeftArrow))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 25;

            Instantiate(liricWarrior, player.transform.position, Quaternion.identity); 
        }
    }
    public void TotMusica()
    {
        // S pressed while C is held. It costs 50, and only stamina above zero is checked, so a
        // cast at 30 leaves -20.
        if (Input.GetKeyDown(KeyCode.S) && Input.GetKey(KeyCode.C))
        {
            PlayerStats.Instance.stamina = PlayerStats.Instance.stamina - 50;

            Instantiate(totMusica, player.transform.position, Quaternion.identity);
        }
    }

    //Opcion Desbloqueables AkumaNoMi
    public void OpenButton()
    {
        // Each call flips openPanel and shows or hides the panel to match.
        if (openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }
        if (openPanel == true)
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
        // Tier 1 for 150 doriki; below that nothing changes.
        if (PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki - 150;
            desbloqueables = 1;
            Destroy(button1);
        }
    }
    public void UnlokeSecond()
    {
        // Sets tier 2 outright for 350, so tier 1 need not be bought first.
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
        // Tier 3 for 550 removes all three buttons.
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
