// The host's part: fruits 25-35 where they need more than blanks, and the beast forms of the zoan
// fruits (a ZoanLimit prefab whose form prefab moves by ZoanFormMove).
using UnityEngine;

public static partial class Scene
{
    /// <summary>Seconds a beast form lasts (ZoanLimit.powerUp) and a hybrid or kid form (the fruit's powerUp).</summary>
    public const float FormSeconds = 3;

    /// <summary>
    /// A beast form prefab: ZoanLimit ending after powerUp seconds, its form prefab tagged Player
    /// (the normal player is inactive meanwhile) with a body, a renderer and ZoanFormMove with its attack prefabs.
    /// </summary>
    public static GameObject ZoanForm(string name, bool fly = false, bool canShoot = false, float powerUp = FormSeconds)
    {
        GameObject form = Obj(name + "Form", "Player");
        form.Add<Rigidbody2D>().freezeRotation = true;
        form.Box(1, 2, false);
        form.Add<SpriteRenderer>();
        var move = form.Add<ZoanFormMove>();
        move.fly = fly;
        move.canShoot = canShoot;
        move.speed = 5;
        Attacks(form);
        var limit = Obj(name).Add<ZoanLimit>();
        limit.powerUp = powerUp;
        limit.fenixForm = Prefab(form);
        return Prefab(limit.gameObject);
    }

    static partial void WireMeraToNeko(GameObject fruit)
    {
        switch (fruit.GetComponent<MonoBehaviour>())
        {
            case ToshiToshiNoMi toshi:
                toshi.powerUp = FormSeconds;
                toshi.maleKid = ZoanForm("MaleKid");
                toshi.femaleKid = ZoanForm("FemaleKid");
                break;
            case RyouRyouPtedodactilo ptera:
                ptera.powerUp = FormSeconds;
                ptera.zoanForm = ZoanForm("Ptera", fly: true, canShoot: true);
                break;
            case MochiMochiNoMi mochi:
                mochi.donutMochi = ZoanForm("DonutMochi");
                break;
            case NekoNekoJaguar neko:
                neko.powerUp = FormSeconds;
                neko.zoanForm = ZoanForm("Jaguar");
                break;
            // The zoan fruits from Gomu to Hana, unless their own wiring gave them a form.
            case ToriTori_Phoenix tori when tori.zoanForm == null:
                tori.zoanForm = ZoanForm("Phoenix", fly: true, canShoot: true);
                break;
            case Uo_Uo_No_Mi_ModelSeiryu uo when uo.zoanForm == null:
                uo.zoanForm = ZoanForm("Seiryu", fly: true, canShoot: true);
                break;
        }
    }
}
