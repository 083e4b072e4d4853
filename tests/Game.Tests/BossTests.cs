/*
 * Plays each boss fight through the engine and checks its movement, damage, dodges and reward.
 * Each test builds the player with Given.Player and one boss from Scene. It then advances whole
 * frames with Engine.Step and calls the boss scripts' animation-event methods through Host.Click
 * and Host.Run. Between steps it reads animator parameters, speed, position and LP. Strike and
 * Touch are the two shared ways to land a player blow or a body contact, Errors collects what the
 * scripts log to the error stream during an action, and AssertPaid checks the reward once the boss
 * falls. Speeds, flags and LP carry over from one step to the next, so the order of steps inside a
 * test matters.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public partial class BossTests
{
    /// <summary>After a frame apart, the player's attack circle comes out on the boss for one frame (it leaves at the next).</summary>
    static void Strike(GameObject boss)
    {
        // The first frame keeps this blow apart from any earlier one, so the circle turning on is
        // seen as a new contact.
        Engine.Step();
        Vector3 p = PlayerStats.Instance.transform.position;
        // 1.5 units to the player's right on the same line puts the boss inside the attack circle
        // but farther off than Touch's 0.5.
        boss.transform.position = new Vector3(p.x + 1.5f, p.y, 0);
        PlayerStats.Instance.attackCircle.SetActive(true);
        Engine.Step();
        // Turning the circle off right away makes the next frame the one in which the blow leaves,
        // and the tests below use that frame to check how a dodge ends.
        PlayerStats.Instance.attackCircle.SetActive(false);
    }

    /// <summary>The boss steps into the player's body.</summary>
    static void Touch(GameObject boss)
    {
        Vector3 p = PlayerStats.Instance.transform.position;
        // 0.5 units away puts the boss on the player's body; the single frame lets the contact
        // register.
        boss.transform.position = new Vector3(p.x + 0.5f, p.y, 0);
        Engine.Step();
    }

    /// <summary>What the scripts log as exceptions while the action runs.</summary>
    static string Errors(Action act)
    {
        // The old writer is kept so the finally block can restore it even when the action throws;
        // without that, later output would keep going into this log.
        TextWriter was = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try { act(); }
        finally { Console.SetError(was); }
        // An empty result means no exception was logged while the action ran.
        return log.ToString();
    }

    /// <summary>
    /// Checks all three payouts at once; money and bounty are compared as long values.
    /// </summary>
    static void AssertPaid(PlayerStats p, int doriki, long money, long bounty)
    {
        Assert.Equal(doriki, p.doriki);
        Assert.Equal(money, p.money);
        Assert.Equal(bounty, p.bounty);
    }

    [Fact]
    public void GenericBossRollsAttacksChasesDodgesAndPays()
    {
        Given.Player();
        GameObject g = Scene.BossGeneric(x: 4);
        BossAnimator a = g.GetComponent<BossAnimator>();
        BossMove m = g.GetComponent<BossMove>();
        PlayerStats p = PlayerStats.Instance;
        // 65 frames let the boss wake and roll its first move, which must be 1 to 5 and is also
        // written to the animator's Move integer.
        Engine.Step(65);
        Assert.InRange(a.moves, 1, 5);
        Assert.Equal(a.moves, a.anim.GetInteger("Move"));

        // DistanceATK spawns the ranged attack at the boss's own position and stops the boss by
        // setting speed to 0.
        Host.Click("BossMove.DistanceATK");
        Vector3 at = g.transform.position; // it has chased the player since it woke
        Assert.Equal(at, GameObject.Find("distanceATK(Clone)").transform.position);
        Assert.Equal(0, m.speed);
        Host.Run("click BossAnimator.AnimatorToZero");
        p.transform.position = new Vector3(6, 0, 0); // the player walks past the boss; PlayerMain stays at 0
        UnityEngine.Object.Destroy(GameObject.Find("distanceATK(Clone)")); // no EnemyATK left, the boss chases all the same
        Host.Run("click BossMove.Move");
        // Wrapping the steps in Errors makes any exception the scripts log while the boss chases
        // with no EnemyATK present fail here, with its text shown.
        Assert.Equal("", Errors(() => Engine.Step(29)));
        // Worked example: speed 2 for the 30 frames counted here, each 1/60 s, moves the boss 1
        // unit right of where it spawned the attack.
        Assert.Equal(at.x + 2 * 30 / 60f, g.transform.position.x, 3);
        // With the player now on its right, direction becomes 2 and the sprite is mirrored by a
        // localScale.x of -1.
        Assert.Equal(2, Enemy.instance.direction);
        Assert.Equal(-1, g.transform.localScale.x);

        // Logia, no haki: intangible, frozen through its own BossMove (no Akainu here), teleported past the player.
        string errors = Errors(() => Strike(g));
        // Without haki the blow is dodged: Logia turns on, speed drops to 0 and LP stays at the
        // full 200.
        Assert.Equal("", errors);
        Assert.True(a.anim.GetBool("Logia"));
        Assert.Equal(0, m.speed);
        Assert.Equal(200, a.LP);
        // Strike had placed the boss at 7.5, and the dodge puts it 1.8 units left of the player at
        // x 6, which is 4.2.
        Assert.Equal(6 - 1.8f, g.transform.position.x, 3);
        Engine.Step();
        Assert.Equal(-1, g.transform.localScale.x);
        p.haki = true;
        Strike(g);
        // A haki blow costs 8, so 200 - 8 = 192, and the bar shows 192 / 200 = 0.96.
        Assert.Equal(192, a.LP);
        Assert.Equal(0.96f, a.img.fillAmount, 4);
        p.attackCircle.SetActive(true); // a blow held with haki (no logia fruit): no dodge is left behind
        Engine.Step(3);
        p.attackCircle.SetActive(false);
        // Once the circle leaves, Logia is cleared and the chase speed of 2 returns.
        Engine.Step();
        Assert.False(a.anim.GetBool("Logia"));
        Assert.Equal(2, m.speed);

        Touch(g);
        // A body contact costs the player 10 of 100 LP and sets touchPlayer.
        Assert.Equal(90, p.LP);
        Assert.True(m.touchPlayer);

        // Clicking Defeat while the boss still has LP pays nothing.
        Host.Click("BossAnimator.Defeat");
        Assert.Equal(0, p.doriki);
        a.LP = 0;
        // At LP 0 the next frame sets the Defeat flag, and the reward is only paid when the Defeat
        // event runs after it.
        Engine.Step();
        Assert.True(a.anim.GetBool("Defeat"));
        Host.Run("click BossAnimator.Defeat");
        AssertPaid(p, 500, 20000, 3000000);
        // Unity's overloaded equality makes a destroyed object compare equal to null.
        Assert.True(g == null);
    }

    [Fact]
    public void GenericBossFliesTeleportsGrabsAndReleases()
    {
        Given.Player();
        GameObject g = Scene.BossGeneric(x: 4);
        BossMove m = g.GetComponent<BossMove>();
        Engine.Step();
        Host.Click("BossMove.UpATK");
        GameObject up = GameObject.Find("upATK(Clone)");
        // UpATK spawns its attack 2 units above the boss.
        Assert.Equal(g.transform.position + new Vector3(0, 2, 0), up.transform.position);

        Host.Run("click BossMove.Fly");
        // Flying makes the body kinematic and its collider a trigger; StopFlying makes the body
        // dynamic again.
        Assert.Equal(RigidbodyType2D.Kinematic, m.rb2D.bodyType);
        Assert.True(m.capsuleCollider.isTrigger);
        Host.Run("click BossMove.StopFlying");
        Assert.Equal(RigidbodyType2D.Dynamic, m.rb2D.bodyType);
        Host.Click("BossMove.TPUp");
        // TPUp puts the boss 2 units above the player at the origin, and TPNextToPlayer puts it
        // 1.8 to the left, the same offset the logia dodge uses.
        Assert.Equal(new Vector3(0, 2, 0), g.transform.position);
        Host.Click("BossMove.TPNextToPlayer");
        Assert.Equal(new Vector3(-1.8f, 0, 0), g.transform.position);

        Touch(g);
        Host.Click("BossMove.GrabPlayer");
        Transform body = PlayerStats.Instance.transform;
        // The grab hangs the player's parent under upATK, so moving the attack by (1,1) carries
        // the body from the origin to (1,1).
        up.transform.position += new Vector3(1, 1, 0);
        Assert.Equal(new Vector3(1, 1, 0), body.position);
        Host.Click("BossMove.DesGrabPlayer");
        // The release breaks only the link between the player's parent and upATK; the player keeps
        // its own parent, and touchPlayer is cleared.
        Assert.Null(body.parent.parent);
        Assert.False(m.touchPlayer);
        up.transform.position += new Vector3(1, 1, 0);
        // Once released, moving the attack again leaves the body where it was.
        Assert.Equal(new Vector3(1, 1, 0), body.position);
        UnityEngine.Object.Destroy(up);
        Engine.Step();
        // Destroying the attack after the release does not destroy the player.
        Assert.True(body != null);
    }

    [Fact]
    public void AkainuRollsPunchesDodgesWithoutHakiAndPays()
    {
        Given.Player();
        GameObject g = Scene.BossAkainu(x: 8);
        AkainuAnimator a = g.GetComponent<AkainuAnimator>();
        AkainuMoves m = g.GetComponent<AkainuMoves>();
        PlayerStats p = PlayerStats.Instance;
        Engine.Step(65);
        Assert.InRange(a.moves, 1, 5);
        Assert.Equal(a.moves, m.move);
        Assert.Equal(a.moves, a.anim.GetInteger("Move"));
        // The roll is kept in both the animator and AkainuMoves.move. The walk toward the player
        // runs at speed 3 over 66 frames: 8 - 3.3 = 4.7.
        Assert.Equal(8 - 3 * 66 / 60f, g.transform.position.x, 3);

        // MagmaPunch spawns at Akainu's position and holds him still through the next 10 frames.
        Host.Click("AkainuMoves.MagmaPunch");
        Vector3 at = g.transform.position;
        Assert.Equal(at, GameObject.Find("magmaPunch(Clone)").transform.position);
        a.LP = 150;
        Engine.Step(10);
        Assert.Equal(at, g.transform.position);
        // LP 150 of a 300 maximum shows as half a bar.
        Assert.Equal(0.5f, a.img.fillAmount);

        Strike(g);
        Assert.True(a.anim.GetBool("Logia"));
        Assert.Equal(0, m.speed);
        // Without haki the blow is dodged as a logia, and LP stays at 150.
        Assert.Equal(150, a.LP);
        Engine.Step();
        p.haki = true;
        Strike(g);
        // With haki the blow costs 6: 150 to 144.
        Assert.Equal(144, a.LP);
        Engine.Step(); // the haki blow left: no dodge, no freeze stays behind
        Assert.False(a.anim.GetBool("Logia"));

        Touch(g);
        // A contact costs 20 LP and switches the animator to move 6.
        Assert.Equal(80, p.LP);
        Assert.Equal(6, a.anim.GetInteger("Move"));

        a.LP = 0;
        Engine.Step();
        Assert.True(a.anim.GetBool("Defeat"));
        Host.Run("click AkainuAnimator.Defeat");
        AssertPaid(p, 4500, 750000, 1000000000);
        Assert.True(g == null);
    }

    [Fact]
    public void AokijiFillsHisBarRollsIceDodgesAndPaysAtZero()
    {
        Given.Player();
        GameObject g = Scene.BossAokiji(x: 8);
        AokijiAnimator a = g.GetComponent<AokijiAnimator>();
        AokijiMoves m = g.GetComponent<AokijiMoves>();
        PlayerStats p = PlayerStats.Instance;
        Engine.Step();
        // LP is set after the first frame; 64 more frames at 150 of 300 show a half bar.
        a.LP = 150;
        Engine.Step(64);
        Assert.Equal(0.5f, a.img.fillAmount);
        Assert.InRange(a.moves, 1, 6);
        Assert.Equal(a.moves, a.anim.GetInteger("Move"));

        Host.Click("AokijiMoves.IceBall");
        // IceBall spawns on the player's position rather than Aokiji's, and stops him until
        // AnimatorToZero sets speed 4.
        Assert.Equal(p.transform.position, GameObject.Find("iceBall(Clone)").transform.position);
        Assert.Equal(0, m.speed);
        Host.Run("click AokijiAnimator.AnimatorToZero");
        Assert.Equal(4, m.speed);

        Strike(g);
        Assert.True(a.anim.GetBool("Logia"));
        Assert.Equal(0, m.speed);
        Assert.Equal(150, a.LP);
        Engine.Step();
        p.haki = true;
        Strike(g);
        // The haki blow costs 6, so 144 / 300 = 0.48.
        Assert.Equal(144, a.LP);
        Assert.Equal(0.48f, a.img.fillAmount, 4);
        Engine.Step(); // the haki blow left: no dodge, no freeze stays behind
        Assert.False(a.anim.GetBool("Logia"));
        Assert.Equal(2, m.speed);

        float lp = p.LP;
        Touch(g);
        // Aokiji's contact costs 17 LP.
        Assert.Equal(lp - 17, p.LP);
        g.transform.position = new Vector3(4, 0, 0);
        Engine.Step(5);
        // With the player 2 units above and Aokiji on the ground at x 4, the next frame turns his
        // body kinematic.
        PlayerMove.Instance.transform.position += new Vector3(0, 2, 0); // the player above him, he on the ground
        Engine.Step();
        Assert.Equal(RigidbodyType2D.Kinematic, m.rb2D.bodyType);

        a.LP = 0;
        // Aokiji pays without a Defeat click: one frame at LP 0 is enough to pay and destroy him.
        Engine.Step();
        AssertPaid(p, 4500, 750000, 1000000000);
        Assert.True(g == null);
    }

    [Fact]
    public void KizaruStopsForHisLaserAndHisDodge()
    {
        Given.Player();
        GameObject g = Scene.BossKizaru(x: 8);
        KizaruAnim a = g.GetComponent<KizaruAnim>();
        KizaruMove m = g.GetComponent<KizaruMove>();
        PlayerStats p = PlayerStats.Instance;
        Engine.Step(65);
        Assert.InRange(a.moves, 1, 6);
        Assert.Equal(a.moves, m.move);

        // MiniLaser spawns at Kizaru's position; for the next 10 frames his speed stays 0 and he
        // does not move.
        Host.Click("KizaruMove.MiniLaser");
        Vector3 at = g.transform.position;
        Assert.Equal(at, GameObject.Find("miniLaser(Clone)").transform.position);
        Engine.Step(10);
        Assert.Equal(0, m.speed);
        Assert.Equal(at, g.transform.position);

        Strike(g);
        Assert.True(a.anim.GetBool("Logia"));
        Assert.Equal(0, m.speed);
        // Without haki the blow is dodged and LP stays at 300.
        Assert.Equal(300, a.LP);
        Engine.Step(); // the blow leaves: the dodge ends at speed 2
        Assert.Equal(2, m.speed);
        Host.Run("click KizaruAnim.AnimatorToZero");
        // AnimatorToZero clears the move and sets the walking speed to 4.5.
        Assert.Equal(0, m.move);
        Assert.Equal(4.5f, m.speed);
        Host.Run("click KizaruMove.MoveStop"); // a stop while idle holds
        Assert.Equal(0, m.speed);
        p.haki = true;
        Strike(g);
        // The haki blow costs 6, so 294 / 300 = 0.98.
        Assert.Equal(294, a.LP);
        Assert.Equal(0.98f, a.img.fillAmount, 4);
        Assert.False(a.anim.GetBool("Logia")); // a haki blow is not dodged

        Touch(g);
        // Kizaru's contact costs 15 LP.
        Assert.Equal(85, p.LP);

        a.LP = 0;
        Engine.Step();
        AssertPaid(p, 4500, 750000, 1000000000);
        Assert.True(g == null);
    }

    [Fact]
    public void SmokerAttacksByHisMoveDodgesAndPays()
    {
        Given.Player();
        GameObject g = Scene.BossSmoker(x: 8);
        SmokerAnim a = g.GetComponent<SmokerAnim>();
        SmokerMovement m = g.GetComponent<SmokerMovement>();
        PlayerStats p = PlayerStats.Instance;
        Engine.Step(65);
        Assert.InRange(a.moves, 1, 4);
        Assert.Equal(a.moves, m.move);

        // Attacks spawns the attack chosen by the roll, in table order: move 1 is mokuPunch and
        // move 4 is smokeStorm.
        Host.Click("SmokerMovement.Attacks");
        string attack = new[] { "mokuPunch", "whitSnake", "smokeCourtain", "smokeStorm" }[a.moves - 1];
        Assert.NotNull(GameObject.Find(attack + "(Clone)"));
        Assert.Equal(0, m.speed);
        Host.Run("click SmokerAnim.AnimatorToZero");
        Assert.Equal(2, m.speed);

        Strike(g);
        Assert.True(a.anim.GetBool("Logia"));
        Assert.Equal(0, m.speed);
        Assert.Equal(120, a.LP);
        Engine.Step();
        p.haki = true;
        Strike(g);
        // Smoker has 120 LP and a haki blow costs 7, leaving 113.
        Assert.Equal(113, a.LP);
        Assert.Equal(113 / 120f, a.img.fillAmount, 4);
        Engine.Step(); // the haki blow left: no dodge, no freeze stays behind
        Assert.False(a.anim.GetBool("Logia"));
        Assert.Equal(2, m.speed);

        Touch(g);
        Assert.Equal(93, p.LP);
        // The contact costs 7 LP, and only when contactMove is 2 does it also take 10 stamina.
        Assert.Equal(a.contactMove == 2 ? 90 : 100, p.stamina);

        a.LP = 0;
        Engine.Step();
        AssertPaid(p, 150, 75000, 7500);
        Assert.True(g == null);
    }

    [Fact]
    public void MihawkCutsFromAfarThenOnContactOnGroundAndInAir()
    {
        Given.Player();
        GameObject g = Scene.BossMihawk(x: 9);
        MihawkAnimator a = g.GetComponent<MihawkAnimator>();
        PlayerStats p = PlayerStats.Instance;
        // At x 9 Mihawk counts as far away, so his attack is 7, which spawns a slash, or 8, which
        // spawns a thornadus.
        Engine.Step(65);
        Assert.True(MihawkMoves.Instance.farDistance);
        int far = a.animator.GetInteger("Attack");
        Assert.InRange(far, 7, 8);
        GameObject cut = GameObject.Find(far == 7 ? "slash(Clone)" : "thornadus(Clone)");
        Assert.True(g.transform.position.x < 9);
        // Within 60 more frames the cut reaches the player, is destroyed, and costs 20 LP.
        Engine.Step(60);
        Assert.True(cut == null); // it flew to the player
        Assert.Equal(80, p.LP);

        // A contact costs 25 more, ends the far mode and rolls a ground attack from 1 to 3.
        Touch(g);
        Assert.Equal(55, p.LP);
        Assert.False(MihawkMoves.Instance.farDistance); // close again: no more cuts from afar
        Assert.InRange(a.animator.GetInteger("Attack"), 1, 3);
        // 5 units up he is no longer grounded, so the next roll comes from the air set, 4 to 6.
        g.transform.position += new Vector3(0, 5, 0);
        Engine.Step();
        Assert.False(MihawkMoves.Instance.grounded);
        Assert.InRange(a.animator.GetInteger("Attack"), 4, 6);
        Host.Click("MihawkAnimator.AnimatorToZero");
        Assert.Equal(0, a.moves);

        Strike(g);
        // Mihawk has 1500 LP, and this blow costs 4.
        Assert.Equal(1496, a.LP);
        Assert.Equal(1496 / 1500f, a.img.fillAmount, 4);

        a.LP = 0;
        Engine.Step();
        AssertPaid(p, 4500, 10000000, 250000000);
        Assert.True(g == null);
    }

    [Fact]
    public void ArlongSummonsCrewShootsChargesAndPays()
    {
        Given.Player();
        GameObject g = Scene.BossArlong(x: 4);
        ArlongAnim a = g.GetComponent<ArlongAnim>();
        PlayerStats p = PlayerStats.Instance;
        // 125 frames are enough for one of the three crew summons to appear and for a move from 1
        // to 4 to be rolled.
        Engine.Step(125);
        Assert.True(GameObject.Find("Chew(Clone)") || GameObject.Find("Hatchan(Clone)") || GameObject.Find("Kurobi(Clone)"));
        Assert.InRange(a.move, 1, 4);
        Assert.Equal(a.move, a.anim.GetInteger("Move"));

        while (a.move != 3) Host.Click("ArlongAnim.RandomAttack", "4");
        Assert.NotNull(GameObject.Find("acuaShoot(Clone)"));
        while (a.move != 4) Host.Click("ArlongAnim.RandomAttack", "4");
        Assert.NotNull(GameObject.Find("waveATK(Clone)"));

        g.transform.position = new Vector3(4, 0, 0);
        float lp = p.LP;
        while (a.move != 2) Host.Click("ArlongAnim.RandomAttack", "4");
        Engine.Step();
        // One frame at speed 7 moves Arlong 7/60 left, to about 3.883, and makes his body
        // kinematic.
        Assert.Equal(4 - 7 / 60f, g.transform.position.x, 3);
        Assert.Equal(RigidbodyType2D.Kinematic, g.GetComponent<Rigidbody2D>().bodyType);
        Engine.Step(30);
        // Within 30 more frames the charge hits the player for 10 and the move returns to 0.
        Assert.Equal(lp - 10, p.LP);
        Assert.Equal(0, a.move);

        Strike(g);
        Assert.Equal(190, a.LP);
        // 200 LP minus a 10-point blow gives 190, so the bar, here barraLP, shows 0.95.
        Assert.Equal(0.95f, a.barraLP.fillAmount, 4);

        a.LP = 0;
        Engine.Step();
        Assert.True(a.anim.GetBool("Defeat"));
        Host.Run("click ArlongAnim.Defeat");
        AssertPaid(p, 250, 3500, 5000000);
        Assert.True(g == null);
    }

    [Fact]
    public void BuggyDrivesAtThePlayerRollsAnAttackAndPays()
    {
        Given.Player();
        GameObject g = Scene.BossBuggy(x: 8);
        BuggyAnimator a = g.GetComponent<BuggyAnimator>();
        PlayerStats p = PlayerStats.Instance;
        Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
        Engine.Step(30);
        Assert.Equal(0, rb.velocity.x); // the car charges after an idle second
        Engine.Step(31);
        // By frame 61 the car moves at -2 toward the player at the origin.
        Assert.Equal(-2, rb.velocity.x);
        rb.velocity = Vector2.zero;
        Engine.Step();
        Assert.Equal(0, rb.velocity.x); // once an idle period, not every frame
        Engine.Step(60);
        Assert.Equal(0, a.move); // no roll before cronometro's 3 s of idle periods
        Engine.Step(65);
        Assert.True(g.transform.position.x < 8);
        int move = a.animator.GetInteger("Move");
        // Moves 5 and 6 have no spawned object to look up, so null skips that check.
        string attack = new[] { "buggyAxe", "baraBaraPunch", "knifeFeets", "throwKnife", null, null, "cannonBall" }[move - 1];
        if (attack != null) Assert.NotNull(GameObject.Find(attack + "(Clone)"));
        Assert.Equal(1, Enemy.instance.direction);
        Assert.Equal(move, a.move);
        Touch(g);
        // The contact cost depends on the rolled move; move 2 costs 3, leaving 97.
        Assert.Equal(100 - new[] { 5, 3, 3, 3, 7, 10, 6 }[move - 1], p.LP);

        Strike(g);
        // Buggy has 64 LP, and a blow costs 10: 54, so the bar shows 54 / 64.
        Assert.Equal(54, a.LP);
        Assert.Equal(54 / 64f, a.image.fillAmount, 4);
        p.estiloDePelea = 1;
        Strike(g);
        // With estiloDePelea 1 the same blow does no damage.
        Assert.Equal(54, a.LP);

        a.LP = 0;
        Engine.Step();
        Assert.True(a.animator.GetBool("Defeat"));
        Host.Run("click BuggyAnimator.Defeat");
        AssertPaid(p, 80, 4000, 4000000);
        Assert.True(g == null);
    }
}
