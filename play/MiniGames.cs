// The host's part: the Davy Back Fight host with its window, crew prefabs and three mini-games,
// and the versus selection's characters, maps and buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The Davy Back Fight host (tagged Respawn: the mini-games send the player back to it) with 22 crew slot prefabs (fighters and healers).</summary>
    public static DavyBackFight Davy(float x)
    {
        GameObject host = Obj("Foxy", "Respawn", x: x);
        host.Box(2, 2, true);
        DavyBackFight davy = host.Add<DavyBackFight>();
        davy.crew = new GameObject[22];
        for (int i = 0; i < davy.crew.Length; i++) davy.crew[i] = CrewSlot(2 + i % 2);
        davy.uiWindow = Obj("DavyWindow", parent: host);
        davy.uiWindow.SetActive(false);
        davy.futbolMiniGame = FutbolGame();
        davy.raceMinigame = RaceGame();
        davy.battleMiniGame = BattleGame();
        Engine.AwakeAll();
        return davy;
    }

    /// <summary>The pitch on its ground: the ball, the player's spot and the two goals (Marine wins, Pirate loses), 20 units up.</summary>
    public static GameObject FutbolGame()
    {
        GameObject all = Obj("FutbolMiniGame", y: 20);
        Ground(0, -1, 20, all);
        GameObject ball = Obj("Ball", parent: all);
        ball.Box(0.5f, 0.5f, true);
        FutbolMiniGame game = ball.Add<FutbolMiniGame>();
        game.all = all;
        game.speed = 3;
        game.player1 = Obj("Player1", parent: all, x: -3).transform;
        Obj("MarineGoal", "Marine", all, 6).Box(1, 4, true);
        Obj("PirateGoal", "Pirate", all, -6).Box(1, 4, true);
        return Prefab(all);
    }

    /// <summary>The race, 40 units up: the player's ship (player1), the rival and the finish line.</summary>
    public static GameObject RaceGame()
    {
        GameObject all = Obj("ShipRaceMiniGame", y: 40);
        GameObject ship = Obj("RaceShip", parent: all);
        ship.Box(1, 0.5f, true);
        ShipRaceMiniGame race = ship.Add<ShipRaceMiniGame>();
        race.all = all;
        race.player1 = ship.transform;
        race.pcMove = Obj("Rival", parent: all, y: 1).transform;
        race.meta = Obj("Meta", parent: all, x: 10).transform;
        return Prefab(all);
    }

    /// <summary>The arena on its ground, 60 units up: the player's spot and a boss.</summary>
    public static GameObject BattleGame()
    {
        GameObject all = Obj("VsBattleMiniGame", y: 60);
        Ground(0, -1, 20, all);
        VsBattleMiniGame battle = all.Add<VsBattleMiniGame>();
        battle.all = all;
        battle.player1 = Obj("Player1", parent: all).transform;
        GameObject boss = Obj("Boss", "Enemy", all, 4);
        boss.Box(1, 2, true);
        boss.Add<Animator>();
        BossAnimator animator = boss.Add<BossAnimator>();
        animator.LP = animator.maxLP = 50;
        animator.tiempoLimite = 100;
        return Prefab(all);
    }

    /// <summary>Wires the story scene's versus selection as the versus scene holds it: both player prefabs, a fighter, a map, battle mode on.</summary>
    public static void Versus(Story s)
    {
        s.vsMode.playerCharacter = new[] { s.gender.male, s.gender.female };
        s.vsMode.enemyCharacter = new[] { Prefab(Obj("Rival", "Enemy")), Prefab(Obj("Rival2", "Enemy")) };
        GameObject map = Obj("VersusMap", x: 30);
        Map m = map.Add<Map>();
        m.startPosition = Obj("Start", parent: map, x: 2).transform;
        s.vsMode.map = new[] { Prefab(map) };
        s.vsMode.battleMode = true;
    }

    /// <summary>A character button of the versus menu.</summary>
    public static ButtonManager CharacterButton(int character)
    {
        ButtonManager button = Obj("Character" + character).Add<ButtonManager>();
        button.character = character;
        button.image = button.gameObject.Add<Image>();
        Fill(button.gameObject);
        return button;
    }
}
