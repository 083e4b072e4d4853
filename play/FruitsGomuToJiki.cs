// The host's part: inspector values and attack prefabs of fruits 1-12 that need more than blanks.
using UnityEngine;

public static partial class Scene
{
    static partial void WireGomuToJiki(GameObject fruit)
    {
        switch (fruit.GetComponent<MonoBehaviour>())
        {
            case GomuGomuNoMi gomu:
                gomu.limitGears = 3;
                gomu.powerUp = 10;
                break;
            case ToriTori_Phoenix phoenix:
                phoenix.powerUp = 10;
                break;
            case Uo_Uo_No_Mi_ModelSeiryu seiryu:
                seiryu.powerUp = 10;
                break;
            case DoruDoruNoMi doru:
                doru.tiempoMax = 10;
                break;
            case PikaPikaNoMi pika:
                pika.shayataKagamiL = YataMirror(-1);
                pika.shayataKagamiR = YataMirror(1);
                break;
        }
    }

    /// <summary>
    /// The YataNoKagami mirror prefab: a trigger body flying up ahead on that side (side -1 left, 1 right), then down ahead.
    /// Its points are children, each left behind when it becomes the target, so the second is placed from the first.
    /// </summary>
    public static GameObject YataMirror(int side)
    {
        GameObject g = Obj(side < 0 ? "YataNoKagamiL" : "YataNoKagamiR");
        YataNoKagami mirror = g.Add<YataNoKagami>();
        mirror.rb2D = g.Add<Rigidbody2D>();
        mirror.rb2D.gravityScale = 0;
        mirror.boxCollider = g.Box(0.5f, 0.5f, true);
        mirror.itself = g.transform;
        mirror.speed = 5;
        mirror.position = new[] { Obj("Point0", parent: g, x: 2 * side, y: 2), Obj("Point1", parent: g, x: 2 * side, y: -4) };
        return Prefab(g);
    }
}
