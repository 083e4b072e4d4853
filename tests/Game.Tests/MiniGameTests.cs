/*
 * Drives the Davy Back Fight minigames and the versus mode through the scripted host. Each test
 * builds its scene with Given or Scene, feeds it clicks, keys and frames through Host and Engine,
 * and then checks positions, tags, crew counts and live clones. Clones tells objects made by
 * Instantiate, whose names end in "(Clone)", apart from scene objects with the same prefix. Touch
 * puts a tagged box at a point for exactly one frame to cause a single contact. The tests share
 * static state such as PlayerStats.Instance and Time.timeScale, so the assembly runs them one at a
 * time.
 */
using UnityEngine;
using Xunit;

public class MiniGameTests
{
    /// <summary>
    /// Counts live objects whose name both starts with the prefix and ends with "(Clone)". For
    /// example, "CrewSlot(Clone)" counts for "CrewSlot" but a plain "CrewSlot" does not. The count
    /// is 0 when nothing matches.
    /// </summary>
    static int Clones(string prefix)
    {
        int n = 0;
        foreach (GameObject g in Engine.Live()) if (g.name.StartsWith(prefix) && g.name.EndsWith("(Clone)")) n++;
        return n;
    }

    [Fact]
    public void DavyBackFightOpensPlaysAndRewards()
    {
        Given.Player();
        DavyBackFight davy = Scene.Davy(0);
        // One frame runs after placing Davy so its first update has happened before E is pressed.
        Engine.Step();
        Host.Keys("E");
        Assert.True(davy.uiWindow.activeSelf);

        // PlayPandomMiniGame is clicked with argument "3". The window closes and exactly one of
        // the three minigame kinds is instantiated, so the sum of the three clone counts is 1
        // whichever one was picked.
        Host.Click("DavyBackFight.PlayRandomMiniGame", "3");
        Assert.False(davy.uiWindow.activeSelf);
        Assert.Equal(1, Clones("FutbolMiniGame") + Clones("ShipRaceMiniGame") + Clones("VsBattleMiniGame"));

        Host.Run("click DavyBackFight.PlayerWinRandomCrewMember 21");
        Assert.Equal(1, Clones("CrewSlot"));
        Assert.Equal(1, PlayerStats.Instance.tripulationNumber); // a crew member joined
        // The window is reopened by hand so that CloseUIWindow is seen to close it, rather than it
        // already being shut.
        davy.uiWindow.SetActive(true);
        Host.Click("DavyBackFight.CloseUIWindow");
        Assert.False(davy.uiWindow.activeSelf);
    }

    /// <summary>
    /// Makes an object named and tagged with tag, moves it to at and gives it a 1 by 1 box. One
    /// frame then runs so the contact registers, and the object is destroyed so it can touch only
    /// once.
    /// </summary>
    static void Touch(string tag, Vector3 at)
    {
        GameObject g = Scene.Obj(tag, tag);
        g.transform.position = at;
        g.Box(1, 1, true);
        Engine.Step();
        Object.Destroy(g);
    }

    [Fact]
    public void FutbolKickRightWinsEnemyLeftLoses()
    {
        Given.Player();
        DavyBackFight davy = Scene.Davy(10);
        Transform player = PlayerStats.Instance.transform;
        player.position = new Vector3(9, 0, 0); // walked to Foxy; PlayerMain stays at 0
        // The crew starts at 3 so that a win followed by a loss shows up as 3 going to 4 and back
        // to 3.
        PlayerStats.Instance.tripulationNumber = 3;

        Object.Instantiate(davy.futbolMiniGame);
        Engine.Step();
        // Starting the futbol game moves the player to (-3, 20).
        Assert.Equal(new Vector3(-3, 20, 0), player.position);
        GameObject ball = GameObject.Find("Ball");
        // An Enemy touch at the ball sends it left: after 10 frames its x is below 0.
        Touch("Enemy", ball.transform.position);
        Engine.Step(10);
        Assert.True(ball.transform.position.x < 0);
        // A PlayerAtk touch kicks the ball, and within 150 frames the game ends as a win. The
        // result is one CrewSlot, the player at (10, 0, 0) instead of the (9, 0, 0) it had before
        // the game, and no Ball left.
        Touch("PlayerAtk", ball.transform.position);
        Engine.Step(150);
        Assert.Equal(1, Clones("CrewSlot"));
        Assert.Equal(new Vector3(10, 0, 0), player.position);
        Assert.Null(GameObject.Find("Ball"));

        Object.Instantiate(davy.futbolMiniGame);
        Engine.Step();
        // An EnemyATK touch scores against the player. The loss removes the slot won above, so no
        // CrewSlot clone remains.
        Touch("EnemyATK", GameObject.Find("Ball").transform.position);
        Engine.Step(150);
        Assert.Equal(3, PlayerStats.Instance.tripulationNumber); // one won, one lost
        Assert.Equal(0, Clones("CrewSlot")); // the newest member leaves
        Assert.Null(GameObject.Find("Ball"));
    }

    [Fact]
    public void ShipRaceSpeedLanesAndFinish()
    {
        Given.Player();
        DavyBackFight davy = Scene.Davy(10);
        // The player is found by tag before the race, because the race retags it GameController.
        // Later checks therefore use this reference rather than a tag search.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        PlayerStats.Instance.tripulationNumber = 3;

        Object.Instantiate(davy.raceMinigame);
        Engine.Step();
        Assert.Equal("GameController", player.tag);
        var race = GameObject.Find("RaceShip").GetComponent<ShipRaceMiniGame>();
        // W and then Up, one frame each, leave the race speed at 0.015 and the ship at y 40.2.
        Host.Keys("W");
        Host.Keys("Up");
        Assert.Equal(0.015f, race.speed, 4);
        Assert.Equal(40.2f, race.transform.position.y, 3);
        // An Enemy touch brings the speed from 0.015 to -0.385, a drop of 0.4.
        Touch("Enemy", race.transform.position);
        Assert.Equal(-0.385f, race.speed, 4);

        // Speed is forced to 6 so the ship finishes within 120 frames and wins.
        race.speed = 6;
        Engine.Step(120);
        Assert.Equal(1, Clones("CrewSlot"));
        Assert.Equal("Player", player.tag);
        Assert.Null(GameObject.Find("RaceShip"));

        Object.Instantiate(davy.raceMinigame);
        Engine.Step();
        // The Rival is moved to (11, 41) so it finishes first on the next frame, which is a loss.
        GameObject.Find("Rival").transform.position = new Vector3(11, 41, 0);
        Engine.Step();
        Assert.Equal(3, PlayerStats.Instance.tripulationNumber); // one won, one lost
        Assert.Equal("Player", player.tag);
        Assert.Null(GameObject.Find("RaceShip"));
    }

    [Fact]
    public void BattleWonAtBossZeroLostBackAtMapStart()
    {
        Given.Player();
        DavyBackFight davy = Scene.Davy(10);
        Transform player = PlayerStats.Instance.transform;
        player.position = new Vector3(9, 0, 0); // walked to Foxy; PlayerMain stays at 0
        PlayerStats.Instance.tripulationNumber = 3;

        Object.Instantiate(davy.battleMiniGame);
        Engine.Step();
        // The battle moves the player to (0, 60).
        Assert.Equal(new Vector3(0, 60, 0), player.position);
        // The player stands at x 3 with the attack circle switched on for one frame.
        player.position = new Vector3(3, 60, 0);
        PlayerStats.Instance.attackCircle.SetActive(true);
        Engine.Step();
        Assert.True(BossAnimator.instance.LP < 50); // the punch reached the arena's boss
        // Boss LP set to 0 ends the battle as a win within one frame.
        BossAnimator.instance.LP = 0;
        Engine.Step();
        Assert.Equal(1, Clones("CrewSlot"));
        Assert.Equal(new Vector3(10, 0, 0), player.position);
        Assert.Null(GameObject.Find("VsBattleMiniGame(Clone)"));

        Object.Instantiate(davy.battleMiniGame);
        Engine.Step();
        PlayerStats.Instance.LP = 0; // the respawn puts the player at the map start
        // Two frames run before checking the respawn position and that the battle clone is gone.
        Engine.Step(2);
        Assert.Equal(new Vector3(10, 0, 0), player.position);
        Assert.Equal(3, PlayerStats.Instance.tripulationNumber); // one won, one lost
        Assert.Null(GameObject.Find("VsBattleMiniGame(Clone)"));
    }

    [Fact]
    public void VersusSelectsUpToTheUnlockCountAndStarts()
    {
        Story s = Scene.Story();
        Scene.Versus(s);
        // These are the buttons for characters 1 and 2. After one AddCharacter click, only the
        // first shows its unlocked sprite.
        ButtonManager first = Scene.CharacterButton(1), last = Scene.CharacterButton(2);
        Host.Run("click UnlockCharacterManager.AddCharacter");
        Engine.Step();
        Assert.Same(first.unlockedSPR, first.image.sprite);
        Assert.Same(last.lockedSPR, last.image.sprite);

        // Selecting character 2, which is still locked, and then starting leaves selectPlayer
        // false and spawns no PlayerMain.
        Host.Click("VSMode.SelectPlayer", "2");
        Host.Click("VSMode.StartBattle");
        Assert.False(s.vsMode.selectPlayer);
        Assert.Null(GameObject.FindGameObjectWithTag("PlayerMain"));

        Host.Click("VSMode.SelectPlayer", "1");
        Host.Click("VSMode.SelectEnemy", "1");
        Host.Click("VSMode.SelectMap", "0");
        Assert.Equal(Vector3.zero, GameObject.Find("VersusMap(Clone)").transform.position);
        // timeScale is set to 0 first, so the later check that StartBattle sets it to 1 is
        // meaningful.
        Time.timeScale = 0;
        Host.Click("VSMode.StartBattle");

        // Character 1 is FemalePlayer. She spawns at (2, 0) and Rival2 spawns at (8, 0).
        Assert.Equal("FemalePlayer(Clone)", GameObject.FindGameObjectWithTag("PlayerMain").name);
        Assert.Equal(new Vector3(2, 0, 0), GameObject.FindGameObjectWithTag("PlayerMain").transform.position);
        Assert.Equal(new Vector3(8, 0, 0), GameObject.Find("Rival2(Clone)").transform.position);
        Assert.False(s.vsMode.menuSelector.activeSelf);
        Assert.True(s.vsMode.UI.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(s.gender.playerSelected);

        Scene.Spawn(Scene.EnemyShot(damage: 200), 2); // a shot takes the versus player's LP to 0: removed, not respawned
        Engine.Step(2);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
    }
}
