// The host's part: the bosses built by Boss, as their scenes hold them. A boss is one body (tagged Enemy,
// Rigidbody2D, trigger box, Animator, sprite) holding its animator and move scripts, an Enemy for
// the shared direction and an LP bar; its attacks are prefabs.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The boss attacks the move scripts send off from the boss as shots: they fly (BossProyectil speed).</summary>
    static readonly string[] BossShots =
    {
        "distanceATK", "distanceATK2", "magmaDog", "miniLaser", "bigLaser", "whitSnake", "acuaShoot", "waveATK",
        "throwKnife", "knifeFeets", "baraBaraPunch", "cannonBall", "slash", "thornadus",
    };

    /// <summary>
    /// A boss body with both scripts: Transform fields point at the body, a GameObject field named
    /// itself at the body and the others at attack prefabs named after the field, Transform arrays
    /// get two points 3 units either side, Image fields an LP bar child; the rest is filled. Its shots fly.
    /// </summary>
    public static GameObject Boss<TAnim, TMove>(string name, float x = 3, float y = 0)
        where TAnim : MonoBehaviour, new() where TMove : MonoBehaviour, new()
    {
        GameObject boss = EnemyBody(name, x, y);
        boss.Add<Rigidbody2D>().freezeRotation = true;
        Obj("Feet", parent: boss).Box(1, 2, false); // stands on the ground; the trigger box takes the hits
        foreach (MonoBehaviour script in new MonoBehaviour[] { boss.Add<TAnim>(), boss.Add<TMove>() })
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType == typeof(Transform)) f.SetValue(script, boss.transform);
                else if (f.FieldType == typeof(GameObject)) f.SetValue(script, f.Name == "itself" ? boss : BossAttack(f.Name, speed: BossShots.Contains(f.Name) ? 6 : 0));
                else if (f.FieldType == typeof(Transform[])) f.SetValue(script, new[] { Obj(f.Name + "0", x: x - 3, y: y).transform, Obj(f.Name + "1", x: x + 3, y: y).transform });
                else if (f.FieldType == typeof(Image)) f.SetValue(script, Obj("LPBar", parent: boss).Add<Image>());
            }
        boss.Add<Enemy>();
        return Fill(boss);
    }

    /// <summary>An attack prefab a boss spawns: tagged EnemyATK, a trigger box and a BossProyectil; an explosive one leaves a Blast.</summary>
    public static GameObject BossAttack(string name, float damage = 10, float speed = 0, bool explosive = false)
    {
        GameObject g = Obj(name, "EnemyATK");
        g.Box(1, 1, true);
        g.Add<SpriteRenderer>();
        BossProyectil shot = g.Add<BossProyectil>();
        shot.damage = damage;
        shot.speed = speed;
        shot.isExplocive = explosive;
        if (explosive) shot.Explosion = Blast(1);
        return Prefab(g);
    }

    /// <summary>The generic logia boss (BossAnimator + BossMove).</summary>
    public static GameObject BossGeneric(float x = 3)
    {
        GameObject g = Boss<BossAnimator, BossMove>("Boss", x);
        BossAnimator a = g.GetComponent<BossAnimator>();
        a.LP = a.maxLP = 200;
        a.ATK = 15;
        a.DEF = 2;
        a.tiempoLimite = 1;
        a.logiaUser = true;
        a.doriki = 500;
        a.money = 20000;
        a.bounty = 3000000;
        BossMove m = g.GetComponent<BossMove>();
        m.logiaUser = true;
        m.speed = m.regularSpeed = 2;
        m.maxSpeed = 6;
        m.regularSize = 1;
        m.bigSize = 2;
        return g;
    }

    /// <summary>Akainu (AkainuAnimator + AkainuMoves).</summary>
    public static GameObject BossAkainu(float x = 3)
    {
        GameObject g = Boss<AkainuAnimator, AkainuMoves>("Akainu", x);
        AkainuAnimator a = g.GetComponent<AkainuAnimator>();
        a.LP = a.maxLP = 300;
        a.ATK = 25;
        a.DEF = 4;
        a.tiempoLimite = 1;
        return g;
    }

    /// <summary>Aokiji (AokijiAnimator + AokijiMoves).</summary>
    public static GameObject BossAokiji(float x = 3)
    {
        GameObject g = Boss<AokijiAnimator, AokijiMoves>("Aokiji", x);
        AokijiAnimator a = g.GetComponent<AokijiAnimator>();
        a.LP = a.maxLP = 300;
        a.ATK = 22;
        a.DEF = 4;
        a.tiempoLimite = 1;
        g.GetComponent<AokijiMoves>().speed = 4;
        return g;
    }

    /// <summary>Kizaru (KizaruAnim + KizaruMove).</summary>
    public static GameObject BossKizaru(float x = 3)
    {
        GameObject g = Boss<KizaruAnim, KizaruMove>("Kizaru", x);
        KizaruAnim a = g.GetComponent<KizaruAnim>();
        a.LP = a.maxLP = 300;
        a.ATK = 20;
        a.DEF = 4;
        a.tiempoLimite = 1;
        return g;
    }

    /// <summary>Smoker (SmokerAnim + SmokerMovement).</summary>
    public static GameObject BossSmoker(float x = 3)
    {
        GameObject g = Boss<SmokerAnim, SmokerMovement>("Smoker", x);
        SmokerAnim a = g.GetComponent<SmokerAnim>();
        a.LP = a.maxLP = 120;
        a.ATK = 12;
        a.DEF = 3;
        a.tiempoLimite = 1;
        g.GetComponent<SmokerMovement>().speed = 2;
        return g;
    }

    /// <summary>Mihawk (MihawkAnimator + MihawkMoves); his bar counts 1500 LP.</summary>
    public static GameObject BossMihawk(float x = 3)
    {
        GameObject g = Boss<MihawkAnimator, MihawkMoves>("Mihawk", x);
        MihawkAnimator a = g.GetComponent<MihawkAnimator>();
        a.LP = 1500;
        a.ATK = 30;
        a.DEF = 6;
        a.tiempoMax = 1;
        g.GetComponent<MihawkMoves>().speed = 3;
        return g;
    }

    /// <summary>Arlong (ArlongAnim + ArlongMove) with his crew prefabs.</summary>
    public static GameObject BossArlong(float x = 3)
    {
        GameObject g = Boss<ArlongAnim, ArlongMove>("Arlong", x);
        ArlongAnim a = g.GetComponent<ArlongAnim>();
        a.LP = a.maxLP = 200;
        a.tiempoLimite = 1;
        ArlongMove m = g.GetComponent<ArlongMove>();
        m.tiempoMax = 2;
        m.chew = Prefab(Obj("Chew", "Enemy"));
        m.hatchan = Prefab(Obj("Hatchan", "Enemy"));
        m.kurobi = Prefab(Obj("Kurobi", "Enemy"));
        return g;
    }

    /// <summary>Buggy (BuggyAnimator + BuggyMoves); his bar counts 64 LP.</summary>
    public static GameObject BossBuggy(float x = 3)
    {
        GameObject g = Boss<BuggyAnimator, BuggyMoves>("Buggy", x);
        BuggyAnimator a = g.GetComponent<BuggyAnimator>();
        a.LP = 64;
        a.idlDuration = 1;
        a.cronometro = 3;
        g.GetComponent<BuggyMoves>().idlDuration = 1;
        return g;
    }
}
