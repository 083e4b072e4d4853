/*
 * Drives enemies, minions, bosses and their projectiles through whole fights and checks each
 * outcome. Each test builds a scene around the player, advances the engine step by step, lands
 * hits through the attack circle or host commands, and asserts on LP, facing, rewards and spawned
 * clones. Every helper goes through the PlayerStats singleton P. Position, LP, doriki, bounty and
 * faction therefore carry from one step of a test to the next. Clones and Positions find spawned
 * objects by the "(Clone)" suffix that Unity gives instantiated copies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Reads PlayerStats.Instance on every use instead of caching it, so each test sees the player
    /// that Given.Player has just set up.
    /// </summary>
    static PlayerStats P => PlayerStats.Instance;

    /// <summary>
    /// Sets only the transform, with z fixed at 0 and y defaulting to 0, so the player is placed
    /// directly rather than moved by velocity.
    /// </summary>
    static void MovePlayer(float x, float y = 0) => P.transform.position = new Vector3(x, y, 0);

    /// <summary>The player's attack circle out for one frame (from x - 1 if given), then back in.</summary>
    static void Strike(float? x = null)
    {
        // With x given, the player stands one unit left of x, so the target sits one unit to its
        // right; Strike(3) puts the player at 2.
        if (x != null) MovePlayer(x.Value - 1);
        P.attackCircle.SetActive(true);
        Engine.Step();
        // Turning the circle off and stepping again means the next Strike starts from outside, so
        // it gives a fresh contact rather than a continued one.
        P.attackCircle.SetActive(false);
        Engine.Step();
    }

    /// <summary>
    /// Counts only instantiated copies, whose names end in "(Clone)"; an object placed under its
    /// plain name is not counted.
    /// </summary>
    static int Clones(string name) => Engine.Live().Count(g => g.name == name + "(Clone)");

    /// <summary>
    /// Gives Vector3.ToString, two decimals per axis such as "(1.90, -0.10, 0.00)", in Engine.Live
    /// order, so callers compare both values and order as strings.
    /// </summary>
    static string[] Positions(string name) =>
        Engine.Live().Where(g => g.name == name + "(Clone)").Select(g => g.transform.position.ToString()).ToArray();

    [Fact]
    public void EnemyTakesHitsAboveItsDefFacesThePlayerAndPays()
    {
        Given.Player();
        Enemy e = Scene.EnemyAt(1, LP: 50, DEF: 5, doriki: 30);
        Engine.Step();
        // The enemy at x 1 is right of the player at the origin and gets direction 1; at x -2 it
        // gets 2, and the same split holds for the pair at -5 and 5.
        Assert.Equal(1, e.direction);

        Strike();
        // LP goes from 50 to 45, a 5-point hit against DEF 5; once DEF is raised to 12 the same
        // strike leaves LP at 45.
        Assert.Equal(45, e.LP);
        e.DEF = 12;
        Strike();
        Assert.Equal(45, e.LP);

        e.transform.position = new Vector3(-2, 0, 0);
        Engine.Step();
        Assert.Equal(2, e.direction);
        // The shot is spawned at x 0, on the player: LP is expected to drop from 100 to 80 and the
        // player to end at x 0.4.
        Scene.Spawn(Scene.EnemyShot(10), 0);
        Engine.Step();
        Assert.Equal(80, P.LP);
        Assert.Equal(0.4f, P.transform.position.x, 3);

        // Destroying through the host pays the enemy's doriki of 30 to the player. `e == null`
        // uses Unity's overloaded equality, which is true once the object is destroyed.
        Host.Run("click Enemy.Destroy");
        Assert.Equal(30, P.doriki);
        Assert.True(e == null);

        Enemy left = Scene.EnemyAt(-5), right = Scene.EnemyAt(5);
        Engine.Step();
        Assert.Equal((2, 1), (left.direction, right.direction));
    }

    [Fact]
    public void MinionPatrolsSeesThePlayerInFrontAttacksAndPays()
    {
        Given.Player();
        Scene.Spawn(Scene.EnemyShot(8, speed: 0), 30);
        // The minion starts at 6 and patrols between 4 and 8; after 30 steps it is near 7, still
        // heading right with scale x 1.
        MinionEnemy m = Scene.Minion(1, x: 6, left: 4, right: 8);
        Transform t = m.transform;
        MinionPatrol patrol = t.parent.GetComponent<MinionPatrol>();
        Engine.Step(30);
        Assert.Equal(7, t.position.x, 1);
        Assert.Equal(1, t.localScale.x);
        // After the next 40 steps it stands at the right edge; it holds there for 20 steps, then
        // walks back and flips to scale x -1.
        Engine.Step(40);
        float edge = t.position.x;
        Engine.Step(20);
        Assert.Equal(edge, t.position.x);
        Engine.Step(30);
        Assert.True(t.position.x < edge);
        Assert.Equal(-1, t.localScale.x);

        // The minion now faces left, so a player 1.5 to its right is behind it and starts no
        // attack. At 1.5 to its left the attack starts within 5 steps, the patrol component is
        // disabled and the position freezes.
        MovePlayer(t.position.x + 1.5f);
        Engine.Step();
        Assert.False(m.animator.GetBool("PirateAtack"));
        MovePlayer(t.position.x - 1.5f);
        Engine.Step();
        float x = t.position.x;
        Engine.Step(5);
        Assert.True(m.animator.GetBool("PirateAtack"));
        Assert.False(patrol.enabled);
        Assert.Equal(x, t.position.x);

        // Standing on the minion costs the player 8 LP, from 100 to 92.
        MovePlayer(t.position.x);
        Engine.Step();
        Assert.Equal(92, P.LP);
        // The circle is held on for 4 steps before Strike, with the player one unit left; the kill
        // pays 10 doriki and 5 bounty.
        MovePlayer(t.position.x - 1);
        P.attackCircle.SetActive(true);
        Engine.Step(4);
        Strike();
        Assert.Equal(10, P.doriki);
        Assert.Equal(5, P.bounty);

        // With the minion in faction 2 and the player in 1, contact and Strike change nothing: LP
        // stays 92 and doriki 10. Back in faction 0, contact costs another 8, to 84.
        m.faccion = 2;
        P.faccion = 1;
        MovePlayer(t.position.x);
        Engine.Step();
        Strike(t.position.x);
        Assert.Equal(92, P.LP);
        Assert.Equal(10, P.doriki);
        P.faccion = 0;
        MovePlayer(t.position.x);
        Engine.Step();
        Assert.Equal(84, P.LP);
    }

    [Fact]
    public void RangeMinionFiresEveryTimerAndPaysWhenHurt()
    {
        Given.Player();
        // With timer 1 the minion fires on its first step and once more by step 66. The first shot
        // moves left from x 20 to below 16.
        MinionRange m = Scene.RangeMinion(2, x: 20, timer: 1);
        Engine.Step();
        Assert.Equal(1, Clones("EnemyShot"));
        Engine.Step(65);
        Assert.Equal(2, Clones("EnemyShot"));
        Assert.True(GameObject.Find("EnemyShot(Clone)").transform.position.x < 16);
        Assert.True(m.animator.GetBool("ATK"));

        // The kill pays the same 10 doriki and 5 bounty as the melee minion; after switching to
        // faction 1, a strike at 20 adds nothing.
        MovePlayer(19);
        P.attackCircle.SetActive(true);
        Engine.Step(4);
        Strike();
        Assert.Equal(10, P.doriki);
        Assert.Equal(5, P.bounty);
        P.faccion = 1;
        Strike(20);
        Assert.Equal(10, P.doriki);
    }

    [Fact]
    public void BombMinionThrowsTowardThePlayerAndFallsToOneHit()
    {
        Given.Player();
        MinionBomb b = Scene.BombMinion(4);
        Engine.Step();
        // With the player at 0, left of the minion at 4, the throw sets direction 1. The bomb
        // appears at y 0.5 with x 4 - 5/60, on the player's side.
        Host.Run("click MinionBomb.TrowBomb");
        Assert.Equal(1, Enemy.instance.direction);
        GameObject bomb = GameObject.Find("EnemyShot(Clone)");
        Assert.Equal(new Vector3(4 - 5f / 60, 0.5f, 0), bomb.transform.position);
        // Within 41 steps the bomb is gone, one Explosion exists and the player has lost 20 LP.
        Engine.Step(41);
        Assert.True(bomb == null);
        Assert.Equal(1, Clones("Explosion"));
        Assert.Equal(80, P.LP);

        // With the player at 8, right of the minion, the next throw sets direction 2.
        MovePlayer(8);
        Engine.Step();
        Host.Run("click MinionBomb.TrowBomb");
        Assert.Equal(2, Enemy.instance.direction);

        // One strike is enough: it pays 5 doriki and sets Defeat, and the Defeated click then
        // removes the minion.
        Strike(4);
        Assert.Equal(5, P.doriki);
        Assert.True(b.animator.GetBool("Defeat"));
        Host.Run("click MinionBomb.Defeated");
        Assert.True(b == null);
    }

    [Fact]
    public void SubBossWalksItsPointsShootsAndIsDefeated()
    {
        Given.Player();
        SubBossPatroll s = Scene.SubBoss(15, 1, 6, 9);
        // The sub-boss starts heading for point 1 with flipX set. By step 56 it has switched to
        // point 0 and unflipped, but fires its first shot only between steps 56 and 66.
        Engine.Step();
        Assert.Equal(1, s.currentPoint);
        Assert.True(s.spr.flipX);
        Engine.Step(55);
        Assert.Equal(0, s.currentPoint);
        Assert.False(s.spr.flipX);
        Assert.Equal(0, Clones("EnemyShot"));
        Engine.Step(10);
        Assert.Equal(1, Clones("EnemyShot"));

        // The first strike leaves LP at 5 without Defeat; the second sets Defeat.
        Strike(s.transform.position.x);
        Assert.Equal(5, s.LP);
        Assert.False(s.animator.GetBool("Defeat"));
        Strike(s.transform.position.x);
        Assert.True(s.animator.GetBool("Defeat"));
    }

    [Fact]
    public void RichyAttacksWhileThePlayerIsNearShootsAndFalls()
    {
        Given.Player();
        // ATK is on while the player stands at Richy's x 3 and off after moving to 0.
        Richy r = Scene.RichyAt(3, LP: 15);
        MovePlayer(3);
        Engine.Step();
        Assert.True(r.animator.GetBool("ATK"));
        MovePlayer(0);
        Engine.Step();
        Assert.False(r.animator.GetBool("ATK"));

        // The distance attack spawns its shot at Richy's own position, (3, 0, 0).
        Host.Click("Richy.DistanceATK");
        Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("EnemyShot(Clone)").transform.position);
        // LP 15 goes to -5 after two strikes, 10 each, so LP can go below zero; Defeat is set and
        // DestroyGMObj removes Richy.
        Strike(3);
        Strike(3);
        Assert.Equal(-5, r.LP);
        Assert.True(r.animator.GetBool("Defeat"));
        Host.Run("click Richy.DestroyGMObj");
        Assert.True(r == null);
    }

    [Fact]
    public void PearlAttacksAboveLeftAndPays50AtZero()
    {
        Given.Player();
        Pearl p = Scene.PearlAt(3, LP: 15);
        MovePlayer(1);
        // With Pearl at 3 and the player at 1, the blast appears above and between them, at x 1.5
        // and y about 3.
        Host.Run("click Pearl.Attack");
        Vector3 blast = GameObject.Find("PearlAttack(Clone)").transform.position;
        Assert.Equal(1.5f, blast.x);
        Assert.Equal(3, blast.y, 1);
        Engine.Step(40);
        Assert.True(P.LP < 100); // the blast came down on the player standing under it
        // The first strike takes LP from 15 to 5 and pays nothing. The second one kills and pays
        // 50 doriki at once.
        Strike(3);
        Assert.Equal(5, p.LP);
        Assert.Equal(0, P.doriki);
        Strike(3);
        Assert.Equal(50, P.doriki);
        Assert.True(p == null);
    }

    [Fact]
    public void PandamanGivesOneRewardOrAFruitOfferAndGoes()
    {
        var seen = new System.Collections.Generic.HashSet<string>();
        // Tries seeds from 0 upward, at most 40, until all four reward kinds have appeared. Each
        // seed builds a new story and a Pandaman at 3.
        for (int seed = 0; seen.Count < 4 && seed < 40; seed++)
        {
            Scene.Story(seed);
            Host.Run("click GenderCharacter.MaleSummon");
            Pandaman panda = Scene.PandamanAt(3);
            Strike(3);
            Assert.True(panda == null);
            // The matching names are concatenated, so Contains accepts only runs where exactly one
            // reward was given; money and doriki together would give "moneydoriki" and fail.
            string reward = (P.money == 5000 ? "money" : "") + (P.doriki == 150 ? "doriki" : "") +
                (P.bounty == 5000 ? "bounty" : "") + (Clones("DevilFruit") == 1 ? "fruit" : "");
            Assert.Contains(reward, new[] { "money", "doriki", "bounty", "fruit" });
            seen.Add(reward);
        }
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void AvildaTeleportsUnderThePlayerStrikesAndPaysAtZero()
    {
        Given.Player();
        // a has tiempoMAX 1 and b 100. After 60 steps a stands at the player's x 2, and one more
        // step costs 4 LP and sets ATK.
        AvildaAnimations a = Scene.Avilda(5, LP: 15, tiempoMAX: 1);
        AvildaAnimations b = Scene.Avilda(30, LP: 10, tiempoMAX: 100);
        GameObject mover = a.transform.parent.gameObject;
        Engine.Step();
        Assert.False(a.spriteRenderer.flipX);
        MovePlayer(2);
        Engine.Step(60);
        Assert.Equal(new Vector3(2, 0, 0), a.transform.position);
        Engine.Step();
        Assert.Equal(96, P.LP);
        Assert.True(a.GetComponent<Animator>().GetBool("ATK"));

        // The player and a both stand at 2, so two strikes without moving kill a. They also remove
        // its parent mover and pay 50 doriki and 250 bounty, while b is left alive.
        Strike();
        Strike();
        Assert.True(a == null);
        Assert.True(mover == null);
        Assert.False(b == null);
        Assert.Equal(50, P.doriki);
        Assert.Equal(250, P.bounty);
        // Killing b too clears AvildaUno.instance and raises doriki to 100.
        Strike(30);
        Assert.True(b == null && AvildaUno.instance == null);
        Assert.Equal(100, P.doriki);
    }

    [Fact]
    public void ObstacleShowsItsLPRevealsItsObjectAndOffensiveOnesHurt()
    {
        Given.Player();
        Obstacle o = Scene.ObstacleAt(3, LP: 15, ofensive: true, ATK: 1);
        GameObject revealed = o.obstacle;
        Engine.Step();
        Assert.False(revealed.activeSelf);
        // One strike leaves a fill of 1/3, that is 5 of 15 LP. The revealed object stays inactive
        // until the second strike destroys the obstacle.
        Strike(3);
        Assert.Equal(1f / 3, o.image.fillAmount, 4);

        // Standing on the offensive obstacle for 3 steps costs 2 LP.
        MovePlayer(3);
        Engine.Step(3);
        Assert.Equal(98, P.LP);
        Strike(3);
        Assert.True(revealed.activeSelf);
        Assert.True(o == null);
    }

    [Fact]
    public void BossShotFliesByTheEnemyHurtsExplodesAndClashes()
    {
        Given.Player();
        Scene.EnemyAt(6);
        Engine.Step();
        // With the enemy at 6, a speed-6 shot at 3 moves left 0.1 in one step (6 over 60 steps)
        // and is drawn flipped.
        GameObject shot = Scene.Spawn(Scene.EnemyShot(10, speed: 6, explosive: true), 3);
        Engine.Step();
        Assert.Equal(2.9f, shot.transform.position.x, 3);
        Assert.True(shot.GetComponent<SpriteRenderer>().flipX);
        while (shot != null) Engine.Step();
        Assert.Equal(80, P.LP);
        Assert.Equal(1, Clones("Explosion"));
        Engine.Step(40);

        // With player haki, a strike leaves a haki shot of 20 in place without a new explosion,
        // but removes a plain shot of 5.
        P.haki = true;
        GameObject strong = Scene.Spawn(Scene.EnemyShot(20, speed: 0, haki: true), P.transform.position.x + 1);
        Strike();
        Assert.False(strong == null);
        Assert.Equal(1, Clones("Explosion"));
        GameObject weak = Scene.Spawn(Scene.EnemyShot(5, speed: 0), P.transform.position.x + 1);
        Strike();
        Assert.True(weak == null);
    }

    [Fact]
    public void BulletHakiClashCannonBallExplosionAndSpikes()
    {
        Given.Player();
        Enemy e = Scene.EnemyAt(2);
        Engine.Step();
        Scene.Spawn(Scene.EnemyShot(10, speed: 0), 30);
        // The speed-6 bullet leaves within 30 steps and costs 10 LP. The distant zero-speed shot
        // at 30 plays no part.
        GameObject bullet = Scene.Spawn(Scene.EnemyBullet(6), 3);
        Engine.Step(30);
        Assert.True(bullet == null);
        Assert.Equal(90, P.LP);

        MovePlayer(0);
        e.haki = P.haki = true;
        // With haki on both sides, the strike leaves the bullet and spawns one HakiClash. Over 10
        // steps the player and the enemy each lose 0.5 LP.
        bullet = Scene.Spawn(Scene.EnemyBullet(0), 1);
        Strike();
        Assert.False(bullet == null);
        Assert.Equal(1, Clones("HakiClash"));
        Engine.Step(10);
        Assert.Equal(89.5f, P.LP, 3);
        Assert.Equal(49.5f, e.LP, 3);
        // Raising the enemy's ATK to 20 lets the next strike remove the bullet.
        e.ATK = 20;
        Strike();
        Assert.True(bullet == null);

        // A speed-6 cannon ball at -8 travels 1 unit in 10 steps. Moved next to the player, it
        // falls to one strike.
        GameObject ball = Scene.Spawn(Scene.CannonBall(6), -8);
        Engine.Step(10);
        Assert.Equal(-7, ball.transform.position.x, 3);
        ball.transform.position = new Vector3(1, 0, 0);
        Strike();
        Assert.True(ball == null);

        MovePlayer(-5);
        float lp = P.LP;
        // A blast of 2 on the player costs 6 LP over 4 steps; once the player is far away, 40
        // steps remove every Explosion.
        Scene.Spawn(Scene.Blast(2), -5);
        Engine.Step(4);
        Assert.Equal(lp - 6, P.LP, 3);
        MovePlayer(-10);
        Engine.Step(40);
        Assert.Equal(0, Clones("Explosion"));

        // The spike dropped at (5, 2) is static within 40 steps and stops moving; touching it
        // costs 2 more LP, 8 below lp in all.
        GameObject spike = Scene.Spawn(Scene.Spike(5), 5, 2);
        Engine.Step(40);
        Assert.Equal(RigidbodyType2D.Static, spike.GetComponent<Rigidbody2D>().bodyType);
        float y = spike.transform.position.y;
        Engine.Step();
        Assert.Equal(y, spike.transform.position.y);
        MovePlayer(5);
        Engine.Step();
        Assert.Equal(lp - 8, P.LP, 3);

        Scene.EnemyAt(25);
        Engine.Step();
        // With a second enemy spawned at 25, a bullet at 2 now moves right, to 2.1 in one step.
        bullet = Scene.Spawn(Scene.EnemyBullet(6), 2);
        Engine.Step();
        Assert.Equal(2.1f, bullet.transform.position.x, 3);
    }

    [Fact]
    public void PlayerShotFliesByFacingAndTheWeakerClashingShotGoes()
    {
        Given.Player();
        Enemy e = Scene.EnemyAt(9, ATK: 20);
        // Facing left, a player shot at 2 moves to 1.9 in one step and is drawn flipped.
        Host.Keys("Left");
        GameObject shot = Scene.Spawn(Scene.PlayerShot(6), 2);
        Engine.Step();
        Assert.Equal(1.9f, shot.transform.position.x, 3);
        Assert.True(shot.GetComponent<SpriteRenderer>().flipX);

        Host.Keys("Right");
        shot = Scene.Spawn(Scene.PlayerShot(6), 2);
        // A player shot of 6 meeting a stronger stationary enemy shot of 20 is destroyed, and the
        // enemy shot stays.
        GameObject bossShot = Scene.Spawn(Scene.EnemyShot(20, speed: 0), 4);
        Engine.Step(20);
        Assert.True(shot == null);
        Assert.False(bossShot == null);

        e.ATK = 5;
        // With the enemy's ATK lowered to 5, the player shot removes the bullet at 6 and flies on
        // past 6.5.
        shot = Scene.Spawn(Scene.PlayerShot(6), 5);
        GameObject bullet = Scene.Spawn(Scene.EnemyBullet(0), 6);
        GameObject far = Scene.Spawn(Scene.EnemyBullet(0), 12);
        Engine.Step(20);
        Assert.True(bullet == null);
        Assert.True(shot.transform.position.x > 6.5f);
        Assert.False(far == null); // the bullet not hit stays, though it was fired last
    }

    [Fact]
    public void ExplosiveAttacksLeaveTheirBlastWhichLastsItsTime()
    {
        Given.Player();
        Scene.EnemyAt(4);
        Engine.Step();
        // Three explosive attacks land on the enemy at 4, on the ground at (8, -1) and on an enemy
        // shot at 12. All go in one step and leave blasts at x 4, 8 and 12, sorted by Order.
        GameObject onEnemy = Scene.Spawn(Scene.ExplosiveShot(), 4);
        GameObject onGround = Scene.Spawn(Scene.ExplosiveShot(), 8, -1);
        Scene.Spawn(Scene.EnemyShot(10, speed: 0), 12);
        GameObject onShot = Scene.Spawn(Scene.ExplodingAttack(), 12);
        Engine.Step();
        Assert.True(onEnemy == null && onGround == null && onShot == null);
        Assert.Equal(new[] { 4f, 8f, 12f }, Engine.Live().Where(g => g.name == "PlayerBlast(Clone)").Select(g => g.transform.position.x).Order());
        // The blasts are still there 30 steps after that step and gone one step later.
        Engine.Step(30);
        Assert.Equal(3, Clones("PlayerBlast"));
        Engine.Step();
        Assert.Equal(0, Clones("PlayerBlast"));
    }

    [Fact]
    public void SpecialShotFallsByFacingLeavesGrassAndStopsOnAnArrow()
    {
        Given.Player();
        Host.Keys("Right");
        // Facing right, the special shot at (3, 1) moves 0.1 right and 0.1 down per step. Within
        // 20 steps it leaves one GrassWall, and turning left freezes it in place.
        GameObject s = Scene.Spawn(Scene.SpecialShot(6), 3, 1);
        Engine.Step();
        Assert.Equal(new Vector3(3.1f, 0.9f, 0), s.transform.position);
        Engine.Step(20);
        Assert.Equal(1, Clones("GrassWall"));
        Host.Keys("Left");
        Vector3 at = s.transform.position;
        Engine.Step(5);
        Assert.Equal(at, s.transform.position);

        Enemy hit = Scene.EnemyAt(8), other = Scene.EnemyAt(30); // no minions here
        // A special shot of 0 spawned on the enemy at 8 takes it from 50 to 40 and leaves the
        // enemy at 30 at 50.
        Scene.Spawn(Scene.SpecialShot(0), 8);
        Engine.Step();
        Assert.Equal(40, hit.LP); // its own PlayerAtk hit and the shot's
        Assert.Equal(50, other.LP);
    }

    [Fact]
    public void MaguSpecialSendsMeteorsDownLeftAndRight()
    {
        Given.Player();
        Scene.Spawn(Scene.MaguSpecial(6), 2);
        // Each of the three clicks adds one meteor per side, so Positions lists them in click
        // order. Left meteors sit at or below x 1.9 and right ones at or above x 2.1.
        Host.Click("SpecialMagu.SummonMeteors");
        Engine.Step();
        Host.Click("SpecialMagu.YamiLiberation");
        Host.Click("SpecialMagu.AshuraCut");
        Assert.Equal(new[] { "(1.90, -0.10, 0.00)", "(-1.00, 4.00, 0.00)", "(1.90, 4.00, 0.00)" }, Positions("LeftMeteor"));
        Assert.Equal(new[] { "(2.10, -0.10, 0.00)", "(5.00, 4.00, 0.00)", "(2.10, 4.00, 0.00)" }, Positions("RightMeteor"));
        Host.Run("click SpecialMagu.Destroy");
        Assert.Null(GameObject.Find("SpecialMagu(Clone)"));
    }

    [Fact]
    public void AttackBoxHurtsOnlyTheEnemyTouchedOnceAContact()
    {
        Given.Player();
        // The enemy holds doriki 1, but the player's doriki stays 0, so hitting without killing
        // pays nothing.
        Enemy e = Scene.EnemyAt(4, LP: 50, DEF: 5, doriki: 1);
        MinionEnemy melee = Scene.Minion(1, x: 20, left: 20, right: 20); // no ranged minion here
        Engine.Step();
        // The box spawned on the enemy at 4 hurts only that enemy, on entering. The minion at 20
        // keeps 50 LP and Hurt stays false.
        Scene.Spawn(Scene.AttackBox(), 4);
        Engine.Step(3);
        Assert.Equal(40, e.LP); // its own PlayerAtk hit and the box's, on enter only
        Assert.Equal(50, melee.GetComponent<Enemy>().LP);
        Assert.Equal(0, P.doriki);
        Assert.Equal(0, P.bounty);
        Assert.False(melee.animator.GetBool("Hurt"));
    }
}
