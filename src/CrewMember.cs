/*
 * On spawn, acts according to typeOfCrewMember. Type 2 spawns crewMemeber at the Player-tagged
 * object, and type 3 heals once. Every type then sets its sprite's flip from
 * PlayerMove.Instance.directions: 1 flips it, 2 does not.
 */
using UnityEngine;

public class CrewMember : MonoBehaviour
{
    public GameObject crewMemeber;
    public SpriteRenderer SPR;
    GameObject player;
    public int typeOfCrewMember;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (typeOfCrewMember == 2)
        {
            Instantiate(crewMemeber, player.transform.position, Quaternion.identity);
        }
        if (typeOfCrewMember == 3)
        {
            Heal();
        }
        if (PlayerMove.Instance.directions == 1)
        {
            SPR.flipX = true;
        }
        if (PlayerMove.Instance.directions == 2)
        {
            SPR.flipX = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Heal()
    {
        // The heal equals the current ATK, so LP 40 with ATK 15 becomes 55; no cap is applied
        // here.
        PlayerStats.Instance.LP = PlayerStats.Instance.LP + PlayerStats.Instance.ATK;
    }
}
