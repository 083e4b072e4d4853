/*
 * Recruitable character. While the player stands in its trigger, pressing E opens panelCrew, whose
 * buttons call Reclutar, Rechazar, changeFaction or changeMap. Reclutar tests each enabled
 * requirement flag against PlayerStats. On a pass it spawns crewMember here, shows the acceptance
 * line and destroys itself; on a failure it shows the rejection line. Money, bounty and doriki
 * pass with greater-or-equal, while fighting style and faction must match exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrewRecruit : MonoBehaviour
{
    [Header("Crew Members")]
    public GameObject crewMember;
    
    [Header("Crew Panel")]
    public GameObject panelCrew;
    [Header("Crew Panel")]
    public GameObject itself;

    [Header("Requerimientos")]
    public int faccion;
    [Header("Requerimientos")]
    public int estiloDePelea;
    [Header("Requerimientos")]
    public int doriki;
    [Header("Requerimientos")]
    public int money;
    [Header("Requerimientos")]
    public int bounty;

    [Header("Exigencias")]
    public bool dinero;
    [Header("Exigencias")]
    public bool marine;
    [Header("Exigencias")]
    public bool nivelDeCombate;
    [Header("Exigencias")]
    public bool mismoEstiloDeCombate;
    [Header("Exigencias")]
    public bool bontyLevel;

    [Header("Dialogos")]
    public string dialogo;
    [Header("Dialogos")]
    public string rechazoDialogo;
    [Header("Dialogos")]
    public string aceptacionDialogo;

    [Header("UI")]
    public Text text;

    private void Start()
    {
        // Puts the opening line into the panel text before the player can open the panel.
        DialogoInicial();
    }
    void Update()
    {
        
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // GetKeyDown is true only on the frame E goes down, so each press opens the panel once
            // even though this runs on every physics step of the overlap.
            if(Input.GetKeyDown(KeyCode.E))
            {
                panelCrew.SetActive(true);
            }
        }
    }


    public void DialogoInicial()
    {
        text.text = dialogo;
    }
    public void Reclutar()
    {
        // Every enabled flag is tested in its own block. With several flags set, each passing
        // block spawns its own crew member, and the last block to run decides which line is shown.
        if(dinero)
        {
            if (PlayerStats.Instance.money >= money)
            {
                Instantiate(crewMember, transform.position, Quaternion.identity);
                text.text = aceptacionDialogo;
                Destroy(itself);
            }
            else
            {
                text.text = rechazoDialogo;
            }
        }

        // The bounty check applies only to faction 0 and is skipped when marine is also set. For
        // example, a bounty requirement of 1000 accepts a faction-0 player holding 1000 or more.
        if(bontyLevel && !marine)
        {
            if(PlayerStats.Instance.bounty >= bounty && PlayerStats.Instance.faccion == 0)
            {
                Instantiate(crewMember, transform.position, Quaternion.identity);
                text.text = aceptacionDialogo;
                Destroy(itself);
            }
            else
            {
                text.text = rechazoDialogo;
            }
        }

        if(nivelDeCombate)
        {
            if(PlayerStats.Instance.doriki >= doriki)
            {
                Instantiate(crewMember, transform.position, Quaternion.identity);
                text.text = aceptacionDialogo;
                Destroy(itself);
            }
            else
            {
                text.text = rechazoDialogo;
            }
        }
        if(mismoEstiloDeCombate)
        {
            if(PlayerStats.Instance.estiloDePelea == estiloDePelea)
            {
                Instantiate(crewMember, transform.position, Quaternion.identity);
                text.text = aceptacionDialogo;
                Destroy(itself);
            }
            else
            {
                text.text = rechazoDialogo;
            }
        }
        if (marine)
        {
            // This branch accepts faction 1, whereas the bounty branch requires faction 0.
            if(PlayerStats.Instance.faccion == 1)
            {
                Instantiate(crewMember, transform.position, Quaternion.identity);
                text.text = aceptacionDialogo;
                Destroy(itself);
            }
            else
            {
                text.text = rechazoDialogo;
            }
        }
    }
    public void Rechazar()
    {
        panelCrew.SetActive(false);
    }

    public void changeFaction(int faction)
    {
        PlayerStats.Instance.faccion = faction;
        Destroy(itself);
    }

    public void changeMap(int mapID)
    {
        // Writes the id first so it is already in place when SelectMap is called on the same
        // instance.
        MapManager.Instance.mapID = mapID;
        MapManager.Instance.SelectMap();
    }
}
