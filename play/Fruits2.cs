// The host's part: wiring of the fruit prefabs 13-24 beyond blanks (timed forms' inspector values,
// the beast forms, OpeOpe's room with its heart).
using UnityEngine;

public static partial class Scene
{
    static partial void WireFruits2(GameObject fruit)
    {
        switch (fruit.GetComponent<MonoBehaviour>())
        {
            case RyouRyouNoMi ryou:
                ryou.powerUp = 10;
                ryou.zoanForm = Beast("AlosaurioForm");
                fruit.Box(1, 2, true); // the body a RumbleBall touches
                break;
            case OpeOpeNoMi ope:
                ope.room = OpeRoom();
                break;
            case DokuDokuNoMi doku:
                doku.tiempoMax = 10;
                doku.venomDemon = Beast("VenomDemon");
                break;
            case WaraWaraNoMi wara:
                wara.strawTransformation = Beast("StrawForm");
                break;
            case HanaHanaNoMi hana:
                hana.powerUp = 10;
                break;
        }
    }

    /// <summary>A beast form prefab: ZoanLimit (10 s) spawning the body, tagged Player, that ZoanFormMove drives.</summary>
    static GameObject Beast(string name)
    {
        GameObject body = Obj(name + "Body", "Player");
        body.Add<Rigidbody2D>().freezeRotation = true;
        body.Box(1, 2, false);
        body.Add<SpriteRenderer>();
        body.Add<ZoanFormMove>().speed = 5;
        ZoanLimit limit = Obj(name).Add<ZoanLimit>();
        limit.fenixForm = Prefab(body);
        limit.powerUp = 10;
        return Prefab(limit.gameObject);
    }

    /// <summary>OpeOpe's room: a trigger area that puts a heart at an enemy entering it; the heart, touched by the player, spawns its attack at the enemy.</summary>
    static GameObject OpeRoom()
    {
        GameObject hearth = Obj("Hearth");
        hearth.Box(1, 1, true);
        hearth.Add<Hearth>();
        GameObject room = Obj("Room");
        room.Box(8, 4, true);
        room.Add<Room>().hearth = Prefab(hearth);
        return Prefab(room);
    }
}
