/*
 * Manages one crew-member slot. On Start it claims the next number from
 * PlayerStats.tripulationNumber, and its UI button summons a crew prefab at PlayerMain. A summon
 * hides the button and starts a timer that Update advances until it passes powerUp; the timer then
 * resets to zero, and Update shows the button again. Lowering the shared count below this slot's
 * number makes Update destroy the slot.
 */
using UnityEngine;



public class CrewMemberManager : MonoBehaviour
{
    public static CrewMemberManager instance;

    public GameObject crewMemeber;
    public GameObject buttonCrew;
    GameObject player;
    GameObject playerMain;
    /// <summary>
    /// Slot number taken from the shared count in Start: the first manager gets 1, the next gets 2.
    /// </summary>
    public int crewMemberInt;

    [Header("Active")]
    public float powerUpLimit;
    [Header("Active")]
    public float powerUp;
    public bool active;

    public void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The shared count is incremented before it is read, so each manager's number equals the
        // count right after it joined.
        PlayerStats.Instance.tripulationNumber = PlayerStats.Instance.tripulationNumber + 1;
        crewMemberInt = PlayerStats.Instance.tripulationNumber;

        powerUp = 25;
        active = false;

        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");

        transform.parent = playerMain.transform;
    }
    void Update()
    {
        if (powerUpLimit == 0)
        {
            buttonCrew.SetActive(true);
        }

        if (active)
        {
            PowerDuration();
        }

        if(crewMemberInt > PlayerStats.Instance.tripulationNumber)
        {
            Destroy(this.gameObject);
        }

        ButtonPosition();
    }

    public void DestroyCrewMember()
    {
        if (crewMemberInt <  PlayerStats.Instance.tripulationNumber)
        {
            Destroy(this.gameObject);
        }
    }

    public void ButtonPosition()
    {
        if(crewMemberInt < 9)
        {
            // Lays the buttons out in a row 140 apart: slot 1 sits at x 60 and slot 2 at x 200.
            // Slots 9 and above keep whatever position they already have.
            buttonCrew.transform.localPosition = new Vector2(crewMemberInt * 140 - 80,-470);
        }
    }

    public void PowerDuration()
    {
        powerUpLimit = powerUpLimit + Time.deltaTime;

        if(powerUpLimit > powerUp)
        {
            powerUpLimit = 0;
            active = false;
        }

    }

    public void summonCrew()
    {
        buttonCrew.SetActive(false);
        // Pushes powerUpLimit above zero at once, so the next Update does not treat the timer as
        // idle and show the button again.
        PowerDuration();
        Instantiate(crewMemeber,playerMain.transform.position,Quaternion.identity);
        active = true;
    }
}
