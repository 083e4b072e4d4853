/*
 * On Start, finds which named boss object is in the scene, spawns the testCambio prefab at that
 * boss's ID in its place and deactivates the boss. Update runs a repeating timer: each time tiempo
 * reaches tiempoLimite it resets to 0 and the boss is activated again.
 */
using UnityEngine;

public class ChangeEnemy : MonoBehaviour
{
    public GameObject jefe;
    public GameObject[] testCambio;
    public float tiempo;
    public float tiempoLimite;
    public int ID;
    
    private void Start()
    {
        FindBoss();
        ChangeBoss();
    }

    private void Update()
    {
        CountDown();
    }

    public void FindBoss()
    {
        // The checks run in order with no early exit, so the last match wins; Buggy and Arlong
        // together give ID 6. With no match, jefe and ID keep their current values.
        if (GameObject.Find("Avilda2"))
        {
            jefe = GameObject.Find("Avilda2");
            ID = 1;
        }

        if (GameObject.Find("Morgan2"))
        {
            jefe = GameObject.Find("Morgan2");
            ID = 2;
        }

        if (GameObject.Find("Buggy"))
        {
            jefe = GameObject.Find("Buggy");
            ID = 3;
        }

        if (GameObject.Find("Kuro"))
        {
            jefe = GameObject.Find("Kuro");
            ID = 4;

        }

        if (GameObject.Find("DonKrieg"))
        {
            jefe = GameObject.Find("DonKrieg");
            ID = 5;

        }

        if (GameObject.Find("Arlong"))
        {
            jefe = GameObject.Find("Arlong");
            ID = 6;

        }

        if (GameObject.Find("Smoker2"))
        {
            jefe = GameObject.Find("Smoker2");
            ID = 7;
        }

        if (GameObject.Find("Tashigui"))
        {
            jefe = GameObject.Find("Tashigui");
            ID = 8;
        }
    }

    public void ChangeBoss()
    {
        // IDs of 6 or less swap without a check; 7 and 8 swap only when the player's ATK exceeds
        // BossAnimator.instance.ATK. The array is indexed by ID directly, so the prefab for
        // Avilda2 sits at index 1.
        if (ID <= 6)
        {
            Instantiate(testCambio[ID], jefe.transform.position, Quaternion.identity);
            jefe.SetActive(false);
        }
        else if (ID >= 7 && PlayerStats.Instance.ATK > BossAnimator.instance.ATK)
        {
            Instantiate(testCambio[ID], jefe.transform.position, Quaternion.identity);
            jefe.SetActive(false);
        }
    }

    public void BackToNormal()
    {
        // CountDown sets tiempo to 0 just before calling this, so that call passes the check and
        // shows the boss again.
        if (tiempo == 0)
        {
            jefe.SetActive(true);
        }
    }


    public void CountDown()
    {
        tiempo += Time.deltaTime;

        if (tiempo >= tiempoLimite)
        {
            tiempo = 0;
            BackToNormal();
        }
    }

}
