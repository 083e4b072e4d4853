/*
 * Checks devil fruits 13 to 24, one per test. It covers each free first move, the spawn positions
 * and stamina costs of moves bought by tier, how long timed forms last, and what a second fruit
 * does while a form is on. Buy pays exactly each tier's price after a refused attempt one doriki
 * short, and it reads the fruit's public fields by reflection to see the tier set and its button
 * removed. Air lifts the player off the ground or sets it back down, and Attack reads the Animator
 * values a move left. Asserts within a test build on the stamina and state left by earlier steps.
 */
using UnityEngine;
using Xunit;

/// <summary>Devil fruits 13-24, each eaten through the story scene's offer.</summary>
public class FruitTestsRyouToHana
{
    static PlayerStats P => PlayerStats.Instance;
    static Animator Anim => PlayerAnimator.instance.anim;

    /// <summary>The player summoned, standing at (2, 0), then the offer's fruit eaten: its controller.</summary>
    static T Eat<T>(int id) where T : MonoBehaviour => (T)Given.Eat(id, 2);

    static GameObject Spawned(string name) => GameObject.Find(name + "(Clone)");

    /// <summary>
    /// Evaluated on each call, so offsets are taken from the player's current position.
    /// </summary>
    static Vector3 At(float dx = 0, float dy = 0) => P.transform.position + new Vector3(dx, dy, 0);

    /// <summary>
    /// GetField with no binding flags finds only public fields. A missing name gives null and so a
    /// NullReferenceException here, and a wrong T gives an InvalidCastException.
    /// </summary>
    static T Field<T>(MonoBehaviour fruit, string name) => (T)fruit.GetType().GetField(name).GetValue(fruit);

    /// <summary>A tier through the upgrade panel: refused one doriki short, then paid, its button gone.</summary>
    static void Buy(MonoBehaviour fruit, int tier)
    {
        // Index 0 of both tables is unused, so tier runs from 1 to 3. Tier 2 costs 350 and clicks
        // "<class>.UnlokeSecond", with the class name taken from the controller's runtime type.
        int cost = new[] { 0, 150, 350, 550 }[tier];
        string click = "click " + fruit.GetType().Name + ".Unloke" + new[] { "", "First", "Second", "Third" }[tier];
        int before = Field<int>(fruit, "desbloqueables");
        // At 349, balance and tier stay as they were. At 350 the tier is bought, leaving exactly 0
        // doriki, desbloqueables 2 and button2 destroyed, which Unity's == reports as null.
        P.doriki = cost - 1;
        Host.Run(click);
        Assert.Equal(cost - 1, P.doriki);
        Assert.Equal(before, Field<int>(fruit, "desbloqueables"));
        P.doriki = cost;
        Host.Run(click);
        Assert.Equal(0, P.doriki);
        Assert.Equal(tier, Field<int>(fruit, "desbloqueables"));
        Assert.True(Field<GameObject>(fruit, "button" + tier) == null);
    }

    static void Air(bool air)
    {
        // x is kept. y 5 is off the ground and y 0 on it, and two frames let grounded catch up.
        P.transform.position = new Vector3(P.transform.position.x, air ? 5 : 0, 0);
        Engine.Step(2);
        Assert.Equal(!air, PlayerAnimator.instance.grounded);
    }

    /// <summary>
    /// Only reads the values, with no reset click afterwards. number defaults to 1.
    /// </summary>
    static void Attack(string kind, int type, int number = 1)
    {
        Assert.True(Anim.GetBool(kind));
        Assert.Equal(type, Anim.GetInteger("Type"));
        Assert.Equal(number, Anim.GetInteger("NumberAttack"));
    }

    [Fact]
    public void RyouRyouHybridEndsClawsTailRumbleBallAndZoan()
    {
        var f = Eat<RyouRyouNoMi>(13);
        // The hybrid spends 10 stamina and adds 10 totalATK and 2 speed.
        Host.Keys("Q+Up");
        Assert.Same(f.head, P.headSprite.sprite);
        Assert.Equal(20, P.totalATK);
        Assert.Equal(90, P.stamina);
        Assert.Equal(7, PlayerMove.Instance.speed);
        // The form lasts more than 590 frames and at most 610. When it ends, the head, totalATK
        // 10, speed 5 and an inactive attack circle come back.
        Engine.Step(590);
        Assert.True(f.active);
        Engine.Step(20);
        Assert.False(f.active);
        Assert.Same(P.head, P.headSprite.sprite);
        Assert.Equal(10, P.totalATK);
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.False(P.attackCircle.activeSelf);

        Host.Keys("S+Right");
        Assert.Null(Spawned("claws"));
        Buy(f, 1);
        Host.Keys("S+Right");
        Assert.Equal(P.attackCircle.transform.position, Spawned("claws").transform.position);
        Assert.Equal(80, P.stamina);
        Assert.Equal(20, P.totalATK);
        Attack("StyleAttack", 4);

        // In the air, S spawns the tail 0.16 above the player under a Torso-tagged parent, for 15
        // stamina.
        Buy(f, 2);
        Air(true);
        Host.Keys("S");
        GameObject tail = Spawned("tailAtk");
        Assert.Equal(At(0, 0.16f), tail.transform.position);
        Assert.Equal("Torso", tail.transform.parent.tag);
        Assert.Equal(65, P.stamina);
        Attack("StyleAttack", 2, 2);

        // A RumbleBall object at the controller's x brings the Alosaurio form without spending
        // stamina. The form is gone 620 frames later.
        GameObject ball = Scene.Obj("Ball", "RumbleBall", x: f.transform.position.x);
        ball.Box(1, 1, true);
        Engine.Step();
        Assert.Equal(At(), Spawned("AlosaurioForm").transform.position);
        Assert.Equal(65, P.stamina);
        Object.Destroy(ball);
        Engine.Step(620);
        Assert.Null(Spawned("AlosaurioForm"));

        Air(false);
        // Tier 3 gives the same form from Q+Down, hiding PlayerMove's object and costing 50.
        Buy(f, 3);
        Host.Keys("Q+Down");
        Assert.Equal(At(), Spawned("AlosaurioForm").transform.position);
        Assert.False(PlayerMove.Instance.gameObject.activeSelf);
        Assert.Equal(15, P.stamina);
        P.akumaNoMi = 2; // a second fruit while the power is on ends it
        Engine.Step();
        Assert.True(f == null);
        Assert.False(P.attackCircle.activeSelf);
    }

    [Fact]
    public void NikyuPunchIsFreePainRefillsLPAndStaminaGatesTiers()
    {
        var f = Eat<NikyuNikyuNoMi>(14);
        // The first move is free, roots the player and spawns no projectile.
        Host.Keys("S+Left");
        Assert.Equal(At(), Spawned("nikyuPunch").transform.position);
        Assert.Null(Spawned("nikyuProyectil"));
        Assert.Equal(100, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack("StyleAttack", 4);

        Buy(f, 3);
        int atks = GameObject.FindGameObjectsWithTag("PlayerAtk").Length;
        // UrusuShok costs 50. The pain move then sets LP from 30 to 100 and costs another 50,
        // taking stamina to -50.
        Host.Keys("S+C");
        Assert.Equal(At(), Spawned("UrusuShok").transform.position);
        Assert.Equal(atks + 1, GameObject.FindGameObjectsWithTag("PlayerAtk").Length); // no punch beside it
        Assert.Equal(50, P.stamina);
        P.LP = 30;
        Host.Keys("S+Down");
        Assert.Equal(At(), Spawned("nikyuDamage").transform.position);
        Assert.Equal(100, P.LP);
        Assert.Equal(-50, P.stamina);

        // At -50 the projectile is refused, yet a balance of 1 is enough even though it costs 10,
        // leaving -9.
        Host.Keys("S+Right");
        Assert.Null(Spawned("nikyuProyectil"));
        P.stamina = 1;
        Host.Keys("S+Right");
        Assert.Equal(At(), Spawned("nikyuProyectil").transform.position);
        Assert.Equal(-9, P.stamina);
    }

    [Fact]
    public void OpeRoomPutsAHeartOnTheEnemyThatStrikesItWhenTouched()
    {
        var f = Eat<OpeOpeNoMi>(15);
        Enemy target = Scene.EnemyAt(12);
        GameObject enemy = target.gameObject;
        // Room and roomCreator appear at the player for 5 stamina.
        Host.Keys("S+Up");
        Assert.Equal(At(), Spawned("Room").transform.position);
        Assert.Equal(At(), Spawned("roomCreator").transform.position);
        Assert.Null(Spawned("gammaKnife"));
        Assert.Equal(95, P.stamina);

        // An enemy moved to (5, 0) is counted by Room.Instance and gets a Hearth on its position.
        // Touching the heart spawns the attack on the enemy and removes the heart, and the next
        // frame leaves the enemy at 45 LP.
        enemy.transform.position = new Vector3(5, 0, 0);
        Engine.Step(2);
        Assert.Equal(1, global::Room.Instance.enemyNumber);
        GameObject heart = Spawned("Hearth");
        Assert.Equal(enemy.transform.position, heart.transform.position);
        P.transform.position = heart.transform.position;
        Engine.Step();
        Assert.Equal(enemy.transform.position, Spawned("attack").transform.position);
        Assert.True(heart == null);
        Engine.Step();
        Assert.Equal(45, target.LP);
        Enemy other = Scene.EnemyAt(0); // a second enemy entering: its own heart, which with no enemy left still goes
        Engine.Step();
        heart = Spawned("Hearth");
        Assert.Equal(other.transform.position, heart.transform.position);
        Object.Destroy(enemy);
        Object.Destroy(other.gameObject);
        Engine.Step(2);
        P.transform.position = heart.transform.position;
        Engine.Step();
        Assert.True(heart == null);

        // At tier 1, gammaKnife costs 15 and roots the player.
        Buy(f, 1);
        Host.Keys("S+Up");
        Assert.Equal(At(), Spawned("gammaKnife").transform.position);
        Assert.Equal(80, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack("StyleAttack", 1);
    }

    [Fact]
    public void GoroIsLogiaStrikesAboveTheEnemyAndThrowsTheBallAhead()
    {
        var f = Eat<GoroGoroNoMi>(16);
        Host.Keys("S+Down"); // no enemy: nothing to strike, nothing spent
        Assert.Null(Spawned("rayo"));
        Assert.Equal(100, P.stamina);
        // With an enemy at (6, 1), the bolt appears 2 above it, at (6, 3), for 5 stamina. Within
        // 10 frames the enemy's LP drops below 50.
        Enemy enemy = Scene.EnemyAt(6, 1);
        Host.Keys("S+Down");
        Assert.True(P.logiaAkumaNoMi);
        Assert.Equal(new Vector3(6, 3, 0), Spawned("rayo").transform.position);
        Assert.Equal(95, P.stamina);
        Engine.Step(10);
        Assert.True(enemy.LP < 50); // the bolt fell on it
        Host.Keys("Q+S");
        Assert.Null(Spawned("rayoTP"));

        Buy(f, 3);
        // After Left, rayoBall appears 3 to the left and 3 above the player for 50 stamina.
        // rayoDragon then costs 25 and roots the player.
        Host.Keys("Left");
        Host.Keys("S+C");
        Assert.Equal(At(-3, 3), Spawned("rayoBall").transform.position);
        Assert.Equal(45, P.stamina);
        Host.Keys("S+Right");
        Assert.Equal(At(), Spawned("rayoDragon").transform.position);
        Assert.Equal(20, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack("AkumaAttack", 2);

        // A fruit count of 2 clears the logia flag and destroys the controller within one frame.
        P.akumaNoMi = 2;
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);
        Assert.True(f == null);
    }

    [Fact]
    public void DokuHydraIsFreeAndTheVenomDemonEndsAfterTiempoMax()
    {
        var f = Eat<DokuDokuNoMi>(17);
        Host.Keys("S+Right");
        Assert.Equal(At(), Spawned("hydra").transform.position);
        Assert.Equal(100, P.stamina);
        Attack("AkumaAttack", 2);
        Host.Keys("Q+Down");
        Assert.Null(Spawned("VenomDemon"));

        Buy(f, 3);
        // At tier 3, dokuSpyder costs 25. The demon costs 50, hides PlayerMove's object, keeps the
        // attack circle on, and ends after 590 to 610 frames, giving the player back.
        Host.Keys("S+Down");
        Assert.Equal(At(), Spawned("dokuSpyder").transform.position);
        Assert.Equal(75, P.stamina);
        Host.Keys("Q+Down");
        Assert.Equal(At(), Spawned("VenomDemon").transform.position);
        Assert.False(PlayerMove.Instance.gameObject.activeSelf);
        Assert.True(P.attackCircle.activeSelf);
        Assert.Equal(25, P.stamina);
        Engine.Step(590);
        Assert.True(f.active);
        Engine.Step(20);
        Assert.False(f.active);
        Assert.False(P.attackCircle.activeSelf);
        Assert.True(PlayerMove.Instance.gameObject.activeSelf);
        Host.Keys("Q+Down");
        P.akumaNoMi = 2; // a second fruit while the venom form is on ends it
        Engine.Step();
        Assert.True(f == null);
        Assert.False(P.attackCircle.activeSelf);
    }

    [Fact]
    public void WaraDollsAreFreeTheSwordIsBoughtAndTheStrawFormGivesThePlayerBack()
    {
        var f = Eat<WaraWaraNoMi>(18);
        // A doll spawns 1 above the player, is counted in dolls and costs 5.
        Host.Keys("S+Down");
        Assert.Equal(At(0, 1), Spawned("strawDoll").transform.position);
        Assert.Equal(1, f.dolls);
        Assert.Equal(95, P.stamina);
        Host.Keys("S+Up");
        Assert.Null(Spawned("strawSword"));

        Buy(f, 3);
        Host.Keys("S+Up");
        Assert.Equal(At(), Spawned("strawSword").transform.position);
        Assert.Equal(80, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack("StyleAttack", 1);
        Host.Keys("Q+Down");
        // The straw form costs 50 and hides the player. The position saved here lets the check
        // after 620 frames show the player came back to the same spot.
        Vector3 at = At();
        Assert.Equal(at, Spawned("StrawForm").transform.position);
        Assert.False(PlayerMove.Instance.gameObject.activeSelf);
        Assert.Equal(30, P.stamina);
        Engine.Step(620);
        Assert.True(PlayerMove.Instance.gameObject.activeSelf);
        Assert.Equal(at, P.transform.position);
    }

    [Fact]
    public void UtaLyricsAreFreeTheCloudSitsAboveAndTotMusicaStaysLocked()
    {
        var f = Eat<UtaUtaNoMi>(19);
        Host.Keys("S+Down");
        Assert.Equal(At(), Spawned("lirics").transform.position);
        Assert.Equal(100, P.stamina);
        Host.Keys("S+Up");
        Assert.Null(Spawned("liricCloud"));

        // At tier 2, the cloud sits 1 above the player for 5 stamina and the warrior costs 25,
        // while totMusica stays locked.
        Buy(f, 2);
        Host.Keys("S+Up");
        Assert.Equal(At(0, 1), Spawned("liricCloud").transform.position);
        Assert.Equal(95, P.stamina);
        Host.Keys("S+Right");
        Assert.Equal(At(), Spawned("liricWarrior").transform.position);
        Assert.Equal(70, P.stamina);
        Host.Keys("S+C");
        Assert.Null(Spawned("totMusica"));
    }

    [Fact]
    public void ItoStringsFromTheAttackCircleAndTheWebOnTheFacingSide()
    {
        var f = Eat<ItoItoNoMi>(20);
        // Strings spawn 0.8 right of the player, free, with the attack circle on and speed 0.
        Host.Keys("S+Up");
        Assert.Equal(At(0.8f), Spawned("colordStrings").transform.position);
        Assert.True(P.attackCircle.activeSelf);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Assert.Equal(100, P.stamina);
        Attack("AkumaAttack", 1);
        Host.Keys("S+Down");
        Assert.Null(Spawned("spiderWeb"));

        Buy(f, 1);
        // After turning left, the web appears 1 to the left for 5 stamina. overHeath is still
        // locked after tier 1.
        Host.Keys("Left");
        Host.Keys("S+Down");
        Assert.Equal(At(-1), Spawned("spiderWeb").transform.position);
        Assert.Equal(95, P.stamina);
        Host.Keys("S+Right");
        Assert.Null(Spawned("overHeath"));
    }

    [Fact]
    public void BariBarrierOnTheFacingSidePunchAndDome()
    {
        var f = Eat<BariBariNoMi>(21);
        // Facing left, the barrier goes 1 to the left and costs nothing.
        Host.Keys("Left");
        Host.Keys("S+Down");
        Assert.Equal(At(-1), Spawned("barrier").transform.position);
        Assert.Equal(100, P.stamina);
        Host.Keys("S+Up");
        Assert.Null(Spawned("barrierDomo"));

        // At tier 2, the dome costs 15 and the punch 5, with the punch rooting the player.
        Buy(f, 2);
        Host.Keys("S+Up");
        Assert.Equal(At(), Spawned("barrierDomo").transform.position);
        Assert.Equal(85, P.stamina);
        Host.Keys("S+Left");
        Assert.Equal(At(), Spawned("barrierPunch").transform.position);
        Assert.Equal(80, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack("AkumaAttack", 2);
    }

    [Fact]
    public void MeroCharmIsFreeNoLogiaKissAndAirArrow()
    {
        var f = Eat<MeroMeroNoMi>(22);
        Host.Keys("S+Down");
        Assert.Equal(At(), Spawned("charm").transform.position);
        Assert.Equal(100, P.stamina);
        Assert.False(P.logiaAkumaNoMi);
        Host.Keys("S+Right");
        Assert.Null(Spawned("pistolKiss"));

        // At tier 2, pistolKiss costs 15. In the air, S spawns sleveArrow for 25 with StyleAttack
        // 3, 2.
        Buy(f, 2);
        Host.Keys("S+Right");
        Assert.Equal(At(), Spawned("pistolKiss").transform.position);
        Assert.Equal(85, P.stamina);
        Attack("AkumaAttack", 2);
        Air(true);
        Host.Keys("S");
        Assert.Equal(At(), Spawned("sleveArrow").transform.position);
        Assert.Equal(60, P.stamina);
        Attack("StyleAttack", 3, 2);
    }

    [Fact]
    public void SunaIsLogiaTornadoesFreeGroundSecoBelowAndTheAirMoveLocked()
    {
        var f = Eat<SunaSunaNoMi>(23);
        // One S+Up spawns both tornadoes at the player for free, and the fruit counts as logia.
        Host.Keys("S+Up");
        Assert.True(P.logiaAkumaNoMi);
        Assert.Equal(At(), Spawned("littleThornadus").transform.position);
        Assert.Equal(At(), Spawned("bigThornadus").transform.position);
        Assert.Equal(100, P.stamina);
        Host.Keys("S+Down");
        Assert.Null(Spawned("groundSeco"));

        // At tier 2, groundSeco spawns 0.3 below the player for 25 stamina and sets totalATK to
        // 20. The air move sablePesado is still locked.
        Buy(f, 2);
        Host.Keys("S+Down");
        Assert.Equal(At(0, -0.3f), Spawned("groundSeco").transform.position);
        Assert.Equal(75, P.stamina);
        Assert.Equal(20, P.totalATK);
        Attack("AkumaAttack", 2, 2);
        Air(true);
        Host.Keys("S");
        Assert.Null(Spawned("sablePesado"));
    }

    [Fact]
    public void HanaTreeAheadAndWingsHalveGravityUntilPowerUpRunsOut()
    {
        var f = Eat<HanaHanaNoMi>(24);
        Rigidbody2D body = PlayerMove.Instance.rB2D;
        // After facing right, the tree grows 3 ahead. Q+Down before tier 2 leaves gravity at 1.
        Host.Keys("Right");
        Host.Keys("S+Up");
        Assert.Equal(At(3), Spawned("hanaTree").transform.position);
        Assert.Equal(100, P.stamina);
        Host.Keys("Q+Down");
        Assert.Equal(1, body.gravityScale);

        Buy(f, 2);
        Host.Keys("S+Down"); // the clutch with no enemy: nothing spent
        Assert.Null(Spawned("hanaClutch"));
        Assert.Equal(100, P.stamina);
        // The wings attach 0.16 above the player under the Torso-tagged parent and halve gravity
        // for 5 stamina. They last more than 590 frames and at most 610.
        Host.Keys("Q+Down");
        GameObject wings = Spawned("hanaWings");
        Assert.Equal(At(0, 0.16f), wings.transform.position);
        Assert.Equal("Torso", wings.transform.parent.tag);
        Assert.Equal(0.5f, body.gravityScale);
        Assert.Equal(95, P.stamina);
        Engine.Step(590);
        Assert.Equal(0.5f, body.gravityScale);
        Engine.Step(20);
        Assert.Equal(1, body.gravityScale);
        Assert.False(f.active);
        Host.Keys("Q+Down");
        P.akumaNoMi = 2; // a second fruit while the wings are on
        // One frame destroys the controller and leaves gravity at 1.
        Engine.Step();
        Assert.True(f == null);
        Assert.Equal(1, body.gravityScale);
    }
}
