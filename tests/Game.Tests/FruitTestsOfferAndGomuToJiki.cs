/*
 * Drives devil fruits 1 to 12 through the game's scene. It covers the story offer's eat and
 * decline paths, what a second fruit or the Yami reset does to eaten controllers, and the doriki
 * price of each unlock tier. It then checks each fruit's moves by the clones they spawn and the
 * stamina, stats and Animator values they leave. Tests eat through Given.Eat or the offer, press
 * keys and click buttons through Host, advance frames with Engine.Step, and read the shared
 * PlayerStats and PlayerMove singletons. Within a test, order matters: stamina, clone counts and
 * bought tiers carry from one step to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FruitTestsOfferAndGomuToJiki
{
    /// <summary>
    /// These are properties, not fields, so every use reads the singletons afresh. At therefore
    /// follows the player after a test moves it.
    /// </summary>
    static PlayerStats P => PlayerStats.Instance;
    static Animator Anim => PlayerAnimator.instance.anim;
    static Vector3 At => P.transform.position;

    static void Eat(int id) => Given.Eat(id);

    /// <summary>
    /// Unity names an instantiated copy after its prefab with "(Clone)" appended. GameObject.Find
    /// returns only an active object, and null when none matches, so a null result means the move
    /// spawned nothing.
    /// </summary>
    static GameObject Spawned(string name) => GameObject.Find(name + "(Clone)");

    /// <summary>
    /// Counts clones by exact name, to tell a single spawn from several.
    /// </summary>
    static int Count(string name) => Engine.Live().Count(g => g.name == name + "(Clone)");

    /// <summary>Buys a tier ("First", "Second", "Third") of the live fruit with just that much doriki.</summary>
    static void Buy(string fruit, string tier, int doriki)
    {
        // The balance is set just before the click, so a test can pay the exact price, one short
        // of it, or more. The remainder is what the purchase left: 360 for the Second tier leaves
        // 10.
        P.doriki = doriki;
        Host.Click(fruit + ".Unloke" + tier);
    }

    /// <summary>A second offer, started, and the fruit id eaten from it: the controller spawned, then two frames.</summary>
    static GameObject Second(int id)
    {
        // The id is written after one frame and before the click, so the click eats the fruit
        // chosen here.
        DevilFruit offer = Scene.Offer(2);
        Engine.Step();
        offer.devilFruitID = id;
        Host.Click("DevilFruit.getDevilFruit");
        // FruitTypes is indexed from zero and ids from one, so id 9 reads entry 8. The clone is
        // taken before the two frames, which lets the caller see whether it was destroyed
        // afterwards.
        GameObject fruit = Spawned(Scene.FruitTypes[id - 1].Name);
        Engine.Step(2);
        return fruit;
    }

    /// <summary>The attack flag and numbers the move left in the Animator; then the animation's end event.</summary>
    static void Params(string flag, int type, int number)
    {
        Assert.True(Anim.GetBool(flag));
        Assert.Equal(type, Anim.GetInteger("Type"));
        Assert.Equal(number, Anim.GetInteger("NumberAttack"));
        // The values are read before this click, so they are the ones the move itself set.
        Host.Click("PlayerAnimator.resetAnimator");
    }

    [Fact]
    public void OfferRollsEatsAndSells()
    {
        Story s = Scene.Story(3);
        Host.Run("click GenderCharacter.MaleSummon");
        // With story 3 and a male summon, the offer holds id 11, and its text and sprite match
        // that fruit.
        Assert.Equal(11, s.offer.devilFruitID);
        Assert.Equal("Pika Pika No Mi", s.offer.devilFruitText.text);
        Assert.Equal("pikaPikaNoMi", s.offer.image.sprite.name);

        Host.Run("click DevilFruit.getDevilFruit");
        GameObject fruit = Spawned("PikaPikaNoMi");
        // Eating parents the controller to the object tagged PlayerMain at (1, 0, 0), sets
        // akumaNoMi to 1 and removes the offer.
        Assert.Same(GameObject.FindGameObjectWithTag("PlayerMain").transform, fruit.transform.parent);
        Assert.Equal(new Vector3(1, 0, 0), fruit.transform.position);
        Assert.Equal(1, P.akumaNoMi);
        Assert.True(s.offer == null);

        s = Given.Player();
        // Declining pays 20000 money instead, eats nothing and still removes the offer.
        Host.Run("click DevilFruit.DontEat");
        Assert.Equal(20000, P.money);
        Assert.Equal(0, P.akumaNoMi);
        Assert.True(s.offer == null);
        Assert.Null(Spawned(Scene.FruitTypes[s.offer.devilFruitID - 1].Name));
    }

    [Fact]
    public void SecondFruitRemovesTheControllersAndYamiResetAllowsAnother()
    {
        Eat(4);
        Assert.True(P.logiaAkumaNoMi);
        GameObject hie = Second(9);
        Assert.Equal(2, P.akumaNoMi);
        // Unity's == reports a destroyed object as null while the C# reference remains. This pair
        // shows the second fruit was spawned and then destroyed within the two frames.
        Assert.True(hie == null && !ReferenceEquals(hie, null));
        // Both the first and the second controller are gone, and the logia flag is cleared.
        Assert.Null(Host.Live("MaguMaguNoMi"));
        Assert.Null(Host.Live("HieHieNoMi"));
        Assert.False(P.logiaAkumaNoMi);

        Eat(7);
        // The reset costs 1000 doriki. At 999, akumaNoMi stays 1. At 1000, it drops to 0 and the
        // balance to 0, after which an offer can be eaten again, leaving both the Yami and Magu
        // controllers live.
        P.doriki = 999;
        Host.Click("YamiYamiNoMi.ResetAkumaNoMi");
        Assert.Equal(1, P.akumaNoMi);
        P.doriki = 1000;
        Host.Click("YamiYamiNoMi.ResetAkumaNoMi");
        Assert.Equal(0, P.akumaNoMi);
        Assert.Equal(0, P.doriki);
        Second(4);
        Assert.Equal(1, P.akumaNoMi);
        Assert.NotNull(Host.Live("YamiYamiNoMi"));
        Assert.NotNull(Host.Live("MaguMaguNoMi"));
    }

    [Fact]
    public void TiersRefusedWithoutDorikiAndControllersGoAtASecondFruit()
    {
        // Each pass eats one fruit and ends with that controller destroyed before the next Eat.
        for (int id = 1; id <= 12; id++)
        {
            Eat(id);
            string name = Scene.FruitTypes[id - 1].Name;
            MonoBehaviour fruit = Host.Live(name);
            // Read by reflection because fruit is typed as MonoBehaviour. The field holds the
            // bought tier number.
            int Tier() => (int)fruit.GetType().GetField("desbloqueables").GetValue(fruit);
            int third = id == 6 ? 1000 : 550;
            foreach (var (tier, cost) in new[] { ("First", 150), ("Second", 350), ("Third", third) })
            {
                // One doriki short leaves both the tier at 0 and the balance untouched.
                Buy(name, tier, cost - 1);
                Assert.Equal(0, Tier());
                Assert.Equal(cost - 1, P.doriki);
            }
            // The Second tier can be bought straight from tier 0: 360 - 350 leaves 10, and
            // desbloqueables becomes 2.
            Buy(name, "Second", 360);
            Assert.Equal(2, Tier());
            Assert.Equal(10, P.doriki);

            // With akumaNoMi at 2, two frames are enough for the controller to be destroyed.
            P.akumaNoMi = 2;
            Engine.Step(2);
            Assert.True(fruit == null, name);
        }
    }

    [Fact]
    public void GomuPistolGearsHakiGearsAndGearTime()
    {
        Eat(1);
        var gomu = (GomuGomuNoMi)Host.Live("GomuGomuNoMi");
        Host.Keys("S+Right");
        // The pistol spawns at the attack circle and costs nothing, so stamina stays 100.
        Assert.Equal(P.attackCircle.transform.position, Spawned("pistolGum").transform.position);
        Assert.Equal(100, P.stamina);
        Params("AkumaAttack", 1, 1);
        // Before the Third tier, Q leaves gears at 1.
        Host.Keys("Q");
        Assert.Equal(1, gomu.gears);

        Buy("GomuGomuNoMi", "Third", 550);
        // After the Third tier, each Q steps the gear up to 2 and then 3, with speed and totalATK
        // set per gear. A third press stays at gear 3, and together the presses take stamina from
        // 100 to 70.
        foreach (var (gear, speed, atk) in new[] { (2, 8, 15), (3, 5, 20), (3, 5, 20) })
        {
            Host.Keys("Q");
            Assert.Equal(gear, gomu.gears);
            Assert.Equal(speed, PlayerMove.Instance.speed);
            Assert.Equal(atk, P.totalATK);
        }
        Assert.Equal(70, P.stamina);
        // At gear 3, the ground move raises totalATK to 60. Lifted to y 5 for two frames, the air
        // move sets it to 30.
        Host.Keys("S+C");
        Assert.Equal(60, P.totalATK);
        P.transform.position = new Vector3(0, 5, 0);
        Engine.Step(2);
        Host.Keys("S");
        Assert.Equal(30, P.totalATK);
        P.transform.position = Vector3.zero;
        Engine.Step(2);

        // Two IncreaseGear clicks with 200 doriki let Q reach gear 4 at totalATK 20. Haki adds 10
        // after one frame, and the next Q sets 60 with the G5 head.
        P.doriki = 200;
        Host.Click("GomuGomuNoMi.IncreaseGear");
        Host.Click("GomuGomuNoMi.IncreaseGear");
        Host.Keys("Q");
        Assert.Equal(4, gomu.gears);
        Assert.Equal(20, P.totalATK);
        P.haki = true;
        Engine.Step();
        Assert.Equal(30, P.totalATK);
        Assert.Same(gomu.torsoG4, P.torsoSprite.sprite);
        Host.Keys("Q");
        Assert.Equal(60, P.totalATK);
        Assert.Same(gomu.headG5, P.headSprite.sprite);
        // With W held, C brings stamina to 15, and that first C, with no enemy, spawns no
        // eyePopOut. Once an enemy exists, C drops eyePopOut on its position, and Down puts
        // gomuGround 0.2 below the player, leaving stamina at -15.
        Input.Press(KeyCode.W);
        Host.Keys("C");
        Assert.Equal(15, P.stamina);
        Scene.Obj("Boss", "Enemy", x: 4, y: 1);
        Host.Keys("C");
        Assert.Equal(new Vector3(4, 1, 0), Spawned("eyePopOut").transform.position);
        Host.Keys("Down");
        Assert.Equal(At + new Vector3(0, -0.2f, 0), Spawned("gomuGround").transform.position);
        Assert.Equal((1, 1, -15f), (Count("eyePopOut"), Count("gomuGround"), P.stamina));
        Input.Release(KeyCode.W);

        // After 600 frames, gear time has run out: gears is back to 1 and the plain torso sprite
        // is restored.
        Engine.Step(600);
        Assert.Equal(1, gomu.gears);
        Assert.Same(P.torso, P.torsoSprite.sprite);
    }

    [Fact]
    public void PhoenixHybridGuardFallAndFormTime()
    {
        Eat(2);
        var phoenix = (ToriTori_Phoenix)Host.Live("ToriTori_Phoenix");
        // Q held while Up is pressed enters the hybrid form: the arm sprite changes, gravity
        // halves, LP becomes 105 and 10 stamina is spent. Without the Third tier, the guard does
        // not spawn.
        Input.Press(KeyCode.Q);
        Host.Keys("Up");
        Input.Release(KeyCode.Q);
        Assert.Same(phoenix.Arm1, P.rArmSprite1.sprite);
        Assert.Equal(0.5f, PlayerMove.Instance.rB2D.gravityScale);
        Assert.Equal(105, P.LP);
        Assert.Equal(90, P.stamina);
        Host.Keys("S+C");
        Assert.Null(Spawned("phoenixGuard"));

        // After the Third tier, the guard costs 10. In the air, S spawns phoenixFall and sets
        // gravity to 10.
        Buy("ToriTori_Phoenix", "Third", 550);
        Host.Keys("S+C");
        Assert.Equal(At, Spawned("phoenixGuard").transform.position);
        Assert.Equal(80, P.stamina);
        P.transform.position = new Vector3(0, 5, 0);
        Engine.Step(2);
        Host.Keys("S");
        Assert.Equal(At, Spawned("phoenixFall").transform.position);
        Assert.Equal(10, PlayerMove.Instance.rB2D.gravityScale);
        Params("AkumaAttack", 3, 1);

        // After 600 frames the form ends, giving back the arm sprite and gravity 1.
        Engine.Step(600);
        Assert.False(phoenix.active);
        Assert.Same(P.rArm1, P.rArmSprite1.sprite);
        Assert.Equal(1, PlayerMove.Instance.rB2D.gravityScale);
        Host.Keys("S+C");
        Second(5); // a second fruit while the form is on ends it
        Assert.Same(P.rArm1, P.rArmSprite1.sprite);
        Assert.Equal(1, PlayerMove.Instance.rB2D.gravityScale);
    }

    [Fact]
    public void SeiryuHybridBreathCloudAndFormTime()
    {
        Eat(3);
        var seiryu = (Uo_Uo_No_Mi_ModelSeiryu)Host.Live("Uo_Uo_No_Mi_ModelSeiryu");
        // The hybrid adds 10 totalATK and 2 speed, from 10 and 5 to 20 and 7. The breath is locked
        // until the Second tier.
        Input.Press(KeyCode.Q);
        Host.Keys("Up");
        Input.Release(KeyCode.Q);
        Assert.Same(seiryu.head, P.headSprite.sprite);
        Assert.Equal(20, P.totalATK);
        Assert.Equal(7, PlayerMove.Instance.speed);
        Host.Keys("S+Right");
        Assert.Null(Spawned("boroBreath"));

        // Once bought, the breath raises totalATK to 30, and the cloud sits 1 above the player,
        // bringing stamina to 50.
        Buy("Uo_Uo_No_Mi_ModelSeiryu", "Second", 350);
        Host.Keys("S+Right");
        Assert.Equal(P.attackCircle.transform.position, Spawned("boroBreath").transform.position);
        Assert.Equal(30, P.totalATK);
        Host.Keys("S+Up");
        Assert.Equal(At + new Vector3(0, 1, 0), Spawned("cloud").transform.position);
        Assert.Equal(50, P.stamina);

        // After 600 frames the bonus is gone: totalATK is back to 10, speed to 5, and the head
        // sprite is plain.
        Engine.Step(600);
        Assert.Equal(10, P.totalATK);
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.Same(P.head, P.headSprite.sprite);

        Host.Keys("Q+Up"); // again: the bonus does not stack, and at 0 stamina the form is refused
        Host.Keys("Q+Up");
        Assert.Equal(20, P.totalATK);
        P.stamina = 0;
        Host.Keys("Q+Up");
        Assert.Equal(0, P.stamina);
        Second(5); // a second fruit while the form is on ends it
        Assert.Equal(10, P.totalATK);
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.Same(P.head, P.headSprite.sprite);
        Assert.False(P.attackCircle.activeSelf);
    }

    [Fact]
    public void MaguLogiaPunchAndVolcano()
    {
        Eat(4);
        Assert.True(P.logiaAkumaNoMi);
        // The punch is free. Before the First tier, the volcano spawns nothing.
        Host.Keys("S+Right");
        Assert.Equal(At, Spawned("maguNormalPunch").transform.position);
        Assert.Equal(100, P.stamina);
        Params("AkumaAttack", 2, 1);
        Host.Keys("S+Down");
        Assert.Null(Spawned("vulcanoPunch"));

        // The volcano lands 3 ahead, costs 10 and sets totalATK to 20 with attack 2, 2.
        Buy("MaguMaguNoMi", "First", 150);
        Host.Keys("S+Down");
        Assert.Equal(At + new Vector3(3, 0, 0), Spawned("vulcanoPunch").transform.position);
        Assert.Equal(90, P.stamina);
        Assert.Equal(20, P.totalATK);
        Params("AkumaAttack", 2, 2);
    }

    [Fact]
    public void DoruLockWallAndArmourTime()
    {
        Eat(5);
        var doru = (DoruDoruNoMi)Host.Live("DoruDoruNoMi");
        Host.Keys("S+Left");
        Assert.Equal(At, Spawned("doruLock").transform.position);
        Params("AkumaAttack", 2, 2);
        // Before the Second tier, Q leaves DEF at 5.
        Host.Keys("Q");
        Assert.Equal(5, P.DEF);

        Buy("DoruDoruNoMi", "Second", 350);
        Host.Keys("S+Down");
        GameObject wall = Spawned("doruWall");
        // Still facing left from S+Left, the wall appears 1 to the left and is flipped with
        // localScale.x -1.
        Assert.Equal(At + new Vector3(-1, 0, 0), wall.transform.position);
        Assert.Equal(-1, wall.transform.localScale.x);
        // Armour raises DEF to 20 with the doruBody sprite, and 600 frames later DEF drops back to
        // 5.
        Host.Keys("Q");
        Assert.Equal(20, P.DEF);
        Assert.Equal(60, P.stamina);
        Assert.Same(doru.doruBody, P.torsoSprite.sprite);

        Engine.Step(600);
        Assert.Equal(5, P.DEF);
        Assert.Same(P.torso, P.torsoSprite.sprite);
    }

    [Fact]
    public void GuraPunchAndQuakeAtEveryEnemy()
    {
        Eat(6);
        // The punch roots the player, setting speed to 0.
        Host.Keys("S");
        Assert.Equal(At, Spawned("guraPunch").transform.position);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Params("StyleAttack", 4, 1);
        Host.Keys("S+Right");
        Assert.Null(Spawned("guraBeack"));

        // Gura's Third tier costs 1000. The quake spawns one guraBeack on each enemy, in the order
        // the enemies were created, and spends all stamina.
        Buy("GuraGuraNoMi", "Third", 1000);
        Scene.Obj("Boss", "Enemy", x: 4);
        Scene.Obj("Minion", "Enemy", x: -3, y: 1);
        Host.Keys("S+C");
        Assert.Equal(new[] { new Vector3(4, 0, 0), new Vector3(-3, 1, 0) },
            Engine.Live().Where(g => g.name == "guraBeack(Clone)").Select(g => g.transform.position));
        Assert.Equal(2, Count("guraPunch")); // S, S+Right while locked; the move fires alone
        Assert.Equal(0, P.stamina);
    }

    [Fact]
    public void YamiLiberationSpendsAnAbsorption()
    {
        Eat(7);
        Host.Keys("S+Right");
        Assert.Equal(At, Spawned("yamiPunch").transform.position);
        Params("StyleAttack", 4, 1);
        Host.Keys("Q");
        Assert.Null(Spawned("yamiAura"));

        Buy("YamiYamiNoMi", "Third", 550);
        // Liberation needs an earlier absorption, so it is refused first. Absorption spawns 0.34
        // below the player for 25 stamina, and liberation spawns 0.6 above for 50. A second
        // liberation, with no absorption left, spawns nothing and costs nothing.
        Host.Keys("S+C");
        Assert.Null(Spawned("yamiLiberation"));
        Host.Keys("S+Down");
        Assert.Equal(At + new Vector3(0, -0.34f, 0), Spawned("yamiAbsortion").transform.position);
        Assert.Equal(75, P.stamina);
        Host.Keys("S+C");
        Assert.Equal(At + new Vector3(0, 0.6f, 0), Spawned("yamiLiberation").transform.position);
        Assert.Equal(25, P.stamina);
        Params("AkumaAttack", 2, 2);
        Host.Keys("S+C");
        Assert.Equal(1, Count("yamiLiberation"));
        Assert.Equal(25, P.stamina);
    }

    [Fact]
    public void SoruSoulsPawnAndRandomHomie()
    {
        Eat(8);
        var soru = (SoruSoruNoMi)Host.Live("SoruSoruNoMi");
        // S+Up attaches deathOrLive to the player, gains one soul and costs 1. S+Down before the
        // First tier keeps the soul.
        Host.Keys("S+Up");
        Assert.Same(P.transform, Spawned("deathOrLive").transform.parent);
        Assert.Equal(1, soru.souls);
        Assert.Equal(99, P.stamina);
        Host.Keys("S+Down");
        Assert.Equal(1, soru.souls);

        Buy("SoruSoruNoMi", "First", 150);
        Host.Keys("S+Down");
        Assert.Equal(At, Spawned("pawnWarrior").transform.position);
        Assert.Equal(0, soru.souls);
        Assert.Equal(94, P.stamina);
        Params("AkumaAttack", 2, 2);
        // With 5 souls, the move summons a big homie instead of a pawn, costing 15. Which one
        // depends on bigHommies, where 1 gives zeus.
        soru.souls = 5;
        Host.Keys("S+Down");
        GameObject homie = Spawned(soru.bigHommies == 1 ? "zeus" : "prometheus");
        Assert.Same(P.transform, homie.transform.parent);
        Assert.Equal(At + new Vector3(0, 0.34f, 0), homie.transform.position);
        Assert.Equal(79, P.stamina);
    }

    [Fact]
    public void HieLogiaPunchAndIceAge()
    {
        Eat(9);
        Assert.True(P.logiaAkumaNoMi);
        Host.Keys("S+Left");
        Assert.Equal(At, Spawned("hiePunch").transform.position);
        Params("AkumaAttack", 2, 1);
        Host.Keys("S+Down");
        Assert.Null(Spawned("iceAge"));

        // At the Second tier, iceAge spawns 0.3 below the player for 20 stamina and sets totalATK
        // to 20.
        Buy("HieHieNoMi", "Second", 350);
        Host.Keys("S+Down");
        Assert.Equal(At + new Vector3(0, -0.3f, 0), Spawned("iceAge").transform.position);
        Assert.Equal(80, P.stamina);
        Assert.Equal(20, P.totalATK);
        Params("AkumaAttack", 2, 2);
    }

    [Fact]
    public void KageShadowsAndZombie()
    {
        Eat(10);
        var kage = (KagekageNoMi)Host.Live("KagekageNoMi");
        // Absorbing a shadow adds one to shadows and costs 2.
        Host.Keys("S+Down");
        Assert.Equal(At, Spawned("absorbShadow").transform.position);
        Assert.Equal(1, kage.shadows);
        Assert.Equal(98, P.stamina);
        Params("AkumaAttack", 2, 2);
        Host.Keys("S+Right");
        Assert.Null(Spawned("shadowBat"));

        Buy("KagekageNoMi", "Third", 550);
        // With 5 shadows, the Third tier move spawns ryuma, spending all 5 shadows and 25 stamina.
        kage.shadows = 5;
        Host.Keys("S+C");
        Assert.Equal(At, Spawned("ryuma").transform.position);
        Assert.Equal(0, kage.shadows);
        Assert.Equal(73, P.stamina);
        Params("StyleAttack", 4, 1);
    }

    [Fact]
    public void PikaSwordAndMirrorsThatCarryThePlayer()
    {
        Eat(11);
        Assert.True(P.logiaAkumaNoMi);
        Host.Keys("S+Up");
        Assert.Equal(At, Spawned("pikaSword").transform.position);
        Params("StyleAttack", 1, 1);
        // Q stays held across the purchase, so the later Right also fires the mirror.
        Input.Press(KeyCode.Q);
        Host.Keys("Right");
        Assert.Null(Spawned("YataNoKagamiR"));

        Buy("PikaPikaNoMi", "Second", 350);
        Host.Keys("Right");
        GameObject mirror = Spawned("YataNoKagamiR");
        Assert.Equal(At, mirror.transform.position);
        Assert.Equal(75, P.stamina);
        // The enemy box at (1.5, 1.5) is reached within 60 frames. The loop stops once the mirror
        // is destroyed, and the player ends between 0.7 and 0.9 on both axes.
        Scene.Obj("Boss", "Enemy", x: 1.5f, y: 1.5f).Box(1, 1, true);
        for (int i = 0; i < 60 && mirror != null; i++) Engine.Step();
        Assert.True(mirror == null);
        Assert.True(Vector3.Distance(mirror.transform.position, At) < 0.1f);
        Assert.InRange(At.x, 0.7f, 0.9f);
        Assert.InRange(At.y, 0.7f, 0.9f);

        P.transform.position = Vector3.zero;
        Host.Keys("Left");
        Input.Release(KeyCode.Q);
        mirror = Spawned("YataNoKagamiL");
        // The left mirror gets 150 frames to finish.
        Engine.Step(150);
        Assert.True(mirror == null);
        Assert.Equal(mirror.transform.position.x, At.x, 1);
        Assert.Equal(0, At.y, 2); // dropped where the mirror met the ground, standing on it
    }

    [Fact]
    public void JikiMetalsAndSummons()
    {
        Eat(12);
        var jiki = (JikiJikiNoMi)Host.Live("JikiJikiNoMi");
        Host.Keys("S+Up");
        Assert.Equal(At, Spawned("magnetion").transform.position);
        Assert.Equal(1, jiki.metals);
        Assert.Equal(100, P.stamina);
        // Before the Second tier, the move spawns nothing even with 5 metals.
        jiki.metals = 5;
        Host.Keys("S+Down");
        Assert.Null(Spawned("ironBull"));

        Buy("JikiJikiNoMi", "Second", 350);
        // With 5 metals, ironBull takes all five and costs 15 stamina.
        Host.Keys("S+Down");
        Assert.Equal(At + new Vector3(0, 0.34f, 0), Spawned("ironBull").transform.position);
        Assert.Equal(0, jiki.metals);
        Assert.Equal(85, P.stamina);
        Params("StyleAttack", 4, 1);
        // With 12 metals, the move picks punkRotten instead, spending 10 metals and 25 stamina.
        jiki.metals = 12;
        Host.Keys("S+Down");
        Assert.Equal(At + new Vector3(0, 0.34f, 0), Spawned("punkRotten").transform.position);
        Assert.Equal(2, jiki.metals);
        Assert.Equal(60, P.stamina);
    }
}
