// The host's part: the bosses wired field by field (Don Krieg, Kuro, Morgan, the Tenryuubito), the boss
// swap and wake triggers, and the ally, each built as its scene object would hold it.
using UnityEngine;

public static partial class Scene
{
    /// <summary>A boss body tagged Enemy: trigger box, Animator, SpriteRenderer and an Enemy for the shared direction.</summary>
    static GameObject BossBody(string name, float x, float y)
    {
        GameObject boss = EnemyBody(name, x, y);
        boss.Add<Enemy>();
        return boss;
    }

    /// <summary>DonKrieg with its four thrown attack prefabs (the bombs explode) and the inactive level end panel.</summary>
    public static DonKrieg KriegBoss(float x = 5, float y = 0)
    {
        GameObject boss = BossBody("DonKrieg", x, y);
        DonKrieg krieg = boss.Add<DonKrieg>();
        krieg.tiempoLimite = 1;
        krieg.LP = krieg.MaxLP = 100;
        krieg.poisonProyectil = BossAttack("Poison", speed: 6);
        krieg.bombs = BossAttack("Bombs", speed: 6, explosive: true);
        krieg.proyectil = BossAttack("KriegShot", speed: 6);
        krieg.pinchos = BossAttack("Pinchos", speed: 6);
        krieg.levelEnd = Obj("LevelEnd");
        krieg.levelEnd.SetActive(false);
        Fill(boss);
        return krieg;
    }

    /// <summary>Kuro (KuroAnimation + KuroMove on one body) and its three teleport points on the ground line.</summary>
    public static KuroAnimation KuroBoss(float x = 5, float y = 0)
    {
        GameObject boss = BossBody("Kuro", x, y);
        KuroAnimation anim = boss.Add<KuroAnimation>();
        anim.LP = 80;
        KuroMove move = boss.Add<KuroMove>();
        move.Kuro = boss.transform;
        move.point1 = Obj("KuroPoint1", x: 2, y: y).transform;
        move.point2 = Obj("KuroPoint2", x: 6, y: y).transform;
        move.point3 = Obj("KuroPoint3", x: 9, y: y).transform;
        Fill(boss);
        return anim;
    }

    /// <summary>Morgan (MorganAnimator + MorganMoves on one body), its attack and marine prefabs and two walk points.</summary>
    public static MorganAnimator MorganBoss(float x = 5, float y = 0)
    {
        GameObject boss = BossBody("Morgan", x, y);
        MorganAnimator anim = boss.Add<MorganAnimator>();
        anim.idlDuration = 1;
        MorganMoves moves = boss.Add<MorganMoves>();
        moves.LP = 30;
        moves.itself = boss;
        moves.itselfTR = boss.transform;
        moves.points = new[] { Obj("MorganPoint1", x: x + 3, y: y).transform, Obj("MorganPoint2", x: x - 3, y: y).transform };
        moves.lowAttack = BossAttack("LowAttack");
        moves.highAttack = BossAttack("HighAttack");
        moves.MarineSw = Prefab(Obj("MarineSw", "Marine"));
        moves.MarineSh = Prefab(Obj("MarineSh", "Marine"));
        Fill(boss);
        return anim;
    }

    /// <summary>The Tenryuubito: a BossProyectil bullet prefab and the three admirals it may summon.</summary>
    public static Tenryuubito TenryuubitoBoss(float x = 5, float y = 0)
    {
        GameObject boss = BossBody("Tenryuubito", x, y);
        Tenryuubito t = boss.Add<Tenryuubito>();
        t.tenryuubito = boss.transform;
        GameObject bullet = Obj("Bullet", "EnemyATK");
        bullet.Box(0.5f, 0.5f, true);
        bullet.Add<SpriteRenderer>();
        BossProyectil shot = bullet.Add<BossProyectil>();
        shot.speed = 6;
        shot.damage = 5;
        t.bullet = Prefab(bullet);
        t.Akainu = Prefab(Obj("Akainu", "Enemy"));
        t.Kizaru = Prefab(Obj("Kizaru", "Enemy"));
        t.Aokiji = Prefab(Obj("Aokiji", "Enemy"));
        Fill(boss);
        return t;
    }

    /// <summary>ChangeEnemy with one other-form prefab per boss ID 0..8, named "Form" + ID.</summary>
    public static ChangeEnemy BossSwap(float tiempoLimite = 1)
    {
        ChangeEnemy change = Obj("ChangeEnemy").Add<ChangeEnemy>();
        change.tiempoLimite = tiempoLimite;
        change.testCambio = new GameObject[9];
        for (int i = 0; i < 9; i++) change.testCambio[i] = Prefab(Obj("Form" + i, "Enemy"));
        return change;
    }

    /// <summary>A boss named as one of ChangeEnemy's IDs 7-8 ("Tashigui"): a BossAnimator with that ATK.</summary>
    public static BossAnimator TashiguiBoss(float atk, float x = 8, float y = 0)
    {
        GameObject boss = BossBody("Tashigui", x, y);
        BossAnimator anim = boss.Add<BossAnimator>();
        anim.ATK = atk;
        anim.LP = anim.maxLP = 100;
        Fill(boss);
        return anim;
    }

    /// <summary>An ActiveBoss trigger box at x that wakes the given (inactive) boss.</summary>
    public static ActiveBoss BossGate(GameObject boss, float x, float y = 0)
    {
        GameObject gate = Obj("BossGate", x: x, y: y);
        gate.Box(1, 2, true);
        ActiveBoss wake = gate.Add<ActiveBoss>();
        wake.boss = boss;
        return wake;
    }

    /// <summary>The ally: HelperAnimator + HelperMove on a body with Rigidbody2D, capsule, Animator, LP bar and attack prefabs.</summary>
    public static HelperAnimator Ally(float x = 3, float y = 0, bool logia = false)
    {
        GameObject ally = Obj("Ally", x: x, y: y);
        Rigidbody2D body = ally.Add<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Kinematic;
        CapsuleCollider2D capsule = ally.Add<CapsuleCollider2D>();
        capsule.size = new Vector2(1, 2);
        ally.Add<Animator>();
        HelperAnimator anim = ally.Add<HelperAnimator>();
        anim.tiempoLimite = 1;
        anim.LP = anim.maxLP = 100;
        anim.DEF = 10;
        anim.logiaUser = logia;
        HelperMove move = ally.Add<HelperMove>();
        move.itself = ally.transform;
        move.speed = move.regularSpeed = 2;
        move.maxSpeed = 4;
        move.regularSize = move.bigSize = 1;
        move.logiaUser = logia;
        move.distanceATK = Prefab(Shot("AllyShot", "PlayerAtk", 1));
        move.upATK = Prefab(Shot("AllyUp", "PlayerAtk", 1));
        move.downATK = Prefab(Shot("AllyDown", "PlayerAtk", 1));
        Fill(ally);
        return anim;
    }
}
