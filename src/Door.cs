/*
 * Teleports the player singleton to the spawn point when the player is inside this trigger and E
 * is pressed in that frame. A door with isMarine set admits only players whose faccion is 1; any
 * other door admits everyone.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Transform spawn;
    public bool isMarine;

    void Start()
    {

    }


    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            if (!isMarine)
            {
                PlayerMove.Instance.transform.position = spawn.transform.position;
            }
            if (isMarine && PlayerStats.Instance.faccion == 1)
            {
                PlayerMove.Instance.transform.position = spawn.transform.position;
            }            
        }
    }
    /// <summary>
    /// Repeats the enter check each physics step, so a press made while already standing in the
    /// doorway is also caught.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Input.GetKeyDown(KeyCode.E))
        {
            if (!isMarine)
            {
                PlayerMove.Instance.transform.position = spawn.transform.position;
            }
            if (isMarine && PlayerStats.Instance.faccion == 1)
            {
                PlayerMove.Instance.transform.position = spawn.transform.position;
            }
        }
    }
}
