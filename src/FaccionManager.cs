/*
 * Handles the one-time choice of faction and fighting style for the spawned player. Pirate and
 * Marine write the faction number and a matching head, torso and arm sprite for the current genero
 * into PlayerStats, then call Aparence. The style methods write estiloDePelea, some call a
 * PlayerStats arm method, and each spawns its style prefab at the player. The Selected flags block
 * a second choice of the same kind. Once both Asigned flags are true, Update destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaccionManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one reachable. It still refers to this
    /// object after Update destroys it.
    /// </summary>
    public static FaccionManager instance;
    /// <summary>
    /// Refreshed every frame in Update. The style methods read its transform, so a Player-tagged
    /// object must exist by the frame before a style is chosen.
    /// </summary>
    private GameObject player;
    [Header("MaleMarineOutfit")]
    public Sprite Malemarinehead;
    [Header("MaleMarineOutfit")]
    public Sprite MalemarineArm1;
    [Header("MaleMarineOutfit")]
    public Sprite MalemarineBody;
    [Header("MalePirateOutfit")]
    public Sprite Malepiratehead;
    [Header("MalePirateOutfit")]
    public Sprite MalepirateArm1;
    [Header("MalePirateOutfit")]
    public Sprite MalepirateBody;
    [Header("FemaleMarineOutfit")]
    public Sprite Femalemarinehead;
    [Header("FemaleMarineOutfit")]
    public Sprite FemalemarineArm1;
    [Header("FemaleMarineOutfit")]
    public Sprite FemalemarineBody;
    [Header("FemalePirateOutfit")]
    public Sprite Femalepiratehead;
    [Header("FemalePirateOutfit")]
    public Sprite FemalepirateArm1;
    [Header("FemalePirateOutfit")]
    public Sprite FemalepirateBody;
    /// <summary>
    /// The Asigned flags drive self-destruction in Update, and the Selected flags stop repeat
    /// choices. Each shown method that sets one flag also sets its partner.
    /// </summary>
    [Header("SeleccionDone")]
    public bool faccionAsigned;
    [Header("SeleccionDone")]
    public bool battleStyleAsigned;
    [Header("SeleccionDone")]
    public bool faccinSelected;
    [Header("SeleccionDone")]
    public bool StyleSelected;
    [Header("BattleStyles")]
    public GameObject brawlerStyle;
    [Header("BattleStyles")]
    public GameObject swordmanStyle;
    [Header("BattleStyles")]
    public GameObject kickerStyle;
    [Header("BattleStyles")]
    public GameObject shooterStyle;
    [Header("BattleStyles")]
    public GameObject climaTactStyle;
    public void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // Clears values the Inspector may have left set, so both choices start open.
        faccionAsigned = false;
        battleStyleAsigned = false;
        faccinSelected = false;
        StyleSelected = false;
    }

    private void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Removal waits for both choices, so picking only a faction keeps the menu alive for a
        // style.
        if (faccionAsigned && battleStyleAsigned)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Faction 0 is pirate. Both genero branches are guarded by faccinSelected, so the choice is
    /// made once.
    /// </summary>
    public void Pirate()
    {
        if (!faccinSelected && PlayerStats.Instance.genero == 0)
        {
            // Only lArm1 and rArm1 are replaced; the other stored limb sprites keep their previous
            // values.
            PlayerStats.Instance.faccion = 0;
            faccionAsigned = true;
            PlayerStats.Instance.head = Malepiratehead;
            PlayerStats.Instance.torso = MalepirateBody;
            PlayerStats.Instance.lArm1 = MalepirateArm1;
            PlayerStats.Instance.rArm1 = MalepirateArm1;
            faccinSelected = true;
            // Aparence is called after the stored sprites are written, so it sees the new outfit.
            PlayerStats.Instance.Aparence();
        }
        // Reached only when the genero 0 branch did not run, since that branch sets
        // faccinSelected. A genero other than 0 or 1 selects nothing.
        if (!faccinSelected && PlayerStats.Instance.genero == 1)
        {
            PlayerStats.Instance.faccion = 0;
            faccionAsigned = true;
            PlayerStats.Instance.head = Femalepiratehead;
            PlayerStats.Instance.torso = FemalepirateBody;
            PlayerStats.Instance.lArm1 = FemalepirateArm1;
            PlayerStats.Instance.rArm1 = FemalepirateArm1;
            faccinSelected = true;
            PlayerStats.Instance.Aparence();
        }
    }
    /// <summary>
    /// Faction 1 is marine, with the same guard on both genero branches.
    /// </summary>
    public void Marine()
    {
        if (!faccinSelected && PlayerStats.Instance.genero == 0)
        {
            PlayerStats.Instance.faccion = 1;
            faccionAsigned = true;
            PlayerStats.Instance.head = Malemarinehead;
            PlayerStats.Instance.torso = MalemarineBody;
            PlayerStats.Instance.lArm1 = MalemarineArm1;
            PlayerStats.Instance.rArm1 = MalemarineArm1;
            faccinSelected = true;
            PlayerStats.Instance.Aparence();
        }
        if (!faccinSelected && PlayerStats.Instance.genero == 1)
        {
            PlayerStats.Instance.faccion = 1;
            faccionAsigned = true;
            PlayerStats.Instance.head = Femalemarinehead;
            PlayerStats.Instance.torso = FemalemarineBody;
            PlayerStats.Instance.lArm1 = FemalemarineArm1;
            PlayerStats.Instance.rArm1 = FemalemarineArm1;
            faccinSelected = true;
            PlayerStats.Instance.Aparence();
        }
    }
    /// <summary>
    /// Style codes written to estiloDePelea: sword 1, kicker 2, shooter 3, brawler 4, clima tact 5.
    /// </summary>
    public void BrawlerStyle()
    {
        if (!StyleSelected)
        {
            // Spawned at the player's current position, with no rotation.
            Instantiate(brawlerStyle, player.transform.position, Quaternion.identity);
            PlayerStats.Instance.estiloDePelea = 4;
            battleStyleAsigned = true;
            StyleSelected = true;
        }
    }
    public void SwordStyle()
    {
        if (!StyleSelected)
        {
            // Sword, shooter and clima tact each call their own PlayerStats arm method; brawler
            // and kicker call none.
            PlayerStats.Instance.ArmSword();
            PlayerStats.Instance.estiloDePelea = 1;
            Instantiate(swordmanStyle, player.transform.position, Quaternion.identity);
            battleStyleAsigned = true;
            StyleSelected = true;
        }
    }
    public void KickerStyle()
    {
        if (!StyleSelected)
        {
            StyleSelected = true;
            PlayerStats.Instance.estiloDePelea = 2;
            Instantiate(kickerStyle, player.transform.position, Quaternion.identity);
            battleStyleAsigned = true;
        }

    }
    public void ShootStyle()
    {
        if (!StyleSelected)
        {
            StyleSelected = true;
            PlayerStats.Instance.ArmGun();
            PlayerStats.Instance.estiloDePelea = 3;
            Instantiate(shooterStyle, player.transform.position, Quaternion.identity);
            battleStyleAsigned = true;
        }
    }
    public void ClimaTactStyle()
    {
        if (!StyleSelected)
        {
            StyleSelected = true;
            PlayerStats.Instance.ArmClima();
            PlayerStats.Instance.estiloDePelea = 5;
            Instantiate(climaTactStyle, player.transform.position, Quaternion.identity);
            battleStyleAsigned = true;
        }
    }
}
