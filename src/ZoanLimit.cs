/*
 * Spawns fenixForm at the PlayerMove position in Start and times it. powerUpLimit counts up from 0
 * by frame time. Once it reaches powerUp, Update reactivates PlayerMain, turns PlayerMove on at
 * the form's position, ends the form through ZoanFormMove.Destroy and destroys itself.
 */
using UnityEngine;

public class ZoanLimit : MonoBehaviour
{
    public static ZoanLimit instance;

    public GameObject fenixForm;

    public Vector3 player;

    public Vector3 fenix;

    public float powerUpLimit;

    public float powerUp;


    public bool active;

    GameObject playerMain;

    public void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        player = PlayerMove.Instance.transform.position;
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        Instantiate(fenixForm, player, Quaternion.identity);
        active = true;
        powerUpLimit = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The spawned form's Awake runs during Instantiate in Start, so ZoanFormMove.Instance is
        // set by the first Update.
        fenix = ZoanFormMove.Instance.transform.position;
        PowerDuration();

        if (active == false)
        {
            playerMain.SetActive(true);
            PlayerMove.Instance.Activate();
            PlayerMove.Instance.transform.position = fenix;
            ZoanFormMove.Instance.Destroy();
            Destroy(gameObject);
        }
    }

    public void PowerDuration()
    {
        powerUpLimit += Time.deltaTime;
        // With powerUp 20, the form ends on the first frame the count reaches 20; each
        // IncreaseGearDuration adds 3 to the count.
        if (powerUpLimit >= powerUp) { active = false; }
    }
}
