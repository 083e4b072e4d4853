using UnityEngine;
using UnityEngine.UI;
using TMPro;

// change map when player dead num of times
public class DeathMapCountDown : MonoBehaviour
{
    // self explanatory
    [Header("Map")]
    public int mapTP;
    [Header("Muertes y Facciones")]
    public int maxDeaths;
    public int faccion;
    [Header("UI")]
    public Image imgFaccion;
    public Sprite pirateLogo;
    public Sprite MarineLogo;
    public Text vidasTxt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //replace faccion
        if (faccion == 1)
        {
            imgFaccion.sprite = pirateLogo;
        }
        if (faccion == 2)
        {
            imgFaccion.sprite = MarineLogo;
        }

        // death counter UI
        vidasTxt.text = PlayerStats.Instance.deats.ToString() + "/" + maxDeaths.ToString();

        // if player dead with this faccion and this number more times, TP to x map.

        if(PlayerStats.Instance.faccion == 0 && faccion == 2 && PlayerStats.Instance.deats >= maxDeaths)
        {
            MapManager.Instance.mapID = mapTP;
            MapManager.Instance.SelectMap();
        }

        if (PlayerStats.Instance.faccion == 1 && faccion == 1 && PlayerStats.Instance.deats >= maxDeaths)
        {
            MapManager.Instance.mapID = mapTP;
            MapManager.Instance.SelectMap();
        }
    }

}
