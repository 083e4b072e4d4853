// The host's part: wiring of the fruit prefabs 13-24 beyond blanks (timed forms' inspector values,
// the beast forms of Scene.ZoanForm, OpeOpe's room with its heart).
using UnityEngine;

public static partial class Scene
{
    static partial void WireRyouToHana(GameObject fruit)
    {
        switch (fruit.GetComponent<MonoBehaviour>())
        {
            case RyouRyouNoMi ryou:
                ryou.powerUp = 10;
                ryou.zoanForm = ZoanForm("AlosaurioForm", powerUp: 10);
                fruit.Box(1, 2, true); // the body a RumbleBall touches
                break;
            case OpeOpeNoMi ope:
                ope.room = OpeRoom();
                break;
            case DokuDokuNoMi doku:
                doku.tiempoMax = 10;
                doku.venomDemon = ZoanForm("VenomDemon", powerUp: 10);
                break;
            case WaraWaraNoMi wara:
                wara.strawTransformation = ZoanForm("StrawForm", powerUp: 10);
                break;
            case HanaHanaNoMi hana:
                hana.powerUp = 10;
                break;
        }
    }

    /// <summary>OpeOpe's room: a trigger area that puts a heart at an enemy entering it; the heart, touched by the player, spawns its attack prefab at the enemy.</summary>
    static GameObject OpeRoom()
    {
        GameObject hearth = Obj("Hearth");
        hearth.Box(1, 1, true);
        hearth.Add<Hearth>().attack = PlayerAttack("attack");
        GameObject room = Obj("Room");
        room.Box(8, 4, true);
        room.Add<Room>().hearth = Prefab(hearth);
        return Prefab(room);
    }
}
