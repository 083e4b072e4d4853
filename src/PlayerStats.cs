/*
 * Central player state, reached through PlayerStats.Instance. It holds life, stamina, attack and
 * defence, faction, fighting style, fruit, doriki, money, bounty and crew count, which the UI,
 * crew, movement and projectile scripts read and change. Start applies the body sprites and copies
 * the total attack and defence into the working values. Update handles death, shows the weapon
 * matching the fighting style and copies the map id from Map.instance. Damage arrives through
 * OnTriggerEnter2D on EnemyATK contact, which calls LoseLP.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public static PlayerStats Instance;

    [Header("Stats")]
    public float damage;
    [Header("Stats")]
    public float TotalLP;
    [Header("Stats")]
    public float LP;
    [Header("Stats")]
    public float totalStamina;
    [Header("Stats")]
    public float stamina;
    [Header("Stats")]
    public float totalATK;
    [Header("Stats")]
    public float ATK;
    [Header("Stats")]
    public float totalDEF;
    [Header("Stats")]
    public float DEF;

    [Header("Tripulation")]
    public int tripulationNumber;

    /// <summary>
    /// Static so it can be read without an instance; refreshed from Map.instance every frame.
    /// </summary>
    public static int mapID;

    [Header("BodyPart Sprites")]
    public SpriteRenderer headSprite;
    [Header("BodyPart Sprites")]
    public SpriteRenderer torsoSprite;
    [Header("BodyPart Sprites")]
    public SpriteRenderer rArmSprite1;
    [Header("BodyPart Sprites")]
    public SpriteRenderer rArmSprite2;
    [Header("BodyPart Sprites")]
    public SpriteRenderer lArmSprite1;
    [Header("BodyPart Sprites")]
    public SpriteRenderer lArmSprite2;
    [Header("BodyPart Sprites")]
    public SpriteRenderer rLegSprite1;
    [Header("BodyPart Sprites")]
    public SpriteRenderer rLegSprite2;
    [Header("BodyPart Sprites")]
    public SpriteRenderer lLegSprite1;
    [Header("BodyPart Sprites")]
    public SpriteRenderer lLegSprite2;
    [Header("BodyPart Sprites")]
    public SpriteRenderer suplement;

    [Header("Sprites")]
    public Sprite head;
    [Header("Sprites")]
    public Sprite torso;
    [Header("Sprites")]
    public Sprite rArm1;
    [Header("Sprites")]
    public Sprite rArm2;
    [Header("Sprites")]
    public Sprite lArm1;
    [Header("Sprites")]
    public Sprite lArm2;
    [Header("Sprites")]
    public Sprite rLeg1;
    [Header("Sprites")]
    public Sprite rLeg2;
    [Header("Sprites")]
    public Sprite lLeg1;
    [Header("Sprites")]
    public Sprite lLeg2;
    [Header("Sprites")]
    public Sprite suplementitem;

    [Header("Objects")]
    public GameObject sword;
    [Header("Objects")]
    public GameObject gun;
    [Header("Objects")]
    public GameObject climaTact;
    [Header("Objects")]
    public GameObject suplementSprite;
    [Header("Objects")]
    public GameObject attackCircle;

    GameObject rigthArm;
    [Header("Genero")]
    public int genero;

    [Header("Facciones")]
    public int faccion;

    [Header("Estilo de Pelea")]
    public int estiloDePelea;

    [Header("AkumaNoMi")]
    public int akumaNoMi;
    public bool logiaAkumaNoMi;
    public int frutEated;

    [Header("doriki")]
    public int doriki;
    public bool haki;

    [Header("Money")]
    public long money;

    [Header("Bounty")]
    public long bounty;

    [Header("Ship")]
    public int shipSize;

    public Sprite estrivor;
    public Sprite mascara;

    [Header("Muertes")]
    public int deats;


    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        logiaAkumaNoMi = false;
        frutEated = 0;
        Aparence();
        DEF = totalDEF;
        ATK = totalATK;
    }
    void Update()
    {
        if(VSMode.vSMode.battleMode)
        {
            // Destroy takes effect after this Update, so the respawn block below still runs in the
            // same frame.
            if(LP <= 0)
            {
                Destroy(this.gameObject);
            }
        }

        // PlayerSpawnPoint refills LP, so a death is counted once and not again on the next frame.
        if (LP <= 0)
        {
            deats++;
            PlayerSpawnPoint(14);
        }

        // Weapons are only switched on here; changing the style later does not hide one already
        // shown.
        if (estiloDePelea == 1)
        {
            sword.SetActive(true);
        }
        if(estiloDePelea == 3)
        {
            gun.SetActive(true);
        }

        if(akumaNoMi >= 2)
        {
            logiaAkumaNoMi = false;
        }

        mapID = Map.instance.mapID;
    }

    public void Aparence()
    {
        headSprite.sprite = head;
        torsoSprite.sprite = torso;
        rArmSprite1.sprite = rArm1;
        rArmSprite2.sprite = rArm2;
        lArmSprite1.sprite = lArm1;
        lArmSprite2.sprite = lArm2;
        rLegSprite1.sprite = rLeg1;
        rLegSprite2.sprite = rLeg2;
        lLegSprite1.sprite = lLeg1;
        lLegSprite2.sprite = lLeg2;

        // The suplement renderer is set only when genero is 1; otherwise it keeps whatever sprite
        // it had.
        if(genero == 1)
        {
            suplement.sprite = suplementitem;
        }
    }

    public void LoseLP()
    {
        if(!logiaAkumaNoMi)
        {
            // Guarding with C and totalDEF 10: a hit of 15 gives damage -5, which takes 5 LP and
            // causes knockback. A hit of 8 gives 2, and nothing happens.
            if (Input.GetKey(KeyCode.C))
            {
                damage = totalDEF - BossProyectil.Instance.damage;

                if (damage < 0)
                {
                    LP = LP + damage;
                    PlayerMove.Instance.KnockBack();
                }
            }

            // Without guarding, the full projectile damage is taken.
            if (!Input.GetKey(KeyCode.C))
            {
                LP = LP - BossProyectil.Instance.damage;
                PlayerMove.Instance.KnockBack();
            }
        }
        
        // With logiaAkumaNoMi set, the block above is skipped, and hits hurt only when the
        // projectile has haki.
        if(logiaAkumaNoMi && BossProyectil.Instance.hasHaki)
        {
            if (Input.GetKey(KeyCode.C))
            {
                damage = totalDEF - BossProyectil.Instance.damage;

                if (damage < 0)
                {
                    LP = LP + damage;
                    PlayerMove.Instance.KnockBack();
                }
            }

            if (!Input.GetKey(KeyCode.C))
            {
                LP = LP - BossProyectil.Instance.damage;
                PlayerMove.Instance.KnockBack();
            }
        }    
    }


    public void PlayerSpawnPoint(int maxInt)
    {
        transform.position = Map.instance.startPosition.transform.position;

        LP = TotalLP;
        stamina = totalStamina;
        // Random.Range with int arguments excludes the upper bound, so maxInt 14 yields a value
        // from 1 to 14.
        int randomInt = Random.Range(1, maxInt + 1);
    }

    public void ArmGun()
    {
        // Each Arm method spawns its prefab at the GunArm position without parenting it.
        rigthArm = GameObject.FindGameObjectWithTag("GunArm");

        Instantiate(gun, rigthArm.transform.position, Quaternion.identity);
    }
    public void ArmSword()
    {
        rigthArm = GameObject.FindGameObjectWithTag("GunArm");

        Instantiate(sword, rigthArm.transform.position, Quaternion.identity);
    }
    public void ArmClima()
    {
        rigthArm = GameObject.FindGameObjectWithTag("GunArm");

        Instantiate(climaTact, rigthArm.transform.position, Quaternion.identity);
    }


    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "EnemyATK")
        {
            // The damage comes from BossProyectil.Instance, not from the collider that was hit.
            LoseLP();
        }
    }
}
