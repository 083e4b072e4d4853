/*
 * Covers map pieces the player walks into: map changes, doors, the mirror, death and hostage
 * counters, pickups, treasure, faction-gated objects, the player ship, cannons, enemy ships and
 * the ship trader. Go teleports the player and runs the frame of contact. Touch does the same with
 * a short-lived tagged object. Count tallies live objects by exact name, so "Map1(Clone)" and
 * "Map1" are counted separately. Position checks after a map change come one frame after the new
 * map appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>Moves the player into whatever is at (x, y) and runs the frame of the contact.</summary>
    static void Go(float x, float y = 0)
    {
        PlayerStats.Instance.transform.position = new Vector3(x, y, 0);
        Engine.Step();
    }

    /// <summary>A small object with that tag enters at the point for one frame, then goes.</summary>
    static void Touch(string tag, Vector3 at)
    {
        // The box is added before the move. The object is destroyed after its one frame, so it can
        // touch only once.
        GameObject g = Scene.Obj(tag, tag);
        g.Box(0.5f, 0.5f, true);
        g.transform.position = at;
        Engine.Step();
        Object.Destroy(g);
    }

    static int Count(string name) => Engine.Live().Count(g => g.name == name);

    [Fact]
    public void NextMapAndSeaSpawnTheirMapAndTheOldMapGoes()
    {
        Story s = Given.Player();
        Scene.World(s);
        PlayerStats p = PlayerStats.Instance;
        // A NextMap with nextMap 1 is placed at x 3 under the current map. deats is set to 2 so
        // the reset on arrival can be seen.
        Scene.Piece<NextMap>(3, wire: n => n.nextMap = 1, parent: s.map.gameObject);
        p.deats = 2;
        // Walking into it sets mapID 1, spawns one Map1 clone and destroys the old map, which
        // Unity's == then reports as null.
        Go(3);
        Assert.Equal(1, s.mapManager.mapID);
        Assert.Equal(1, Count("Map1(Clone)"));
        Assert.True(s.map == null);
        // On the next frame the player is at the new start (10, 0), deaths are 0, and the static
        // PlayerStats.mapID holds 1.
        Engine.Step();
        Assert.Equal(new Vector3(10, 0, 0), p.transform.position);
        Assert.Equal(0, p.deats);
        Assert.Equal(1, PlayerStats.mapID);

        // A Sea with id 0 at x 13 loads Map0 and removes Map1, leaving the player at the origin.
        Scene.Piece<Sea>(13, wire: sea => sea.id = 0);
        Go(13);
        Engine.Step();
        Assert.Equal(1, Count("Map0(Clone)"));
        Assert.Equal(0, Count("Map1(Clone)"));
        Assert.Equal(Vector3.zero, p.transform.position);

        // SelectMap loads whatever mapID holds, here 1.
        s.mapManager.mapID = 1;
        Host.Run("click MapManager.SelectMap");
        Assert.Equal(1, Count("Map1(Clone)"));
    }

    [Fact]
    public void AManagerStartingWithThePlayerChosenResetsItsInitialPoint()
    {
        Story s = Given.Player();
        s.map.startPosition.position = new Vector3(4, 2, 0);
        // A second MapManager is created while a player already exists. On its first frame it
        // becomes MapManager.Instance and moves the start from (4, 2) back to the origin.
        MapManager next = Scene.Maps(Scene.Obj("MapManager").Add<MapManager>(), s.map.startPosition);
        Engine.Step();
        Assert.Same(next, MapManager.Instance);
        Assert.Equal(Vector3.zero, s.map.startPosition.position);
    }

    [Fact]
    public void DoorsTakeThePlayerToTheirSpawnMarineDoorsOnlyMarines()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        // A plain door at x 3 leads to (8, 2), and a marine-only door at x 6 leads to (12, 0).
        Scene.Piece<Door>(3).spawn.position = new Vector3(8, 2, 0);
        Scene.Piece<Door>(6, wire: d => d.isMarine = true).spawn.position = new Vector3(12, 0, 0);
        // Standing in a door does not move the player; pressing E does.
        Go(3);
        Assert.Equal(new Vector3(3, 0, 0), p.transform.position);
        Host.Keys("E");
        Assert.Equal(new Vector3(8, 2, 0), p.transform.position);

        // At the marine door, E does nothing while faccion keeps its starting value. After faccion
        // is set to 1, E takes the player through.
        Go(6);
        Host.Keys("E");
        Assert.Equal(new Vector3(6, 0, 0), p.transform.position);
        p.faccion = 1;
        Host.Keys("E");
        Assert.Equal(new Vector3(12, 0, 0), p.transform.position);
    }

    [Fact]
    public void MirrorTeleportsEchoesAttacksAndMovesEnemies()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        Mirror mirror = Scene.Mirror(3);
        mirror.spawn.transform.position = new Vector3(8, 0, 0);
        // E at the mirror sends the player to the mirror's spawn at (8, 0).
        Go(3);
        Host.Keys("E");
        Assert.Equal(new Vector3(8, 0, 0), p.transform.position);

        // Re-entering with the attack circle on spawns an Echo at the mirror's x, 3.
        p.attackCircle.SetActive(true);
        Go(3);
        Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("Echo(Clone)").transform.position);

        // The enemy at x 30 is created first and does not touch the mirror. The one at x 3 does
        // and is moved to (10, 0), while the first stays where it is.
        GameObject first = Scene.Obj("Marine", "Enemy", x: 30);
        GameObject enemy = Scene.Obj("Pirate", "Enemy", x: 3);
        enemy.Box(1, 1, true);
        Engine.Step();
        Assert.Equal(new Vector3(10, 0, 0), enemy.transform.position);
        Assert.Equal(new Vector3(30, 0, 0), first.transform.position);
    }

    [Fact]
    public void DeathCounterShowsDeathsAndAtTheLimitSendsToItsMap()
    {
        Story s = Given.Player();
        Scene.World(s);
        PlayerStats p = PlayerStats.Instance;
        // The counter is built with no box and configured with maxDeaths 3, faccion 2 and mapTP 1.
        DeathMapCountDown counter = Scene.Piece<DeathMapCountDown>(0, box: false, wire: c =>
        {
            c.maxDeaths = 3;
            c.faccion = 2;
            c.mapTP = 1;
        });
        p.deats = 2;
        Engine.Step();
        // faccion 2 shows MarineLogo, and the text reads deaths over the maximum, 2/3.
        Assert.Same(counter.MarineLogo, counter.imgFaccion.sprite);
        Assert.Equal("2/3", counter.vidasTxt.text);
        Assert.Equal(0, Count("Map1(Clone)"));

        // One more death reaches the limit of 3: the text reads 3/3 and Map1 loads. A frame later
        // deaths are 0 and the player is at (10, 0).
        p.LP = 0;
        Engine.Step(2);
        Assert.Equal("3/3", counter.vidasTxt.text);
        Assert.Equal(1, Count("Map1(Clone)"));
        Engine.Step();
        Assert.Equal(0, p.deats);
        Assert.Equal(new Vector3(10, 0, 0), p.transform.position);
    }

    [Fact]
    public void HostageTimerCountsEnemiesAddTimeAndThePlayerStopsIt()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        // The hostage timer sits at x 10 with tiempoMax 30.
        RehenCountDown hostage = Scene.Piece<RehenCountDown>(10, wire: r => r.tiempoMax = 30);
        // Sixty frames bring tiempo to 1 and the fill to 1/30.
        Engine.Step(60);
        Assert.Equal(1, hostage.tiempo, 2);
        Assert.Equal(1f / 30, hostage.image.fillAmount, 3);

        // Each Enemy or EnemyATK touch adds 10 plus that frame's time, going from 1 to 11 to 21.
        // The third would pass tiempoMax 30, and the timer is then found at 0 with one death.
        Touch("Enemy", new Vector3(10, 0, 0));
        Assert.InRange(hostage.tiempo, 11, 11.1f);
        Touch("EnemyATK", new Vector3(10, 0, 0));
        Assert.InRange(hostage.tiempo, 21, 21.1f);
        Touch("Enemy", new Vector3(10, 0, 0));
        Assert.Equal(0, hostage.tiempo);
        Assert.Equal(1, p.deats);

        // Once the player reaches the hostage, stoped is set and tiempo holds for 30 frames.
        Go(10);
        float stopped = hostage.tiempo;
        Engine.Step(30);
        Assert.True(hostage.stoped);
        Assert.Equal(stopped, hostage.tiempo);
    }

    [Fact]
    public void PickupsRefillUnlockAndBringBackTheCrewButton()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        // LP 30 and stamina 10 are set so the refills to 100 can be seen.
        p.LP = 30;
        p.stamina = 10;
        Scene.Piece<RestoreLP>(3);
        Scene.Piece<RestoreStamina>(6);
        Scene.Piece<UnlockCharacter>(9);
        Scene.Piece<DenDenMushi>(12);
        CrewMemberManager crew = Scene.Crew();
        Engine.Step();
        // Summoning the crew hides its button; the DenDenMushi later brings the button back.
        Host.Run("click CrewMemberManager.summonCrew");
        Assert.Equal(1, Count("CrewMember(Clone)"));
        Assert.False(crew.buttonCrew.activeSelf);

        Go(3);
        Assert.Equal(100, p.LP);
        Go(6);
        Assert.Equal(100, p.stamina);
        Go(9);
        // UnlockCharacter needs three more frames before the count reaches 1.
        Engine.Step(3);
        Assert.Equal(1, UnlockCharacterManager.charactersIDList);
        Go(12);
        Assert.True(crew.buttonCrew.activeSelf);
        // All four pickups are gone, matched by exact name, after being used.
        Assert.Equal(0, Count("RestoreLP") + Count("RestoreStamina") + Count("UnlockCharacter") + Count("DenDenMushi"));
    }

    /// <summary>Seeds the random rolls so the next Range(1, max + 1) gives that value.</summary>
    static void Roll(int value, int max)
    {
        // Tries seeds 0, 1, 2 and so on until Range(1, max + 1), which covers the integers 1 to
        // max, gives value. It then reseeds with that seed so the code under test draws the same
        // value. The loop never ends if value is outside 1..max.
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            if (Random.Range(1, max + 1) != value) continue;
            Random.InitState(seed);
            return;
        }
    }

    [Fact]
    public void TreasureGivesOneRewardAFruitOfferAmongThem()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        Scene.Treasure(3);
        Scene.Treasure(6);
        Engine.Step();
        // A roll of 5 out of 12 pays 5000 money and removes that chest.
        Roll(5, 12);
        Go(3);
        Assert.Equal(5000, p.money);
        Assert.Equal(1, Count("Treasure"));

        // A roll of 7 gives a DevilFruit offer parented to the player at its position. A frame
        // later the offer's id lies between 1 and 35.
        Roll(7, 12);
        Go(6);
        GameObject offer = GameObject.Find("DevilFruit(Clone)");
        Assert.Same(p.transform, offer.transform.parent);
        Assert.Equal(p.transform.position, offer.transform.position);
        Engine.Step();
        Assert.InRange(offer.GetComponent<DevilFruit>().devilFruitID, 1, 35);
        Assert.Equal(0, Count("Treasure"));
    }

    [Fact]
    public void ButtonsShowWhileInsideFactionRevealsOnlyTheirFaction()
    {
        Given.Player();
        Host.Run("click FaccionManager.Pirate");
        GameObject button = Scene.Piece<OpenButtons>(3).button;
        GameObject pirates = Scene.Piece<PirateActive>(6, wire: a => a.pirateFaccion = true).obj;
        GameObject marines = Scene.Piece<PirateActive>(9).obj;
        Engine.Step();
        // All three start hidden, with Pirate chosen.
        Assert.False(button.activeSelf || pirates.activeSelf || marines.activeSelf);

        // The button shows only while the player is inside; moving to x 6 hides it again.
        Go(3);
        Assert.True(button.activeSelf);
        // The object with pirateFaccion true shows for the pirate and stays shown, while the one
        // at x 9 stays hidden.
        Go(6);
        Assert.False(button.activeSelf);
        Assert.True(pirates.activeSelf);
        Go(9);
        Assert.False(marines.activeSelf);
        Assert.True(pirates.activeSelf);
    }

    [Fact]
    public void OceanMapShipSailsShowsPartsSinksRefillsAndLeavesOnLand()
    {
        Story s = Given.Player();
        Scene.World(s);
        PlayerStats p = PlayerStats.Instance;
        // shipSize 2 and the mask and prow sprites are set before sailing, so the ship can be seen
        // to take them.
        p.shipSize = 2;
        p.mascara = new Sprite("Mask");
        p.estrivor = new Sprite("Prow");
        Scene.Obj("Marine", "Enemy", x: 40).Add<Enemy>().ATK = 30;
        Scene.Piece<Sea>(3, wire: sea => sea.id = 2, parent: s.map.gameObject);
        Go(3);
        Engine.Step();
        PlayerShip ship = GameObject.Find("BigShip(Clone)").GetComponent<PlayerShip>();
        // The ship appears at (20, -1) and moves 1 in x over 10 frames, with the player on deck at
        // y 0.
        Assert.Equal(new Vector3(20, -1, 0), ship.transform.position);
        Engine.Step(10);
        Assert.Equal(new Vector3(21, -1, 0), ship.transform.position);
        Assert.Equal(new Vector3(21, 0, 0), p.transform.position); // carried, standing on its deck
        Assert.True(ship.Vela2.activeSelf && ship.Vela3.activeSelf);
        Assert.Same(p.mascara, ship.mascara.sprite);
        Assert.Same(p.estrivor, ship.estrivor.sprite);
        Assert.Same(p.estrivor, ship.bavor.sprite);

        // An enemy touch 1.5 ahead leaves LP 30 of the 60 seen after the refill, which is a fill
        // of 0.5.
        Touch("Enemy", ship.transform.position + new Vector3(1.5f, 0, 0));
        Assert.Equal(30, ship.LP);
        Assert.Equal(0.5f, ship.shipLP.fillAmount);
        // An enemy ship 1.5 ahead fires its first ball within 31 frames and takes the last 30 LP.
        Scene.EnemyShip(ship.transform.position.x + 1.5f, -1);
        Engine.Step(31); // its first cannon ball
        Assert.Equal(0, ship.LP);
        Vector3 sunk = ship.transform.position;
        // Once sunk, the ship has speed 0 and stays at the spot where it sank.
        Engine.Step(5);
        Assert.Equal(0, ship.speed);
        Assert.Equal(sunk, ship.transform.position);
        // Q refills LP to 60 and moves the ship to (20, -2).
        Host.Keys("Q");
        Assert.Equal(60, ship.LP);
        Assert.Equal(new Vector3(20, -2, 0), ship.transform.position);

        p.LP = 0;
        Engine.Step();
        Assert.Equal(60, ship.LP);
        Assert.Equal(new Vector3(20, 0, 0), ship.transform.position); // the map, updating after the ship, puts it at the start

        Engine.Step();
        // A NextMap at x 20 takes the player off: the ship is destroyed, and a frame later the
        // player is at (10, 0).
        Scene.Piece<NextMap>(20, wire: n => n.nextMap = 1);
        Engine.Step();
        Assert.True(ship == null);
        Engine.Step();
        Assert.Equal(new Vector3(10, 0, 0), p.transform.position);
    }

    [Fact]
    public void CanonTurnsWithEAndRAndTFiresABallItsWay()
    {
        Given.Player();
        ShipCanon canon = Scene.Canon(3, 5);
        Engine.Step();
        // R sets direction 2 and flips localScale.x to -1.
        Host.Keys("R");
        Assert.Equal(2, canon.direction);
        Assert.Equal(-1, canon.transform.localScale.x);
        EnemyShip target = Scene.EnemyShip(6, 5);
        // The ball starts at the cannon's (3, 5) and is at x 9 after 60 frames. On its way it hits
        // the enemy ship at x 6, leaving it LP 10.
        Host.Keys("T");
        GameObject right = GameObject.Find("CanonBall(Clone)");
        Assert.Equal(new Vector3(3, 5, 0), right.transform.position);
        Engine.Step(60);
        Assert.Equal(9, right.transform.position.x, 3);
        Assert.Equal(10, target.LP); // the ball caught the enemy ship

        // E sets direction 1 and scale 1. The newest CanonBall, taken as the last live one because
        // the first may still exist, is at x -3 after 60 frames.
        Host.Keys("E");
        Assert.Equal(1, canon.direction);
        Assert.Equal(1, canon.transform.localScale.x);
        Host.Keys("T");
        GameObject left = Engine.Live().Last(g => g.name == "CanonBall(Clone)");
        Engine.Step(60);
        Assert.Equal(-3, left.transform.position.x, 3);
    }

    [Fact]
    public void EnemyShipLoopsFiresOnTimeAndStopsWhenSunk()
    {
        Given.Player();
        EnemyShip ship = Scene.EnemyShip(10, 3);
        // Every 40 frames the ship reaches its next point and fires. currentPoint goes to 1 and
        // then back to 0, with one and then two CannonBall clones.
        Engine.Step(40);
        Assert.Equal(1, ship.currentPoint);
        Assert.Equal(1, Count("CannonBall(Clone)"));
        Engine.Step(40);
        Assert.Equal(0, ship.currentPoint);
        Assert.Equal(2, Count("CannonBall(Clone)"));

        // Each PlayerAtk touch takes 10 LP, leaving 10 after the first and 0 after the second.
        Touch("PlayerAtk", ship.transform.position);
        Assert.Equal(10, ship.LP);
        Touch("PlayerAtk", ship.transform.position);
        Assert.Equal(0, ship.LP);
        // The sunk ship stays in place and is not destroyed. For 60 frames it neither moves nor
        // fires, with canShoot false.
        Vector3 sunk = ship.transform.position;
        int balls = Count("CannonBall(Clone)");
        Engine.Step(60);
        Assert.Equal(sunk, ship.transform.position);
        Assert.False(ship.canShoot);
        Assert.Equal(balls, Count("CannonBall(Clone)"));
        Assert.True(ship != null);
    }

    [Fact]
    public void TraderOpensWithEAndSellsShipsMasksAndProwsAtTheirPrice()
    {
        Given.Player();
        PlayerStats p = PlayerStats.Instance;
        ShipTrader trader = Scene.Trader(3);
        Go(3);
        Host.Keys("E");
        Assert.True(trader.panel.activeSelf);

        // From 1000 money, BigShip at 500, MaskTwo at 200 and ProaBOne at 200 go through, leaving
        // 100. SmallShip at 500 is then refused, so shipSize stays 2.
        p.money = 1000;
        Host.Run("click ShipTrader.BigShip 500");
        Host.Run("click ShipTrader.MaskTwo 200");
        Host.Run("click ShipTrader.ProaBOne 200");
        Host.Run("click ShipTrader.SmallShip 500");
        Assert.Equal(100, p.money);
        Assert.Equal(2, p.shipSize);
        Assert.Same(trader.mask2SPR, p.mascara);
        Assert.Same(trader.proaB1SPR, p.estrivor);
        Assert.True(trader.BigShipStuffs.activeSelf);
        Assert.False(trader.SmallShipStuffs.activeSelf);
        // The trader's own preview images keep their mask1 and proaS2 sprites.
        Assert.Same(trader.mask1SPR, trader.mask1.sprite);
        Assert.Same(trader.proaS2SPR, trader.proaS2.sprite);
        // With exactly 500, SmallShip succeeds: shipSize becomes 1 and the small-ship parts are
        // shown.
        p.money = 500;
        Host.Run("click ShipTrader.SmallShip 500");
        Assert.Equal(1, p.shipSize);
        Assert.True(trader.SmallShipStuffs.activeSelf);

        Host.Click("ShipTrader.Close");
        Assert.False(trader.panel.activeSelf);
    }
}
