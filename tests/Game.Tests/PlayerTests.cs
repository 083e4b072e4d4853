/*
 * Checks the player from summoning through faction and style choice, movement, damage, upgrades,
 * the pause menu and the console commands. Each test starts from a Given scene and drives it with
 * Host keys and clicks and Engine frames. PlayerStats.Instance, PlayerMove.Instance and
 * PlayerAnimator.instance are read after each action, so a test sees whichever player was summoned
 * last. Hit puts an enemy shot on the player's own spot and runs one frame, so the damage lands at
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void GenderSpawnsThePlayerAtTheMapStart()
    {
        Story s = Scene.Story();
        // The start position is moved before summoning, so the assert proves the player is placed
        // there and not at the origin.
        s.map.startPosition.position = new Vector3(3, 0, 0);
        Host.Run("click GenderCharacter.MaleSummon");

        GameObject main = GameObject.FindGameObjectWithTag("PlayerMain");
        Assert.Equal("MalePlayer(Clone)", main.name);
        Assert.Equal(new Vector3(3, 0, 0), PlayerStats.Instance.transform.position);
        Assert.NotNull(PlayerMove.Instance);
        Assert.NotNull(PlayerAnimator.instance);
        // The field still reads true, yet the next line finds s.gender equal to null. Unity's
        // overloaded == reports a destroyed component as null while its fields stay readable, so
        // together these show the choice was stored and its manager destroyed.
        Assert.True(s.gender.playerSelected);
        Assert.True(s.gender == null);
    }

    [Fact]
    public void FactionSetsOutfitAndASecondMaleChoiceIsRefused()
    {
        Story s = Given.Player();
        Host.Run("click FaccionManager.Pirate");
        // The second faction click is refused: faccion stays 0, and the outfit stays the male
        // pirate sprites, with one arm sprite on both arms.
        Host.Run("click FaccionManager.Marine");

        PlayerStats p = PlayerStats.Instance;
        Assert.Equal(0, p.faccion);
        Assert.Same(s.faccion.Malepiratehead, p.headSprite.sprite);
        Assert.Same(s.faccion.MalepirateBody, p.torsoSprite.sprite);
        Assert.Same(s.faccion.MalepirateArm1, p.rArmSprite1.sprite);
        Assert.Same(s.faccion.MalepirateArm1, p.lArmSprite1.sprite);

        // A fresh female player can still take Marine, which gives faccion 1.
        s = Given.Player(1);
        Host.Run("click FaccionManager.Marine");
        Assert.Equal(1, PlayerStats.Instance.faccion);
        Assert.Same(s.faccion.FemalemarineArm1, PlayerStats.Instance.lArmSprite1.sprite);
    }

    [Fact]
    public void StyleSpawnsAtThePlayerAndTheManagerGoes()
    {
        Story s = Given.Player();
        // The GunArm is moved first, and the sword then spawns at its position, (0.5, 0.3).
        GameObject.FindGameObjectWithTag("GunArm").transform.position = new Vector3(0.5f, 0.3f, 0);
        Host.Run("click FaccionManager.Marine");
        Host.Run("click FaccionManager.SwordStyle");

        Assert.Equal(1, PlayerStats.Instance.estiloDePelea);
        Assert.NotNull(SwordStyle.Instance);
        Assert.Equal(new Vector3(0.5f, 0.3f, 0), GameObject.Find("sword(Clone)").transform.position);
        Assert.True(s.faccion == null);

        // Each style gets its own fresh player through Styled. The expected estiloDePelea values
        // are Kicker 2, Shoot 3, Brawler 4 and ClimaTact 5, with Sword 1 checked above.
        foreach (var (style, estilo) in new[] { ("BrawlerStyle", 4), ("KickerStyle", 2), ("ShootStyle", 3), ("ClimaTactStyle", 5) })
        {
            Given.Styled(style);
            Assert.Equal(estilo, PlayerStats.Instance.estiloDePelea);
        }
    }

    [Fact]
    public void MoveFaceJumpGuardAndCameraFollow()
    {
        Story s = Given.Player();
        Rigidbody2D body = PlayerMove.Instance.rB2D;
        Transform player = PlayerStats.Instance.transform;
        // Ten frames of Left give x velocity -5, directions 1 and localScale.x -1. Right then
        // gives directions 2 and scale 1.
        Host.Keys("Left", 10);
        Assert.Equal(-5, body.velocity.x);
        Assert.Equal(1, PlayerMove.Instance.directions);
        Assert.Equal(-1, player.localScale.x);
        Host.Keys("Right", 10);
        Assert.Equal(2, PlayerMove.Instance.directions);
        Assert.Equal(1, player.localScale.x);
        // After ten frames each way the player ends above x -0.1. The camera sits on the player's
        // x and y at z -10.
        Assert.True(player.position.x > -0.1f);
        Assert.Equal(new Vector3(player.position.x, player.position.y, -10), s.camera.transform.position);

        // Z on the ground gives a jump velocity of 6.
        Host.Keys("Z");
        Assert.Equal(6, body.velocity.y);

        // Velocity and position are zeroed and one frame runs, so the guard starts from the
        // ground.
        body.velocity = Vector2.zero;
        player.position = Vector3.zero;
        Engine.Step();
        // Two frames of C set Guard and speed 0. A jump while guarding gives y velocity 1 instead
        // of 6.
        Host.Keys("C", 2);
        Assert.True(PlayerAnimator.instance.anim.GetBool("Guard"));
        Assert.Equal(0, PlayerMove.Instance.speed);
        Host.Keys("Z");
        Assert.Equal(1, body.velocity.y);
        // resetAnimator restores speed 5 and clears Guard.
        Host.Run("click PlayerAnimator.resetAnimator");
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.False(PlayerAnimator.instance.anim.GetBool("Guard"));
    }

    [Fact]
    public void NoJumpInTheAir()
    {
        Given.Player();
        // The player is lifted to y 5 and left for two frames, so it is airborne and Z leaves it
        // still falling.
        PlayerStats.Instance.transform.position = new Vector3(0, 5, 0);
        Engine.Step(2);
        Host.Keys("Z");
        Assert.True(PlayerMove.Instance.rB2D.velocity.y < 0);

        GameObject ship = Scene.Obj("Raft", "Ship", y: 3); // landed on, it carries the player as it sails
        // The raft is a 4 by 1 box at y 3. After 30 frames the player rests on it at y 4.5.
        ship.Box(4, 1, false);
        Engine.Step(30);
        Assert.Equal(4.5f, PlayerStats.Instance.transform.position.y, 3);
        // Moving the raft 2 to the right moves the player by the same 2 without a frame running,
        // because the raft is its parent.
        ship.transform.position += new Vector3(2, 0, 0);
        Assert.Equal(2, PlayerStats.Instance.transform.position.x, 3);
        // Sixty frames of Right walk the player off the raft, and its parent is PlayerMain again.
        Host.Keys("Right", 60);
        Assert.Same(GameObject.FindGameObjectWithTag("PlayerMain").transform, PlayerStats.Instance.transform.parent); // off it, not
    }

    /// <summary>
    /// Spawns an enemy shot with the given damage at the player's current spot, passing 0 as the
    /// second argument and passing on the haki flag. One frame then runs, so the contact happens in
    /// that frame.
    /// </summary>
    static void Hit(float damage, bool haki = false)
    {
        Vector3 at = PlayerStats.Instance.transform.position;
        Scene.Spawn(Scene.EnemyShot(damage, 0, haki: haki), at.x, at.y);
        Engine.Step();
    }

    [Fact]
    public void AJumpAndAKnockBackLandOnTheGroundAndTheBrawlerStillFights()
    {
        Given.Styled("BrawlerStyle");
        Transform player = PlayerStats.Instance.transform;
        // A jump rises above y 1 within 30 frames and is back at 0, grounded, within 60 more.
        Host.Keys("Z");
        Engine.Step(30);
        Assert.True(player.position.y > 1);
        Engine.Step(60);
        Assert.Equal(0, player.position.y, 3);
        Assert.True(PlayerAnimator.instance.grounded);

        // An enemy at x 5 is placed, then a 10-damage hit knocks the player above y 0.2. The
        // player is grounded again within 30 frames, and X still starts a style attack.
        Scene.EnemyAt(5);
        Engine.Step();
        Hit(10);
        Assert.True(player.position.y > 0.2f);
        Engine.Step(30);
        Assert.Equal(0, player.position.y, 3);
        Host.Keys("X");
        Assert.True(PlayerAnimator.instance.anim.GetBool("StyleAttack"));
        Assert.True(PlayerStats.Instance.attackCircle.activeSelf);
    }

    [Fact]
    public void HitsGuardLogiaAndRespawn()
    {
        Story s = Given.Player();
        Scene.Obj("Boss", "Enemy", x: 5).Add<Enemy>();
        Engine.Step();
        PlayerStats p = PlayerStats.Instance;

        // A 10-damage shot leaves LP at 80 and pushes the player to x -0.4, away from the boss at
        // x 5.
        Hit(10);
        Assert.Equal(80, p.LP);
        Assert.Equal(-0.4f, p.transform.position.x, 3);

        // Holding C while hit means an 8-damage shot costs 6 LP, taking it from 80 to 74.
        Input.Press(KeyCode.C);
        Hit(8);
        Assert.Equal(74, p.LP);
        Input.Release(KeyCode.C);

        // With logiaAkumaNoMi set, a plain 10 shot costs nothing, while a haki shot of 10 costs
        // 20, from 74 to 54.
        p.logiaAkumaNoMi = true;
        Hit(10);
        Assert.Equal(74, p.LP);
        Hit(10, haki: true);
        Assert.Equal(54, p.LP);

        p.logiaAkumaNoMi = false;
        // Stamina 3 and a new start at (2, 0) are set so the respawn can be seen refilling both
        // and moving the player. The 40-damage hit on 54 LP kills.
        p.stamina = 3;
        s.map.startPosition.position = new Vector3(2, 0, 0);
        Hit(40);
        Engine.Step();
        Assert.Equal(1, p.deats);
        Assert.Equal(100, p.LP);
        Assert.Equal(100, p.stamina);
        Assert.Equal(new Vector3(2, 0, 0), p.transform.position);
    }

    [Fact]
    public void HudShowsStatsAndUpgradesCost50Doriki()
    {
        Story s = Given.Player();
        PlayerStats p = PlayerStats.Instance;
        p.LP = 50;
        p.doriki = 160;
        // Four upgrades at 50 doriki each take 160 down to 10. LP and stamina totals become 105,
        // ATK 15 and DEF 5. The bar fill is 50/105 because current LP stays 50 while the total
        // rises.
        Host.Run("click PlayerUI.UpLP");
        Host.Run("click PlayerUI.UpPP");
        Host.Run("click PlayerUI.UpATK");
        Host.Run("click PlayerUI.UpDEF");

        Assert.Equal(105, p.TotalLP);
        Assert.Equal(105, p.totalStamina);
        Assert.Equal(15, p.ATK);
        Assert.Equal(5, p.DEF);
        Assert.Equal(10, p.doriki);
        Assert.Equal("LP:105", s.ui.lp.text);
        Assert.Equal("ATK:15", s.ui.atk.text);
        Assert.Equal("Doriki: 10", s.ui.Doriki.text);
        Assert.Equal(50f / 105, s.ui.LP.fillAmount, 4);
        Assert.True(s.ui.Bounty.activeSelf);
    }

    [Fact]
    public void PauseMenuPausesAndLoadsScenes()
    {
        Story s = Given.Player();
        // Escape toggles the pause: the first press pauses with timeScale 0, and the second
        // resumes at 1.
        Host.Keys("Escape");
        Assert.True(s.pause.isPaused);
        Assert.True(s.pause.pausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Keys("Escape");
        Assert.False(s.pause.pausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Each button loads the scene of the same name. timeScale is set to 0 before each click to
        // show that every load puts it back to 1.
        foreach (var (button, scene) in new[] { ("MainMenu", "MainMenu"), ("VersusMode", "VersusMode"), ("HistoryMode", "HistoryMode"), ("HistoryWithPJ", "HistoryWithPJ") })
        {
            Time.timeScale = 0;
            Host.Click("PauseMenu." + button);
            Assert.Equal(scene, SceneManager.lastLoaded);
            Assert.Equal(1, Time.timeScale);
        }
        // Continue copies the static PlayerStats.mapID, here 3, into the map manager.
        PlayerStats.mapID = 3;
        Host.Click("PauseMenu.Continue");
        Assert.Equal(3, s.mapManager.mapID);
        // Quit and Twitter are seen through Application.quitCalled and Application.lastURL.
        Host.Click("PauseMenu.Quit");
        Assert.True(Application.quitCalled);
        Host.Click("PauseMenu.Twitter");
        Assert.StartsWith("https://", Application.lastURL);
    }

    [Fact]
    public void Console_BuildPlacesAPartAndLookShowsIt()
    {
        Given.Player();
        // build returns null when it succeeds. BossAkainu built at 2.5 shows up in look as Akainu
        // at x 2.40.
        Assert.Null(Host.Run("build BossAkainu 2.5"));
        Assert.StartsWith("Akainu [Enemy] (2.40, 0.00, 0.00)", Host.Run("look Akainu"));
        // look ends the LP bar's line with its fill, 1.00.
        Assert.EndsWith(" fill 1.00\n", Host.Run("look LPBar"));
        // An unknown part name throws ArgumentException.
        Assert.Throws<System.ArgumentException>(() => Host.Run("build Nope"));

        Assert.Null(Host.Run("build SubBoss 30 2.5 3 7")); // the last words fill its points
        // The points given to SubBoss are 2.5, 3 and 7, and point index 1 has x 7.
        Assert.Equal(7, Host.Live("SubBossPatroll").GetComponent<SubBossPatroll>().points[1].position.x);
        // set changes a field without running a frame, so Engine.Frame is unchanged.
        int frame = Engine.Frame;
        Host.Run("set SubBossPatroll.LP 12.5");
        Assert.Equal(frame, Engine.Frame);
        // look then lists Enemy LP 50 next to the newly set SubBossPatroll LP of 12.5.
        Assert.Contains(" Enemy LP 50 SubBossPatroll LP 12.5", Host.Run("look SubBoss"));
    }
}
