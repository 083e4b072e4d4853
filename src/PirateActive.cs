/*
 * Reveals obj, which Start hides, when a player of the matching faction enters: faccion 0 if
 * pirateFaccion is set, 1 otherwise. Nothing here hides it again.
 */
using UnityEngine;

public class PirateActive : MonoBehaviour
{
    public GameObject obj;
    public bool pirateFaccion;

    void Start()
    {
        obj.SetActive(false);
    }

    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (pirateFaccion)
            {
                if (PlayerStats.Instance.faccion == 0)
                {
                    obj.SetActive(true);
                }
            }
            if (!pirateFaccion)
            {
                if (PlayerStats.Instance.faccion == 1)
                {
                    obj.SetActive(true);
                }
            }
        }
    }
}
