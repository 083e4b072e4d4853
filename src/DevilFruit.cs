/*
 * Rolls one of 35 fruits when the object starts, shows its name and sprite in the UI, and stores
 * the rolled number in devilFruitID. After that, one of two public actions consumes the object.
 * getDevilFruit spawns the prefab that matches devilFruitID, destroys this object and adds one to
 * PlayerStats.Instance.akumaNoMi. DontEat adds 20000 money instead and destroys the object.
 * RandomItem must run before getDevilFruit, since the ID is the only link between the fruit on
 * display and the prefab spawned. The text-and-sprite branches and the prefab branches share that
 * ID and have to be kept in step by hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevilFruit : MonoBehaviour
{
    /// <summary>
    /// Label that RandomItem fills with the rolled fruit's name. It must be assigned, since every
    /// branch writes to it.
    /// </summary>
    public Text devilFruitText;

    /// <summary>
    /// Prefabs for getDevilFruit, one per ID. Which ID picks which field is set only by the
    /// branches there, not by the order of these fields.
    /// </summary>
    [Header("DevilFruits")]
    public GameObject GomuGomu;
    [Header("DevilFruits")]
    public GameObject FenixFenix;
    [Header("DevilFruits")]
    public GameObject DragonDragon;
    [Header("DevilFruits")]
    public GameObject MaguMagu;
    [Header("DevilFruits")]
    public GameObject DoruDoru;
    [Header("DevilFruits")]
    public GameObject guraGura;
    [Header("DevilFruits")]
    public GameObject yamiYami;
    [Header("DevilFruits")]
    public GameObject soruSoru;
    [Header("DevilFruits")]
    public GameObject hieHie;
    [Header("DevilFruits")]
    public GameObject kagekage;
    [Header("DevilFruits")]
    public GameObject pikaPika;
    [Header("DevilFruits")]
    public GameObject jikiJiki;
    [Header("DevilFruits")]
    public GameObject alosaurio;
    [Header("DevilFruits")]
    public GameObject nikyuNikyu;
    [Header("DevilFruits")]
    public GameObject opeOpe;
    [Header("DevilFruits")]
    public GameObject goroGoro;
    [Header("DevilFruits")]
    public GameObject dokuDoku;
    [Header("DevilFruits")]
    public GameObject waraWara;
    [Header("DevilFruits")]
    public GameObject utaUta;
    [Header("DevilFruits")]
    public GameObject itoIto;
    [Header("DevilFruits")]
    public GameObject bariBari;
    [Header("DevilFruits")]
    public GameObject meroMero;
    [Header("DevilFruits")]
    public GameObject sunaSuna;
    [Header("DevilFruits")]
    public GameObject hanaHana;
    [Header("DevilFruits")]
    public GameObject meraMera;
    [Header("DevilFruits")]
    public GameObject shiroShiro;
    [Header("DevilFruits")]
    public GameObject toshiToshi;
    [Header("DevilFruits")]
    public GameObject ryuPtedodactilo;
    [Header("DevilFruits")]
    public GameObject baraBara;
    [Header("DevilFruits")]
    public GameObject zushiZushi;
    [Header("DevilFruits")]
    public GameObject mokuMoku;
    [Header("DevilFruits")]
    public GameObject horoHoro;
    [Header("DevilFruits")]
    public GameObject horuHoru;
    [Header("DevilFruits")]
    public GameObject mochiMochi;
    [Header("DevilFruits")]
    public GameObject nekoNekoLeopard;

    /// <summary>
    /// Number of the last roll, from 1 to maxInt, which getDevilFruit reads to choose a prefab.
    /// Being public, it is serialized, so its Inspector value stands until Start's roll replaces
    /// it.
    /// </summary>
    public int devilFruitID;

    /// <summary>
    /// UI image whose sprite RandomItem swaps to match the rolled fruit.
    /// </summary>
    [Header("DevilFruits")]
    public Image image;
    /// <summary>
    /// Sprites shown per ID. Declaration order differs from ID order: ID 2 uses toriToriPhoenix and
    /// ID 3 uses UoUoNoMi, so follow the branches in RandomItem, not this list.
    /// </summary>
    public Sprite GomuGomuNoMi;
    public Sprite UoUoNoMi;
    public Sprite maguMaguNoMi;
    public Sprite toriToriPhoenix;
    public Sprite doruDoruNoMi;
    public Sprite guraguraNoMi;
    public Sprite yamiYamiNoMi;
    public Sprite soruSoruNoMi;
    public Sprite hieHieNoMi;
    public Sprite kageKageNoMi;
    public Sprite pikaPikaNoMi;
    public Sprite jikiJikiNoMi;
    public Sprite RyouAlosaurio;
    public Sprite NikyuNikyuNoMI;
    public Sprite OpeOpeNoMi;
    public Sprite goroGoroNoMi;
    public Sprite dokuDokuNoMi;
    public Sprite waraWaraNoMi;
    public Sprite utautaNoMi;
    public Sprite itoitoNoMi;
    public Sprite bariBariNoMi;
    public Sprite meroMeronoMi;
    public Sprite sunaSunaNoMi;
    public Sprite hanaHananoMi;
    public Sprite meraMeraNoMi;
    public Sprite shiroShiroNoMi;
    public Sprite toshiToshiNoMi;
    public Sprite ryuryuPtedodactilo;
    public Sprite baraBaraNoMi;
    public Sprite zushiZushiNoMi;
    public Sprite mokuMokuNoMi;
    public Sprite horoHoroNoMi;
    public Sprite horuHoruNoMi;
    public Sprite mochiMochiNoMi;
    public Sprite nekoNekoNoMiLeopard;

    /// <summary>
    /// Rolls over all 35 defined fruits as soon as the object starts, so the name, sprite and ID
    /// are set from the first frame.
    /// </summary>
    void Start()
    {
        RandomItem(35);
    }

    void Update()
    {
    }

    /// <summary>
    /// Picks a value with Random.Range(int, int), whose upper bound is exclusive, so adding 1 makes
    /// maxInt reachable. Example: maxInt 35 gives Range(1, 36), an integer from 1 to 35 with equal
    /// odds. A smaller maxInt limits the roll to the first fruits. With maxInt 0 the call becomes
    /// Range(1, 1), which returns 1. A value above 35 matches no branch, leaving text, sprite and
    /// ID as they were.
    /// </summary>
    public void RandomItem(int maxInt)
    {
        int value = Random.Range(1, maxInt + 1);

        // The checks are separate ifs rather than else-if, but the value equals at most one
        // number, so at most one block runs. Each block sets ID, text and sprite together. Adding
        // a fruit means adding a branch here, a prefab branch in getDevilFruit and raising the 35
        // passed in Start.
        if (value == 1)
        {
            devilFruitID = value;
            // The name is a plain string shown as written; changing it affects only the label, not
            // which prefab spawns.
            devilFruitText.text = "Gomu Gomu no Mi";
            // A sprite field left unassigned sets the image's sprite to null here rather than
            // failing.
            image.sprite = GomuGomuNoMi;
        }
        if (value == 2)
        {
            devilFruitID = value;
            // ID 2 shows toriToriPhoenix, and getDevilFruit spawns FenixFenix for it.
            devilFruitText.text = "Tori Tori no Mi, Model: Phoenix";
            image.sprite = toriToriPhoenix;
        }
        if (value == 3)
        {
            devilFruitID = value;
            // ID 3 shows UoUoNoMi, and getDevilFruit spawns DragonDragon for it.
            devilFruitText.text = "Fruta Uo Uo: Seiryu Model";
            image.sprite = UoUoNoMi;
        }
        if (value == 4)
        {
            devilFruitID = value;
            devilFruitText.text = "Magu Magu no Mi";
            image.sprite = maguMaguNoMi;
        }
        if (value == 5)
        {
            devilFruitID = value;
            devilFruitText.text = "Doru Doru no Mi";
            image.sprite = doruDoruNoMi;
        }
        if (value == 6)
        {
            devilFruitID = value;
            devilFruitText.text = "Gura Gura No Mi";
            image.sprite = guraguraNoMi;
        }
        if (value == 7)
        {
            devilFruitID = value;
            devilFruitText.text = "Yami Yami No Mi";
            image.sprite = yamiYamiNoMi;
        }
        if (value == 8)
        {
            devilFruitID = value;
            devilFruitText.text = "Soru Soru No Mi";
            image.sprite = soruSoruNoMi;
        }
        if (value == 9)
        {
            devilFruitID = value;
            devilFruitText.text = "Hie Hie No Mi";
            image.sprite = hieHieNoMi;
        }
        if (value == 10)
        {
            devilFruitID = value;
            devilFruitText.text = "Kage Kage No Mi";
            image.sprite = kageKageNoMi;
        }
        if (value == 11)
        {
            devilFruitID = value;
            devilFruitText.text = "Pika Pika No Mi";
            image.sprite = pikaPikaNoMi;
        }
        if (value == 12)
        {
            devilFruitID = value;
            devilFruitText.text = "Jiki Jiki No Mi";
            image.sprite = jikiJikiNoMi;
        }
        if (value == 13)
        {
            devilFruitID = value;
            // ID 13 shows RyouAlosaurio and spawns alosaurio.
            devilFruitText.text = "Ryou Ryou No Mi: Alosauro Model";
            image.sprite = RyouAlosaurio;
        }
        if (value == 14)
        {
            devilFruitID = value;
            devilFruitText.text = "Nikyu Nikyu No Mi";
            image.sprite = NikyuNikyuNoMI;
        }
        if (value == 15)
        {
            devilFruitID = value;
            devilFruitText.text = "Ope Ope No Mi";
            image.sprite = OpeOpeNoMi;
        }
        if (value == 16)
        {
            devilFruitID = value;
            devilFruitText.text = "Goro Goro No Mi";
            image.sprite = goroGoroNoMi;
        }
        if (value == 17)
        {
            devilFruitID = value;
            devilFruitText.text = "Doku Doku No Mi";
            image.sprite = dokuDokuNoMi;
        }
        if (value == 18)
        {
            devilFruitID = value;
            devilFruitText.text = "Wara Wara No Mi";
            image.sprite = waraWaraNoMi;
        }
        if (value == 19)
        {
            devilFruitID = value;
            devilFruitText.text = "Uta Uta No Mi";
            image.sprite = utautaNoMi;
        }
        if (value == 20)
        {
            devilFruitID = value;
            devilFruitText.text = "Ito Ito No Mi";
            image.sprite = itoitoNoMi;
        }
        if (value == 21)
        {
            // Here the text is set before the ID; within one block the order has no effect.
            devilFruitText.text = "Bari Bari No Mi";
            devilFruitID = value;
            image.sprite = bariBariNoMi;
        }
        if (value == 22)
        {
            devilFruitID = value;
            devilFruitText.text = "Mero Mero No Mi";
            image.sprite = meroMeronoMi;
        }
        if (value == 23)
        {
            devilFruitID = value;
            devilFruitText.text = "Suna Suna No Mi";
            image.sprite = sunaSunaNoMi;
        }
        if (value == 24)
        {
            devilFruitID = value;
            devilFruitText.text = "Hana Hana No Mi";
            image.sprite = hanaHananoMi;
        }
        if (value == 25)
        {
            devilFruitID = value;
            devilFruitText.text = "Mera Mera No Mi";
            image.sprite = meraMeraNoMi;
        }
        if (value == 26)
        {
            devilFruitID = value;
            devilFruitText.text = "Shiro Shiro No Mi";
            image.sprite = shiroShiroNoMi;
        }
        if (value == 27)
        {
            devilFruitID = value;
            devilFruitText.text = "Toshi Toshi No Mi";
            image.sprite = toshiToshiNoMi;
        }
        if (value == 28)
        {
            devilFruitID = value;
            // ID 28 shows ryuryuPtedodactilo and spawns ryuPtedodactilo.
            devilFruitText.text = "Ryou Ryou No Mi: Pteranodon Model";
            image.sprite = ryuryuPtedodactilo;
        }
        if (value == 29)
        {
            devilFruitID = value;
            devilFruitText.text = "Bara Bara No Mi";
            image.sprite = baraBaraNoMi;
        }
        if (value == 30)
        {
            devilFruitID = value;
            devilFruitText.text = "Zushi Zushi No Mi";
            image.sprite = zushiZushiNoMi;
        }
        if (value == 31)
        {
            devilFruitID = value;
            devilFruitText.text = "Moku Moku No Mi";
            image.sprite = mokuMokuNoMi;
        }
        if (value == 32)
        {
            devilFruitID = value;
            devilFruitText.text = "Horo Horo No Mi";
            image.sprite = horoHoroNoMi;
        }
        if (value == 33)
        {
            devilFruitID = value;
            devilFruitText.text = "Horu Horu No Mi";
            image.sprite = horuHoruNoMi;
        }
        if (value == 34)
        {
            devilFruitID = value;
            devilFruitText.text = "Mochi Mochi No Mi";
            image.sprite = mochiMochiNoMi;
        }
        if (value == 35)
        {
            devilFruitID = value;
            devilFruitText.text = "Neko Neko No Mi: model Leopard";
            image.sprite = nekoNekoNoMiLeopard;
        }
    }

    /// <summary>
    /// Turns the rolled ID into a world object. The matching prefab is instantiated at this
    /// object's position with no rotation and no parent, so it outlives this object. The branches
    /// mirror RandomItem one for one. For an ID outside 1 to 35 no branch matches and nothing is
    /// spawned, yet this object is still destroyed and the counter still rises.
    /// </summary>
    public void getDevilFruit()
    {
        if (devilFruitID == 1)
        {
            // Instantiate throws when given a null prefab, so every prefab slot for a reachable ID
            // must be assigned.
            Instantiate(GomuGomu, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 2)
        {
            Instantiate(FenixFenix, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 3)
        {
            Instantiate(DragonDragon, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 4)
        {
            Instantiate(MaguMagu, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 5)
        {
            Instantiate(DoruDoru, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 6)
        {
            Instantiate(guraGura, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 7)
        {
            Instantiate(yamiYami, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 8)
        {
            Instantiate(soruSoru, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 9)
        {
            Instantiate(hieHie, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 10)
        {
            Instantiate(kagekage, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 11)
        {
            Instantiate(pikaPika, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 12)
        {
            Instantiate(jikiJiki, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 13)
        {
            Instantiate(alosaurio, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 14)
        {
            Instantiate(nikyuNikyu, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 15)
        {
            Instantiate(opeOpe, transform.position, Quaternion.identity);
        }
        // Example: after a roll of 16 the label reads Goro Goro No Mi, and only this branch runs.
        if (devilFruitID == 16)
        {
            Instantiate(goroGoro, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 17)
        {
            Instantiate(dokuDoku, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 18)
        {
            Instantiate(waraWara, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 19)
        {
            Instantiate(utaUta, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 20)
        {
            Instantiate(itoIto, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 21)
        {
            Instantiate(bariBari, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 22)
        {
            Instantiate(meroMero, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 23)
        {
            Instantiate(sunaSuna, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 24)
        {
            Instantiate(hanaHana, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 25)
        {
            Instantiate(meraMera, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 26)
        {
            Instantiate(shiroShiro, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 27)
        {
            Instantiate(toshiToshi, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 28)
        {
            Instantiate(ryuPtedodactilo, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 29)
        {
            Instantiate(baraBara, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 30)
        {
            Instantiate(zushiZushi, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 31)
        {
            Instantiate(mokuMoku, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 32)
        {
            Instantiate(horoHoro, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 33)
        {
            Instantiate(horuHoru, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 34)
        {
            Instantiate(mochiMochi, transform.position, Quaternion.identity);
        }
        if (devilFruitID == 35)
        {
            Instantiate(nekoNekoLeopard, transform.position, Quaternion.identity);
        }
        // Unity delays the actual destruction until the end of the current frame, so the line
        // after this still runs.
        Destroy(gameObject);
        // Counts every fruit taken through this method; DontEat leaves it unchanged.
        PlayerStats.Instance.akumaNoMi += 1;
    }

    /// <summary>
    /// Declines the fruit: adds a fixed 20000 money and removes the object without spawning
    /// anything or touching devilFruitID.
    /// </summary>
    public void DontEat()
    {
        PlayerStats.Instance.money += 20000;
        Destroy(gameObject);
    }
}
