/*
 * Runs a gear-based ability set for the player. Each frame Update checks key combinations and
 * clamps gears to limitGears. It then sets the speed and totalATK fixed by the current gear (gears
 * 1 to 3 always, 4 and 5 only with haki) and runs the moves enabled by desbloqueables. GearUp
 * raises the gear and starts a timer, and GearDuration counts powerUpLimit up to powerUp, then
 * drops back to gear 1 and calls PlayerStats.Instance.Aparence. With haki, gears 4 and 5 swap body
 * sprites by PlayerStats.genero, and gear 5 also checks two extra moves. Doriki spent through the
 * upgrade panel unlocks moves, raises the gear cap and lengthens the boost.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class GomuGomuNoMi : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the last instance whose Awake ran.
    /// </summary>
    public static GomuGomuNoMi instance;
    private Animator m_Animator;
    [Header("Objects")]
    public int desbloqueables;
    public GameObject pistolGum;
    public GameObject stamp;
    public GameObject gattling;
    public GameObject redHawk;
    public GameObject eyePopOut;
    public GameObject gomuGround;
    private GameObject AttackCircle;
    private GameObject player;
    private GameObject playerMain;
    private GameObject enemy;
    [Header("Gear 4 Male")]
    public Sprite torsoG4;
    public Sprite Arm1G4;
    public Sprite Arm2G4;
    [Header("Gear 4 Female")]
    public Sprite FtorsoG4;
    public Sprite FArm1G4;
    public Sprite FArm2G4;
    [Header("Gear 5 Male")]
    public Sprite headG5;
    public Sprite torsoG5;
    public Sprite Arm1G5;
    public Sprite Arm2G5;
    public Sprite Leg1G5;
    [Header("Gear 5 Female")]
    public Sprite FheadG5;
    public Sprite FhairG5;
    public Sprite FtorsoG5;
    public Sprite FArm1G5;
    [Header("GearPower")]
    public float powerUpLimit;
    [Header("GearPower")]
    public float powerUp;
    public bool active;
    /// <summary>
    /// Current gear. Start and GearDuration set it to 1, GearUp raises it, and Update clamps it to
    /// limitGears.
    /// </summary>
    public int gears;
    /// <summary>
    /// Gear cap that IncreaseGear raises up to 5. If it is below 1, the clamp in Update drops gears
    /// below 1 and no gear block matches, so speed and totalATK keep their last values.
    /// </summary>
    public int limitGears;
    [Header("UI")]
    public GameObject upgradePanel;
    [Header("UI")]
    public GameObject button1;
    [Header("UI")]
    public GameObject button2;
    [Header("UI")]
    public GameObject button3;
    [Header("UI")]
    public GameObject increaseGear;
    [Header("UI")]
    public GameObject increaseGearDuration;
    public bool openPanel;
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        gears = 1;
        AttackCircle = PlayerStats.Instance.attackCircle;
        player = GameObject.FindGameObjectWithTag("Player");
        playerMain = GameObject.FindGameObjectWithTag("PlayerMain");
        transform.parent = playerMain.transform;
        active = false;
    }
    void Update()
    {
        GomuNoPistol();
        // Changing gears needs the third unlock and positive stamina.
        if(desbloqueables>=3 && PlayerStats.Instance.stamina > 0)
        {
            GearUp();
        }

         if(gears > limitGears)
        {
            gears = limitGears;
        }
        // These blocks rewrite speed and totalATK every frame. That overrides the speed of 0 set
        // by Pistol in the same frame, and the attack bonuses set by Stamp and Gattling (which run
        // after them) on the next frame.
        if(gears==1)
        {
            PlayerMove.Instance.speed = 5;
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK;
        }
        if(gears==2)
        {
            PlayerMove.Instance.speed = 8;
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+5;
        }
        if(gears==3)
        {
            PlayerMove.Instance.speed = 5;
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+10;
        }
        // At gear 4 or 5 without haki no block matches, so speed and totalATK stay as last set and
        // no sprites change.
        if(gears==4&&PlayerStats.Instance.haki)
        {
            PlayerMove.Instance.speed = 6;
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+20;
            Gear4();
        }
        // With haki at gear 5, Gear5 also checks EyePopOut and GroundGum.
        if(gears>=5&&PlayerStats.Instance.haki)
        {
            PlayerMove.Instance.speed = 8;
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+50;
            Gear5();
        }
        // Stamp unlocks at level 1 and Gattling at level 2, and both also need positive stamina.
        if(desbloqueables>=1 && PlayerStats.Instance.stamina > 0)
        {
            StampGattling();
        }
        if(desbloqueables>=2 && PlayerStats.Instance.stamina > 0)
        {
            Gattling();
        }
        // Destroy is deferred to the end of the frame, so GearDuration may still run once below.
        if(PlayerStats.Instance.akumaNoMi>=2)
        {
            powerUp = 0;
            Destroy(gameObject);
        }
        if(active==true)
        {
            GearDuration();
        }
    }
    public void GomuNoPistol()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Needs the player grounded, S pressed this frame and an arrow held. It costs no stamina
        // and needs no unlock.
        if(Input.GetKeyDown(KeyCode.S)&&PlayerAnimator.instance.grounded == true &&Input.GetKey(KeyCode.RightArrow) ||Input.GetKeyDown(KeyCode.S)&&PlayerAnimator.instance.grounded == true &&Input.GetKey(KeyCode.LeftArrow))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 1);
            AttackCircle.SetActive(true);
            PlayerMove.Instance.speed = 0;
            // These checks are independent, not else-if. Gear 2 with haki spawns both a pistol and
            // a red hawk, and gear 4 spawns a scale-5 red hawk even without haki. Gear 1 or lower
            // gives a scale-1 pistol, gear 3 scale 5 and gear 5 scale 15.
            if(gears<=2)
            {
            GameObject copy = Instantiate(pistolGum, AttackCircle.transform.position, Quaternion.identity);
            copy.transform.localScale = new Vector3(1,1,1);
            } 
            if(gears==2&&PlayerStats.Instance.haki)
            {
            GameObject copy = Instantiate(redHawk, AttackCircle.transform.position, Quaternion.identity);
            copy.transform.localScale = new Vector3(1,1,1);
            } 
            if(gears==3)
            {
            GameObject copy = Instantiate(pistolGum, AttackCircle.transform.position, Quaternion.identity);
            copy.transform.localScale = new Vector3(5,5,5);
            } 
            if(gears==4)
            {
            GameObject copy = Instantiate(redHawk, AttackCircle.transform.position, Quaternion.identity);
            copy.transform.localScale = new Vector3(5,5,5);
            } 
            if(gears==5)
            {
            GameObject copy = Instantiate(pistolGum, AttackCircle.transform.position, Quaternion.identity);
            copy.transform.localScale = new Vector3(15,15,15);
            } 

        }
    }
    /// <summary>
    /// Each Q press below limitGears starts the gear timer and moves up one gear, costing 15 stamina.
    /// </summary>
    public void GearUp() // Next gear
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKeyDown(KeyCode.Q) && gears < limitGears)
        {
            // powerUpLimit is not reset here, so moving up a gear during a boost keeps the time
            // already counted.
            active = true;
            gears++;
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -15;
        }
    }
    public void StampGattling()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Fires when S is pressed while airborne. Gears below 3 give scale 1 and gear 3 gives
        // scale 5, while gears 4 and 5 keep the prefab's own scale.
        if(Input.GetKeyDown(KeyCode.S)&& PlayerAnimator.instance.grounded == false)
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 2);
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -20;  
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+20;
                        
            GameObject copy = Instantiate(stamp, AttackCircle.transform.position, Quaternion.identity);
            if(gears<3)
            {
            copy.transform.localScale = new Vector3(1,1,1);
            }
            if(gears==3)
            {
            copy.transform.localScale = new Vector3(5,5,5);
            }       
            
        }
    }
    public void Gattling()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // GetKey on both keys fires every frame they are held, spending 5 stamina and spawning one
        // instance each frame. At 60 frames per second that is 300 stamina a second, until stamina
        // reaches 0 and Update stops calling this. Pressing S in the air with C held also triggers
        // StampGattling in the same frame.
        if(Input.GetKey(KeyCode.S)&&Input.GetKey(KeyCode.C))
        {
            m_Animator.SetBool("AkumaAttack", true);
            m_Animator.SetInteger("Type", 1);
            m_Animator.SetInteger("NumberAttack", 3);
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -5;  
            PlayerStats.Instance.totalATK=PlayerStats.Instance.ATK+50;
                        
            GameObject copy = Instantiate(gattling, AttackCircle.transform.position, Quaternion.identity);
            if(gears<3)
            {
            copy.transform.localScale = new Vector3(1,1,1);
            }
            if(gears==3)
            {
            copy.transform.localScale = new Vector3(5,5,5);
            }       
            
        }
    }
    public void GroundGum()
    {
        m_Animator = PlayerAnimator.instance.anim;
        // Reached only from Gear5, which Update does not gate on stamina, so this can spend
        // stamina that is already at or below zero. The ground spawns at the attack circle and is
        // then moved to 0.2 below the player.
        if(Input.GetKey(KeyCode.W)&&Input.GetKeyDown(KeyCode.DownArrow))
        {
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -20;  
            GameObject ground = Instantiate(gomuGround, AttackCircle.transform.position, Quaternion.identity);
            ground.transform.position = new Vector3(player.transform.position.x, player.transform.position.y-0.2f, player.transform.position.z);
        }
    }
    public void EyePopOut()
    {
        m_Animator = PlayerAnimator.instance.anim;
        if(Input.GetKey(KeyCode.W)&&Input.GetKeyDown(KeyCode.C))
        {
            // Targets whichever object FindGameObjectWithTag returns first for Enemy. With none,
            // nothing is spent or spawned.
            enemy = GameObject.FindGameObjectWithTag("Enemy");
            if(enemy != null)
            {
            PlayerStats.Instance.stamina =  PlayerStats.Instance.stamina -10;  
            Instantiate(eyePopOut, enemy.transform.position, Quaternion.identity);           
            }
        }
    }
    public void GearDuration()
    {
        powerUpLimit+=Time.deltaTime;
        // The test is strictly greater, so with powerUp at 10 the boost ends on the first frame
        // after 10 seconds of counted time. Setting gears to 1 lets the next Update's gear 1 block
        // restore speed 5 and set totalATK to ATK.
        if(powerUpLimit > powerUp)
        {
            powerUpLimit = 0f;
            gears = 1;
            active = false;
            PlayerStats.Instance.Aparence();
        }
    }
    public void Gear4()
    {
        // genero 0 takes the sprites under the male headers and 1 the female ones, and any other
        // value changes nothing. Update calls this every frame at gear 4, so the sprites are
        // reapplied for as long as that gear lasts.
        if(PlayerStats.Instance.genero==0)
        {
            PlayerStats.Instance.rArmSprite1.sprite = Arm1G4;
            PlayerStats.Instance.rArmSprite2.sprite = Arm2G4;
            PlayerStats.Instance.lArmSprite1.sprite = Arm1G4;
            PlayerStats.Instance.lArmSprite2.sprite = Arm2G4;
            PlayerStats.Instance.torsoSprite.sprite = torsoG4;
        }
        if(PlayerStats.Instance.genero==1)
        {
            PlayerStats.Instance.rArmSprite1.sprite = FArm1G4;
            PlayerStats.Instance.rArmSprite2.sprite = FArm2G4;
            PlayerStats.Instance.lArmSprite1.sprite = FArm1G4;
            PlayerStats.Instance.lArmSprite2.sprite = FArm2G4;
            PlayerStats.Instance.torsoSprite.sprite = FtorsoG4;
        }
    }
    public void Gear5()
    {
         // The male set changes the arms, torso, head and first leg segments. The female set
         // changes the first arm segments, torso, head and the suplement sprite, and puts the
         // second arm segments back to PlayerStats lArm2 and rArm2.
         if(PlayerStats.Instance.genero==0)
        {
            PlayerStats.Instance.rArmSprite1.sprite = Arm1G5;
            PlayerStats.Instance.rArmSprite2.sprite = Arm2G5;
            PlayerStats.Instance.lArmSprite1.sprite = Arm1G5;
            PlayerStats.Instance.lArmSprite2.sprite = Arm2G5;
            PlayerStats.Instance.torsoSprite.sprite = torsoG5;
            PlayerStats.Instance.headSprite.sprite = headG5;
            PlayerStats.Instance.lLegSprite1.sprite = Leg1G5;
            PlayerStats.Instance.rLegSprite1.sprite = Leg1G5;
        }
         if(PlayerStats.Instance.genero==1)
        {
            PlayerStats.Instance.rArmSprite1.sprite = FArm1G5;
            PlayerStats.Instance.lArmSprite1.sprite = FArm1G5;
            PlayerStats.Instance.torsoSprite.sprite = FtorsoG5;
            PlayerStats.Instance.headSprite.sprite = FheadG5;
            PlayerStats.Instance.suplement.sprite = FhairG5;
            PlayerStats.Instance.lArmSprite2.sprite = PlayerStats.Instance.lArm2;
            PlayerStats.Instance.rArmSprite2.sprite = PlayerStats.Instance.rArm2;
        }
        // These two moves are reached only through this call, so they need gear 5 and haki but no
        // unlock level.
        GroundGum();
        EyePopOut();
    }
    public void OpenButton()
    {
        if(openPanel == false)
        {
            openPanel = true;
        }
        else
        {
            openPanel = false;
        }
        if(openPanel==true)
        {
           upgradePanel.SetActive(true);
        }
        else
        {
           upgradePanel.SetActive(false);
        }
    }
    public void UnlokeFirst()
    {
        // Levels 1 to 3 cost 150, 350 and 550 doriki, spent only when affordable. Each higher tier
        // also destroys the lower buttons.
        if(PlayerStats.Instance.doriki >= 150)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -150;
            desbloqueables = 1;
            Destroy(button1);
            
        }
    }
        public void UnlokeSecond()
    {
        if(PlayerStats.Instance.doriki >= 350)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -350;
            desbloqueables = 2;
            Destroy(button1);
            Destroy(button2);
        }
    }
    public void UnlokeThird()
    {
        if(PlayerStats.Instance.doriki >= 550)
        {
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -550;
            desbloqueables = 3;
            Destroy(button1);
            Destroy(button2);
            Destroy(button3);
        }
    }
    /// <summary>
    /// Each purchase raises the gear cap by one for 100 doriki, up to 5; at 5 it is refused.
    /// </summary>
    public void IncreaseGear()
    {
        if(PlayerStats.Instance.doriki>=100 && limitGears<5)
        {
            limitGears++;
            if(limitGears>=5)
            {
                limitGears=5;
            }
            PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -100;
        }
    }
        public void IncreaseGearDuration()
    {
        // Adds 5 seconds to the boost per 50 doriki, with no upper limit.
        if(PlayerStats.Instance.doriki>=50)
        {
            powerUp= powerUp +5; 
           PlayerStats.Instance.doriki = PlayerStats.Instance.doriki -50;
        }
    }
}
