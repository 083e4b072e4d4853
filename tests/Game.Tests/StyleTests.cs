/*
 * Exercises each fighting style's four moves, haki and the tier purchases. After a styled player
 * is built, Move presses keys for one frame and checks the stamina spent and the StyleAttack, Type
 * and NumberAttack animator parameters. EndClip clears those through resetAnimator and runs
 * between moves, so each press starts from clear parameters. Air sets y to 5 or 0 and waits until
 * grounded changes, which chooses the air or ground version of X. Locked tries the tier-3 keys
 * before buying tier 3 for 550 doriki. Tier reads desbloqueables by reflection, so any style
 * component can be checked.
 */
using UnityEngine;
using Xunit;

public class StyleTests
{
    static PlayerStats P => PlayerStats.Instance;
    static Animator Anim => PlayerAnimator.instance.anim;

    /// <summary>Presses the keys for one frame; checks the stamina the move cost and the Animator params it left.</summary>
    static void Move(string keys, int type, int number, float cost)
    {
        float before = P.stamina;
        Host.Keys(keys);
        Assert.Equal(before - cost, P.stamina);
        Assert.True(Anim.GetBool("StyleAttack"));
        Assert.Equal(type, Anim.GetInteger("Type"));
        Assert.Equal(number, Anim.GetInteger("NumberAttack"));
    }

    /// <summary>The move's object was spawned where the attack circle is.</summary>
    static void Spawned(string name) =>
        Assert.Equal(P.attackCircle.transform.position, GameObject.Find(name + "(Clone)").transform.position);

    /// <summary>The clip's end event: speed back, params and attack circle cleared.</summary>
    static void EndClip()
    {
        Host.Click("PlayerAnimator.resetAnimator");
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.False(Anim.GetBool("StyleAttack"));
        Assert.Equal(0, Anim.GetInteger("NumberAttack"));
        Assert.False(P.attackCircle.activeSelf);
    }

    /// <summary>Lifts the player off the ground, or puts it back, until PlayerAnimator sees it.</summary>
    static void Air(bool air)
    {
        // Only y changes; x is kept, so the player stays beside whatever it was facing.
        P.transform.position = new Vector3(P.transform.position.x, air ? 5 : 0, 0);
        Engine.Step(2);
        Assert.Equal(!air, PlayerAnimator.instance.grounded);
    }

    /// <summary>At tier 0 the tier-3 combo spawns nothing and costs nothing of its own; then tier 3 is bought for 550.</summary>
    static void Locked(string style, string keys, string spawn, float freeCost = 0)
    {
        float before = P.stamina;
        Host.Keys(keys);
        Assert.Null(GameObject.Find(spawn + "(Clone)"));
        Assert.Equal(before - freeCost, P.stamina);
        EndClip();
        // Exactly 550 is set, so reaching 0 shows the whole price was taken.
        P.doriki = 550;
        Host.Click(style + ".UnlokeThird");
        Assert.Equal(0, P.doriki);
    }

    /// <summary>
    /// Reads the public field desbloqueables by reflection. If a component had no such field,
    /// GetField would return null and this line would throw.
    /// </summary>
    static int Tier(MonoBehaviour b) => (int)b.GetType().GetField("desbloqueables").GetValue(b);

    [Fact]
    public void BrawlerPunchJumpKickUppercutAndMeteorCannon()
    {
        Given.Styled("BrawlerStyle");
        // Ground X is Brawler type 4, attack 1, and costs nothing. It also turns the attack circle
        // on and stops the player.
        Move("X", 4, 1, 0);
        Assert.True(P.attackCircle.activeSelf);
        Assert.Equal(0, PlayerMove.Instance.speed);
        EndClip();
        // The Brawler's tier-3 move is X+Down, the meteor cannon, and it is tried here before tier
        // 3 is bought.
        Locked("BrawlerStyle", "X+Down", "meteorCannon");

        Air(true);
        // In the air, X is attack 2, costs 5 and makes totalATK equal ATK + 10. On the ground,
        // X+Up is attack 3, costs 20 and adds 20.
        Move("X", 4, 2, 5);
        Assert.Equal(P.ATK + 10, P.totalATK);
        EndClip();
        Air(false);
        Move("X+Up", 4, 3, 20);
        Assert.Equal(P.ATK + 20, P.totalATK);
        EndClip();
        // Left is pressed first so the player faces left. The meteor cannon then appears at the
        // attack circle, left of the player.
        Host.Keys("Left");
        // X+Down, now unlocked, is attack 4, costs 50 and adds 50 to totalATK.
        Move("X+Down", 4, 4, 50);
        Assert.True(P.attackCircle.activeSelf);
        Assert.Equal(P.ATK + 50, P.totalATK);
        Spawned("meteorCannon");
        Assert.True(GameObject.Find("meteorCannon(Clone)").transform.position.x < P.transform.position.x);
        EndClip();
    }

    [Fact]
    public void SwordSlashRyuFallTornadusAndPoundHo()
    {
        Given.Styled("SwordStyle");
        Move("X", 1, 1, 0);
        Assert.True(P.attackCircle.activeSelf);
        EndClip();
        // The sword's locked combo is X+C, which spawns poundHo.
        Locked("SwordStyle", "X+C", "poundHo");

        Air(true);
        // Air X raises gravityScale to 10 and spawns ryuFall. EndClip then returns gravityScale to
        // 1.
        Move("X", 1, 2, 5);
        Assert.Equal(10, PlayerMove.Instance.rB2D.gravityScale);
        Spawned("ryuFall");
        EndClip();
        Assert.Equal(1, PlayerMove.Instance.rB2D.gravityScale);
        Air(false);
        // Ground X+Down spawns thornadus for 20 stamina.
        Move("X+Down", 1, 3, 20);
        Spawned("thornadus");
        EndClip();
        Move("X+C", 1, 4, 50);
        Assert.Equal(P.ATK + 50, P.totalATK);
        Spawned("poundHo");
        EndClip();
    }

    [Fact]
    public void KickAirKickUpKickAndDiableJamble()
    {
        Given.Styled("KickerStyle");
        Move("X", 2, 1, 0);
        Assert.True(P.attackCircle.activeSelf);
        EndClip();
        // The choice passed to Styled is KickerStyle, but the component clicked for the purchase
        // is KickStyle.
        Locked("KickStyle", "X+Down", "diableJamble");

        Air(true);
        // The kicker's air kick costs 5 and its X+Up costs 20 and adds 20, the same scale as the
        // brawler's.
        Move("X", 2, 2, 5);
        EndClip();
        Air(false);
        Move("X+Up", 2, 3, 20);
        Assert.Equal(P.ATK + 20, P.totalATK);
        EndClip();
        Move("X+Down", 2, 4, 50);
        Spawned("diableJamble");
        EndClip();
    }

    [Fact]
    public void ShooterShotVinesFlameBirdAndWolfTree()
    {
        Given.Styled("ShootStyle");
        // Right is pressed so the shot flies right, toward the enemy placed at x 3 afterwards.
        Host.Keys("Right");
        // Even the basic shot costs 1 stamina.
        Move("X", 3, 1, 1);
        Spawned("normalShoot");
        Enemy target = Scene.EnemyAt(3);
        Engine.Step(30);
        Assert.True(GameObject.Find("normalShoot(Clone)").transform.position.x > 3); // flew ahead through the enemy
        Assert.Equal(45, target.LP);
        EndClip();
        // The shooter's component is ShootStyli. freeCost is 1 because X+C still fires the
        // 1-stamina basic shot while the locked move spawns nothing.
        Locked("ShootStyli", "X+C", "wolfTree", 1);

        Air(true);
        Move("X", 3, 2, 5);
        Spawned("Enredaderas");
        EndClip();
        Air(false);
        // The grounded shot fires in the same frame: 1 more stamina.
        Move("X+Up", 3, 3, 21);
        Spawned("flameBird");
        EndClip();
        // 51 is the 50 for X+C plus 1 for the grounded shot fired in the same frame.
        Move("X+C", 3, 4, 51);
        Assert.Equal(P.ATK + 50, P.totalATK);
        Spawned("wolfTree");
        EndClip();
    }

    [Fact]
    public void ClimaTactGuardWindStormAndLance()
    {
        Given.Styled("ClimaTactStyle");
        // ClimaTact's first move is X+Up rather than X, and it reports Type 1, like the sword.
        Move("X+Up", 1, 1, 0);
        Assert.True(P.attackCircle.activeSelf);
        Spawned("electricGuard");
        EndClip();
        // The locked combo is X+Left, which spawns electricLance.
        Locked("ClimaTactStyle", "X+Left", "electricLance");

        // X+C costs 5 and spawns wind, yet NumberAttack reads 1 again.
        Move("X+C", 1, 1, 5);
        Spawned("wind");
        EndClip();
        // The enemy at 1.5 is within reach of the storm spawned next.
        Enemy target = Scene.EnemyAt(1.5f);
        Move("X+Down", 1, 3, 20);
        // The storm leaves the attack circle off and speed at 5, unlike the other moves here.
        Assert.False(P.attackCircle.activeSelf);
        Assert.Equal(5, PlayerMove.Instance.speed);
        Spawned("storm");
        Engine.Step();
        Assert.Equal(45, target.LP); // the storm landed on it
        EndClip();
        // X+Left sets speed 0, and the lance appears left of the player.
        Move("X+Left", 1, 4, 50);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Spawned("electricLance");
        Assert.True(GameObject.Find("electricLance(Clone)").transform.position.x < P.transform.position.x);
        EndClip();
    }

    [Fact]
    public void HakiObservationArmourAndKingsHaki()
    {
        Given.Player();
        Haki haki = Scene.PlaceHaki();
        Engine.Step();
        // Before any tier is bought, K for two frames, B and H change nothing: logia stays off,
        // ATK stays 10, stamina stays 100 and no HaoshokuHaki appears.
        Host.Keys("K", 2);
        Host.Keys("B");
        Host.Keys("H");
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);
        Assert.Equal(10, P.ATK);
        Assert.Equal(100, P.stamina);
        Assert.Null(GameObject.Find("HaoshokuHaki(Clone)"));

        // 10500 is the sum of the three Haki prices, 1500 + 3500 + 5500. These are the 150, 350
        // and 550 tiers times 10.
        P.doriki = 10500;
        Host.Click("Haki.UnlokeFirst");
        Host.Click("Haki.UnlokeSecond");
        Host.Click("Haki.UnlokeThird");
        Assert.Equal(0, P.doriki);
        Assert.Equal(3, haki.desbloqueables);

        // Ten frames of K set logiaAkumaNoMi and drain 0.4 stamina. One frame without K clears the
        // flag.
        Host.Keys("K", 10);
        Assert.True(P.logiaAkumaNoMi);
        Assert.Equal(99.6f, P.stamina, 3);
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);

        // B toggles armour on, giving ATK 160 (10 + 150) with haki on. A second B switches it back
        // off.
        Host.Keys("B");
        Assert.Equal(160, P.ATK);
        Assert.True(P.haki);
        Host.Keys("B");
        Assert.Equal(10, P.ATK);
        Assert.False(P.haki);

        float stamina = P.stamina;
        // Holding H for five frames costs 85 stamina, adds 100 ATK to reach 110 and spawns
        // HaoshokuHaki at the player. Releasing H takes the 100 back.
        Input.Press(KeyCode.H);
        Engine.Step(5);
        Assert.Equal(stamina - 85, P.stamina, 3);
        Assert.Equal(110, P.ATK);
        Assert.True(P.haki);
        Assert.Equal(P.transform.position, GameObject.Find("HaoshokuHaki(Clone)").transform.position);
        Input.Release(KeyCode.H);
        Engine.Step();
        Assert.Equal(10, P.ATK);

        Host.Keys("H"); // with 85 or less stamina left, the release still takes back the +100
        Engine.Step();
        Assert.True(P.stamina <= 0);
        Assert.Equal(10, P.ATK);
        P.stamina = 0.05f;
        Host.Keys("B"); // armour drains the stamina to 0: its +150 goes with it
        Engine.Step();
        Assert.Equal(10, P.ATK);
        // With 50 stamina, armour turns on to 160 and off again, before K is held under a changed
        // time scale.
        P.stamina = 50;
        Host.Keys("B");
        Assert.Equal(160, P.ATK);
        Host.Keys("B");
        Time.timeScale = 2; // half the frames a second: the same drain a second
        Host.Keys("K", 30);
        Assert.Equal(50 - 0.08f - 2.4f, P.stamina, 3);
        Time.timeScale = 1;
        Host.story.offer.devilFruitID = 25; // a logia fruit eaten after the haki is placed keeps its flag
        Host.Click("DevilFruit.getDevilFruit");
        Engine.Step(2);
        Assert.True(P.logiaAkumaNoMi);
    }

    [Fact]
    public void TiersAreRefusedBelowTheirPriceWithDorikiUnchanged()
    {
        // Each tuple gives the choice for Styled, the component name to click and a price scale.
        // The component names KickStyle and ShootStyli differ from their choices. An empty choice
        // means a plain player with haki placed, priced at scale 10.
        foreach (var (choice, style, scale) in new[] { ("BrawlerStyle", "BrawlerStyle", 1), ("SwordStyle", "SwordStyle", 1),
            ("KickerStyle", "KickStyle", 1), ("ShootStyle", "ShootStyli", 1), ("ClimaTactStyle", "ClimaTactStyle", 1), ("", "Haki", 10) })
        {
            if (choice == "")
            {
                Given.Player();
                Scene.PlaceHaki();
                Engine.Step();
            }
            else Given.Styled(choice);
            MonoBehaviour b = Host.Live(style);
            // The prices are 150, 350 and 550, or 1500, 3500 and 5500 for Haki.
            int[] prices = { 150 * scale, 350 * scale, 550 * scale };
            string[] tiers = { "UnlokeFirst", "UnlokeSecond", "UnlokeThird" };
            // For each tier, having one doriki too few is refused with both doriki and tier
            // unchanged. The exact price is then accepted, leaving 0 doriki and tier i + 1. The
            // tiers are bought in the order 1, 2, 3.
            for (int i = 0; i < 3; i++)
            {
                P.doriki = prices[i] - 1;
                Host.Click(style + "." + tiers[i]);
                Assert.Equal(prices[i] - 1, P.doriki);
                Assert.Equal(i, Tier(b));
                P.doriki = prices[i];
                Host.Click(style + "." + tiers[i]);
                Assert.Equal(0, P.doriki);
                Assert.Equal(i + 1, Tier(b));
            }
        }
    }

    [Fact]
    public void MovesNeedTheirTierAndStaminaAboveZero()
    {
        Given.Styled("BrawlerStyle");
        P.doriki = 150;
        // With only tier 1 bought, X+Up and X+Down act as the basic attack: NumberAttack is 1 and
        // no stamina is taken.
        Host.Click("BrawlerStyle.UnlokeFirst");
        Host.Keys("X+Up");
        Host.Keys("X+Down");
        Assert.Equal(100, P.stamina);
        Assert.Equal(1, Anim.GetInteger("NumberAttack"));
        Assert.Null(GameObject.Find("meteorCannon(Clone)"));

        P.doriki = 550;
        Host.Click("BrawlerStyle.UnlokeThird");
        // At stamina 0 the tier-3 move is refused. At 10 it goes through and drives stamina to
        // -40, so only stamina above zero is needed, not the full 50.
        P.stamina = 0;
        Host.Keys("X+Down");
        Assert.Equal(0, P.stamina);
        Assert.Null(GameObject.Find("meteorCannon(Clone)"));
        P.stamina = 10;
        Host.Keys("X+Down");
        Assert.Equal(-40, P.stamina);
        Assert.NotNull(GameObject.Find("meteorCannon(Clone)"));
    }
}
