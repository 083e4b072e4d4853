// The host's part: the world. Maps for the map manager (land and ocean, with the player's ships),
// the pieces a map holds (triggers, pickups, counters), the ship cannon, an enemy ship and the
// ship trader.
using System;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Wires the story's map manager with maps 0-2 and the story map's start as its initial point.</summary>
    public static void World(Story s) => Maps(s.mapManager, s.map.startPosition);

    /// <summary>A map manager as a scene holds it: maps 0 (land, start x 0), 1 (land, start x 10), 2 (ocean, start x 20, sea route to x 26 and back).</summary>
    public static MapManager Maps(MapManager manager, Transform initialPoint)
    {
        Transform[] route = { Obj("Route0", x: 26, y: -1).transform, Obj("Route1", x: 20, y: -1).transform };
        manager.maps = new[] { MapPrefab(0, 0), MapPrefab(1, 10), MapPrefab(2, 20, Ship(false, route), Ship(true, route)) };
        manager.initialPoint = initialPoint;
        return manager;
    }

    /// <summary>A map prefab with its id and start; an ocean map when it has the small and big ship.</summary>
    public static GameObject MapPrefab(int id, float startX, GameObject smallShip = null, GameObject bigShip = null)
    {
        Map map = Obj("Map" + id).Add<Map>();
        map.mapID = id;
        map.startPosition = Obj("StartPosition", parent: map.gameObject, x: startX).transform;
        map.oceanMap = smallShip != null;
        map.smallShip = smallShip;
        map.bigShip = bigShip;
        return Prefab(map.gameObject);
    }

    /// <summary>The player's ship prefab (tag Ship, 4x1 trigger): LP 60, speed 6, sailing the route; the big one shows its second and third sails.</summary>
    public static GameObject Ship(bool big, Transform[] route)
    {
        GameObject g = Obj(big ? "BigShip" : "SmallShip", "Ship");
        g.Box(4, 1, true);
        Obj("Deck", "Ship", g).Box(4, 1, false).offset = new Vector2(0, -0.5f); // stood on: its top is the ship's middle
        PlayerShip ship = g.Add<PlayerShip>();
        ship.bigShip = big;
        ship.points = route;
        ship.LP = ship.totalLP = 60;
        ship.speed = 6;
        ship.ship = g.transform;
        return Prefab(g);
    }

    /// <summary>An object of the map at (x, y) holding T, with a 1x1 trigger unless box is false; wired, then the rest filled blank.</summary>
    public static T Piece<T>(float x, float y = 0, Action<T> wire = null, bool box = true, GameObject parent = null) where T : MonoBehaviour, new()
    {
        GameObject g = Obj(typeof(T).Name, parent: parent, x: x, y: y);
        if (box) g.Box(1, 1, true);
        T piece = g.Add<T>();
        wire?.Invoke(piece);
        Fill(g);
        return piece;
    }

    /// <summary>A mirror whose player attacks echo as the "Echo" prefab.</summary>
    public static Mirror Mirror(float x) => Piece<Mirror>(x, wire: m => m.attack = Prefab(Obj("Echo")));

    /// <summary>A treasure chest whose fruit reward is a devil fruit offer prefab.</summary>
    public static Treasure Treasure(float x) => Piece<Treasure>(x, wire: t => t.gomuGomuNoMi = Engine.Prefab(Offer().gameObject));

    /// <summary>A crew member's manager with its summon button and member prefab.</summary>
    public static CrewMemberManager Crew() =>
        Piece<CrewMemberManager>(0, box: false, wire: c => c.crewMemeber = Prefab(Obj("CrewMember")));

    /// <summary>The ship's cannon firing a PlayerCanon ball (PlayerAtk) of speed 6.</summary>
    public static ShipCanon Canon(float x, float y)
    {
        GameObject ball = Shot("CanonBall", "PlayerAtk");
        ball.Add<PlayerCanon>().speed = 6;
        return Piece<ShipCanon>(x, y, c => c.canonBall = Prefab(ball));
    }

    /// <summary>An enemy ship (3x1 trigger) at (x, y): LP 20, speed 6, looping to x+4 and back, a cannonball every 0.5 s.</summary>
    public static EnemyShip EnemyShip(float x, float y)
    {
        EnemyShip ship = Piece<EnemyShip>(x, y, e =>
        {
            e.points = new[] { Obj("Point0", x: x + 4, y: y).transform, Obj("Point1", x: x, y: y).transform };
            e.LP = 20;
            e.speed = 6;
            e.timeLimit = 0.5f;
            e.cannonBall = CannonBall(3);
        });
        ship.GetComponent<BoxCollider2D>().size = new Vector2(3, 1);
        ship.ship = ship.transform;
        return ship;
    }

    /// <summary>The ship trader with its preview images and sprites, its panel closed.</summary>
    public static ShipTrader Trader(float x)
    {
        ShipTrader trader = Piece<ShipTrader>(x);
        trader.panel.SetActive(false);
        return trader;
    }
}
