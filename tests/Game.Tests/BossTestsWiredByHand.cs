/*
 * Runs the bosses, boss swaps, the entry gate and the ally in the same way as the rest of
 * BossTests. Frame steps and host clicks call the scripts, and each test reads animator integers,
 * LP, positions and the player's rewards. Shot spawns an enemy projectile at a point and steps one
 * frame so it reaches whatever stands there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public partial class BossTests
{
    [Fact]
    public void DonKriegRollsThrowsHurtsAndPays()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        DonKrieg krieg = Scene.KriegBoss();
        Engine.Step(61);
        // After 61 frames Krieg has rolled an attack from 1 to 4 and faces the player unflipped,
        // with direction 1.
        Assert.InRange(krieg.animator.GetInteger("ATK"), 1, 4);
        Assert.False(krieg.spr.flipX);
        Assert.Equal(1, Enemy.instance.direction);

        foreach (string e in new[] { "ThrowPoison", "ThrowBombs", "ThrowProyectiles", "ThrowPinchos" }) Host.Click("DonKrieg." + e);
        // All four throws spawn at the same point, (5,0,0).
        foreach (string shot in new[] { "Poison", "Bombs", "KriegShot", "Pinchos" })
            Assert.Equal(new Vector3(5, 0, 0), GameObject.Find(shot + "(Clone)").transform.position);
        GameObject bomb = GameObject.Find("Bombs(Clone)");
        Host.Run("click DonKrieg.AnimatorToZero");
        Assert.Equal(0, krieg.animator.GetInteger("ATK"));
        Engine.Step(50);
        // Within 50 frames the bomb has flown to the player, burst and cost LP.
        Assert.True(bomb == null); // thrown at the player, it burst there
        Assert.True(p.LP < 100);
        Engine.Step(30);

        float lp = p.LP;
        // A contact costs 8 LP and switches Krieg to attack 5.
        krieg.transform.position = p.transform.position; // the hits knocked the player back
        Engine.Step();
        Assert.Equal(lp - 8, p.LP);
        Assert.Equal(5, krieg.animator.GetInteger("ATK"));
        p.attackCircle.SetActive(true);
        Engine.Step();
        // One frame of the circle costs 10 of Krieg's 100 LP.
        Assert.Equal(90, krieg.LP);
        Assert.Equal(0.9f, krieg.barraLP.fillAmount, 4);

        krieg.LP = 0;
        Engine.Step();
        Assert.True(krieg.animator.GetBool("Defeat"));
        Host.Run("click DonKrieg.Defeat");
        // Defeat pays 350 doriki, 5000 money and 4000000 bounty, and shows levelEnd.
        Assert.Equal((350, 5000, 4000000), (p.doriki, p.money, p.bounty));
        Assert.True(krieg.levelEnd.activeSelf);
        Assert.True(krieg == null);
    }

    [Fact]
    public void KuroTeleportsToItsPointsOrUnderThePlayerAndPays()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        KuroAnimation kuro = Scene.KuroBoss();
        Engine.Step();
        Assert.Equal(-1, kuro.transform.localScale.x);

        // FirstMove sets StartATK to 1; each StartAttack sets it to 2 and teleports Kuro, and each
        // MoveStop sets it back to 0.
        Host.Run("click KuroAnimation.FirstMove");
        Assert.Equal(1, kuro.anim.GetInteger("StartATK"));
        var landed = new HashSet<Vector3>();
        for (int i = 0; i < 40; i++)
        {
            Host.Run("click KuroAnimation.StartAttack");
            Assert.Equal(2, kuro.anim.GetInteger("StartATK"));
            landed.Add(kuro.transform.position);
            Host.Click("KuroMove.MoveStop");
            Assert.Equal(0, kuro.anim.GetInteger("StartATK"));
        }
        // Over 40 draws the landing x values must cover exactly 0, 2, 6 and 9; 0 is under the
        // player at the origin.
        Assert.Equal(new[] { 0f, 2, 6, 9 }, landed.Select(v => v.x).OrderBy(x => x));

        kuro.transform.position = new Vector3(5, 0, 0);
        Engine.Step();
        // LP is reset after a frame away at x 5, so the 97 below is the cost of the contact alone:
        // 3.
        p.LP = 100;
        kuro.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal(97, p.LP);
        p.attackCircle.SetActive(true);
        Engine.Step();
        Assert.Equal(70, kuro.LP);
        // Kuro has 80 LP and a blow costs 10: 70 / 80.
        Assert.Equal(70f / 80, kuro.image.fillAmount, 4);

        kuro.LP = 0;
        Engine.Step();
        Assert.True(kuro.anim.GetBool("Defeat"));
        Host.Run("click KuroAnimation.Defeat");
        Assert.Equal((250, 40000000), (p.doriki, p.bounty));
        Assert.True(kuro == null);
    }

    [Fact]
    public void MorganAttacksLowHighSummonsMarinesAndWalks()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        MorganAnimator morgan = Scene.MorganBoss();
        MorganMoves moves = morgan.GetComponent<MorganMoves>();
        Engine.Step();
        Assert.False(morgan.sprite.flipX);
        Assert.Equal(1, Enemy.instance.direction);

        var rolled = new HashSet<int>();
        // Each AnimatorToZero rolls a new move, up to 40 times until all of 1 to 4 have appeared,
        // and every move leaves its own spawned object.
        for (int i = 0; i < 40 && rolled.Count < 4; i++)
        {
            Host.Run("click MorganAnimator.AnimatorToZero");
            rolled.Add(morgan.animator.GetInteger("Move"));
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, rolled.OrderBy(m => m));
        foreach (string spawned in new[] { "LowAttack", "HighAttack", "MarineSw", "MarineSh" })
            Assert.NotNull(GameObject.Find(spawned + "(Clone)"));
        Assert.True(morgan.transform.position.x > 5);

        morgan.transform.position = Vector3.zero;
        Engine.Step();
        // Morgan's contact costs 4 LP.
        Assert.Equal(96, p.LP);
        p.attackCircle.SetActive(true);
        Engine.Step();
        Assert.Equal(20, moves.LP);
        // Morgan has 30 LP and a blow costs 10: 20 / 30.
        Assert.Equal(20f / 30, moves.image.fillAmount, 4);

        moves.LP = 0;
        Engine.Step();
        // Morgan pays 50 doriki and 350 bounty with no Defeat click.
        Assert.Equal((50, 350), (p.doriki, p.bounty));
        Assert.True(morgan == null);
    }

    [Fact]
    public void TenryuubitoShootsSummonsAndAHitMakesThePlayerAPirate()
    {
        Given.Player();
        // Joins the marines first; faccion 1 is checked before the hit below.
        Host.Run("click FaccionManager.Marine");
        PlayerStats p = PlayerStats.Instance;
        Tenryuubito t = Scene.TenryuubitoBoss();
        Engine.Step();

        Host.Run("click Tenryuubito.Shoot");
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        // The bullet flies with direction 1, reaches the player within 50 frames, and costs 10.
        Assert.Equal(1, bullet.GetComponent<BossProyectil>().direction);
        Engine.Step(50);
        Assert.True(bullet == null);
        Assert.Equal(90, p.LP);

        // Twelve RandomSummon clicks with argument 3 spawn only Akainu, Kizaru and Aokiji at
        // (5,3,0); each must appear at least once, 12 in all.
        for (int i = 0; i < 12; i++) Host.Click("Tenryuubito.RandomSummon", "3");
        int[] summoned = new[] { "Akainu", "Kizaru", "Aokiji" }
            .Select(a => Engine.Live().Count(g => g.name == a + "(Clone)" && g.transform.position == new Vector3(5, 3, 0))).ToArray();
        Assert.All(summoned, n => Assert.True(n > 0));
        Assert.Equal(12, summoned.Sum());

        Assert.Equal(1, p.faccion);
        t.transform.position = Vector3.zero;
        p.attackCircle.SetActive(true);
        Engine.Step();
        // Hitting it as a marine sets Move 1, pays 500000 money and 500000 bounty, and sets
        // faccion to 0.
        Assert.Equal(1, t.anim.GetInteger("Move"));
        Assert.Equal((500000, 500000, 0), (p.money, p.bounty, p.faccion));
        p.attackCircle.SetActive(false);
        Engine.Step();
        p.attackCircle.SetActive(true);
        Engine.Step();
        // A second blow, landed after the circle has been off for a frame, pays nothing more.
        Assert.Equal((500000, 500000), (p.money, p.bounty));
        Host.Run("click Tenryuubito.Destroy");
        Assert.True(t == null);
    }

    [Fact]
    public void ChangeEnemyHidesTheNamedBossForItsFormAndShowsItAgain()
    {
        Given.Player();
        DonKrieg krieg = Scene.KriegBoss(8);
        ChangeEnemy swap = Scene.BossSwap();
        Engine.Step();

        // The swap has ID 5 and names Krieg as its jefe; it hides him and spawns Form5 where he
        // stood, at x 8.
        Assert.Equal(5, swap.ID);
        Assert.Same(krieg.gameObject, swap.jefe);
        Assert.False(krieg.gameObject.activeSelf);
        Assert.Equal(new Vector3(8, 0, 0), GameObject.Find("Form5(Clone)").transform.position);
        Engine.Step(61);
        // 61 frames later Krieg is shown again.
        Assert.True(krieg.gameObject.activeSelf);
    }

    [Fact]
    public void TashiguiIsSwappedOnlyWhenThePlayerOutHitsIt()
    {
        // Two runs, each on a new player: at atk 50 Tashigui stays and no Form8 appears, while at
        // atk 5 it is hidden and Form8 is spawned.
        foreach (var (atk, swapped) in new[] { (50f, false), (5f, true) })
        {
            Given.Player();
            BossAnimator tashigui = Scene.TashiguiBoss(atk);
            Scene.BossSwap();
            Engine.Step();
            Assert.Equal(!swapped, tashigui.gameObject.activeSelf);
            Assert.Equal(swapped, GameObject.Find("Form8(Clone)") != null);
        }
    }

    [Fact]
    public void EnteringWakesTheBossOnce()
    {
        Given.Player();
        DonKrieg krieg = Scene.KriegBoss(8);
        krieg.gameObject.SetActive(false);
        // The gate is placed at x 3 for Krieg, who starts hidden.
        Scene.BossGate(krieg.gameObject, 3);

        Host.Keys("Right", 30);
        // 30 frames of walking right cross the gate, which shows Krieg, starts his tiempo and
        // removes the gate.
        Assert.True(krieg.gameObject.activeSelf);
        Assert.True(krieg.tiempo > 0);
        Assert.Null(GameObject.Find("BossGate"));

        krieg.gameObject.SetActive(false);
        Host.Keys("Left", 30);
        Host.Keys("Right", 30);
        // With the gate gone, crossing again does not show him.
        Assert.False(krieg.gameObject.activeSelf);
    }

    static BossProyectil Shot(Vector3 at, float damage, bool haki)
    {
        // Spawns an enemy projectile of the given damage and haki flag at the point; the frame
        // step lets it hit anything standing there before it is returned.
        GameObject shot = Scene.Spawn(Scene.EnemyShot(damage, 0, haki: haki), at.x, at.y);
        Engine.Step();
        return shot.GetComponent<BossProyectil>();
    }

    [Fact]
    public void AllyChasesMovesIsHurtByEnemyShotsAndDodgesAsLogia()
    {
        Given.Player();
        // A foe tagged Enemy at x 8 with 50 LP gives the ally something to chase and hit.
        GameObject foe = Scene.Obj("Foe", "Enemy", x: 8);
        foe.Box(1, 2, true);
        Enemy stats = foe.Add<Enemy>();
        stats.LP = 50;
        HelperAnimator ally = Scene.Ally();
        HelperMove move = ally.GetComponent<HelperMove>();
        Engine.Step(61);
        Assert.True(ally.grounded);
        Assert.InRange(ally.moves, 1, 5);
        Assert.Equal(ally.moves, ally.anim.GetInteger("Move"));
        // After 61 frames the ally is grounded, has rolled a move from 1 to 5 and has moved toward
        // the foe past x 5.
        Assert.True(ally.transform.position.x > 5);

        Host.Run("click HelperMove.DistanceATK");
        Assert.NotNull(GameObject.Find("AllyShot(Clone)"));
        // DistanceATK spawns AllyShot and stops the ally; Move restores speed 2.
        Assert.Equal(0, move.speed);
        Host.Run("click HelperMove.Move");
        Assert.Equal(2, move.speed);

        BossProyectil shot = Shot(ally.transform.position, 25, false);
        // A shot of damage 25 takes the ally from 100 to 85 LP, sets damaged and stops it.
        Assert.Equal(85, ally.LP);
        Assert.True(ally.anim.GetBool("damaged"));
        Assert.Equal(0, move.speed);
        Engine.Step();
        Assert.Equal(0.85f, ally.img.fillAmount, 4);
        shot.transform.position = new Vector3(0, 9, 0);
        Engine.Step();
        // With the shot moved away, the ally's speed returns to 2.
        Assert.Equal(2, move.speed);

        ally.logiaUser = move.logiaUser = true;
        Shot(ally.transform.position, 25, false);
        // As a logia user the ally dodges a shot without haki, keeps 85 LP and lands 1.8 past the
        // foe, at 9.8.
        Assert.Equal(85, ally.LP);
        Assert.True(ally.anim.GetBool("Logia"));
        Assert.Equal(new Vector3(9.8f, 0, 0), ally.transform.position);
        Shot(ally.transform.position, 25, true);
        // A haki shot still lands, costing 15: 85 to 70.
        Assert.Equal(70, ally.LP);

        ally.transform.position = new Vector3(7.5f, 0, 0);
        Host.Run("click HelperMove.DistanceATK");
        // From x 7.5 the ally's DistanceATK reaches the foe at 8 and costs it 10.
        Assert.Equal(40, stats.LP); // the ally's attack hit the foe beside it

        ally.LP = 0;
        Engine.Step();
        // At LP 0 the next frame sets Defeat; the Defeat event then destroys the ally.
        Assert.True(ally.anim.GetBool("Defeat"));
        Host.Run("click HelperAnimator.Defeat");
        Assert.True(ally == null);
    }
}
