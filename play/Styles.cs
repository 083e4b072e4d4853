// The host's part: the attack prefabs of the fighting styles and the fruits, and haki, placed as
// the editor would, as a scene object under the summoned player. The style prefabs (Scene.Style)
// spawn through FaccionManager.
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static partial class Scene
{
    /// <summary>The attacks a style or fruit fires ahead (PlayerProyectile).</summary>
    static readonly string[] Shots =
    {
        "normalShoot", "flameBird", "thornadus", "hiken", "iceFaisan", "pikaBeam", "nikyuProyectil", "pistolKiss",
        "sleveArrow", "boroBreath", "littleThornadus", "bigThornadus", "shadowBat", "mokuSnake", "leftATK",
    };

    /// <summary>The attacks that drop from the air and explode where they land (PlayerExplotion).</summary>
    static readonly string[] Falls =
    {
        "ryuFall", "phoenixFall", "fireFall", "mokuFall", "pteroWaveFall", "meteoros", "rayo", "gravito", "escombros", "DownAtk",
    };

    /// <summary>Every attack field of the controller on this prefab still empty (not its panel or buttons) gets its attack prefab.</summary>
    static void Attacks(GameObject g)
    {
        MonoBehaviour controller = g.GetComponent<MonoBehaviour>();
        foreach (FieldInfo f in controller.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
            if (f.GetValue(controller) == null && !Regex.IsMatch(f.Name, "panel|button|increaseGear", RegexOptions.IgnoreCase))
                f.SetValue(controller, PlayerAttack(f.Name));
    }

    /// <summary>
    /// A style or fruit attack prefab: tagged PlayerAtk with a trigger box, gone after a second
    /// (TiempoDeVida); the vines are a SpecialShoot, the eruption and the dark liberation a
    /// SpecialMagu, the meteor cannon and the lightning ball an ExplosiveProyectile, the shots a
    /// PlayerProyectile, the falls a PlayerExplotion dropping by gravity.
    /// </summary>
    public static GameObject PlayerAttack(string name)
    {
        GameObject g = name == "Enredaderas" ? SpecialShot() : name == "daiFunka" || name == "yamiLiberation" ? MaguSpecial() : Shot(name, "PlayerAtk", 1);
        g.name = name;
        if (name == "meteorCannon" || name == "rayoBall") g.Add<ExplosiveProyectile>().Explocive = PlayerBlast();
        if (Shots.Contains(name)) g.Add<PlayerProyectile>().speed = 8;
        if (Falls.Contains(name))
        {
            g.Add<Rigidbody2D>().gravityScale = 10;
            g.Add<PlayerExplotion>().explotion = PlayerBlast();
        }
        g.Add<TiempoDeVida>().tiempoDeVida = 1;
        return Prefab(g);
    }

    /// <summary>Haki under PlayerMain, with its upgrade panel, three buttons and the king's haki effect prefab; awoken and started at the next frame.</summary>
    public static Haki PlaceHaki()
    {
        GameObject g = Obj("Haki", parent: GameObject.FindGameObjectWithTag("PlayerMain"));
        Haki haki = g.Add<Haki>();
        haki.haoshokuHaki = Prefab(Obj("HaoshokuHaki"));
        Fill(g);
        return haki;
    }
}
