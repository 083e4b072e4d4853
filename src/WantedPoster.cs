using UnityEngine;
using UnityEngine.UI;


// wanted poster to get bounties
public class WantedPoster : MonoBehaviour
{
    // uses UI with random images for each case
    [Header("UI")]
    public Text text;
    public Image img;
    public GameObject panel;

    [Header("One")]
    public Sprite wanted1;
    public long number1;
    [Header("Two")]
    public Sprite wanted2;
    public long number2;
    [Header("Three")]
    public Sprite wanted3;
    public long number3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // randomize avaible wanted character and bounty
    public void RandomBounty(int maxInt)
    {
        // Random.Range with ints excludes the upper bound, so maxInt 4 yields 1 to 4 and maxInt 3
        // yields 1 to 3; any value outside 1..4 leaves the panel unchanged.
        int randomInteger = Random.Range(1, maxInt + 1);

        if (randomInteger == 1)
        {
            img.sprite = wanted1;
            text.text = "$ " + number1.ToString();
        }
        if (randomInteger == 2)
        {
            img.sprite = wanted2;
            text.text = "$ " + number2.ToString();
        }
        if (randomInteger == 3)
        {
            img.sprite = wanted3;
            text.text = "$ " + number3.ToString();
        }

        // Case 4 shows the player's own head and bounty, so it only appears when RandomBounty is
        // called with 4.
        if (randomInteger == 4)
        {
            img.sprite = PlayerStats.Instance.head;
            text.text = "$ " + PlayerStats.Instance.bounty.ToString();
        }
    }

    public void Close()
    {
        panel.SetActive(false);
    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
        // GetKeyDown is true only on the frame the key goes down, so this fires only if E is
        // pressed on the exact frame of entry; the stay handler covers pressing E later.
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            // if marine faction, MARINE BOUNTY appears, if not, pirate bounty
            panel.SetActive(true);

            // Faction 0 draws from four cases, including the player, and faction 1 from three;
            // other faction values open the panel without changing it.
            if(PlayerStats.Instance.faccion == 0)
            {
                RandomBounty(4);
            }

            if (PlayerStats.Instance.faccion == 1)
            {
                RandomBounty(3);
            }


        }
    }
    /// <summary>
    /// Runs every physics step while overlapping, so E opens the panel and picks a new random
    /// bounty on each press.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            // if marine faction, MARINE BOUNTY appears, if not, pirate bounty
            panel.SetActive(true);

            if (PlayerStats.Instance.faccion == 0)
            {
                RandomBounty(4);
            }

            if (PlayerStats.Instance.faccion == 1)
            {
                RandomBounty(3);
            }
        }
    }
}
