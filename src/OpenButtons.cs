/*
 * Shows a button object while a player is inside this trigger and hides it on exit. Start hides it
 * first, and the stay callback re-activates it each physics step while the player remains.
 */
using UnityEngine;

public class OpenButtons : MonoBehaviour
{
    public GameObject button;

    void Start()
    {
        button.SetActive(false);    
    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            button.SetActive(true);
        }
    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            button.SetActive(true);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            button.SetActive(false);
        }
    }
}
