// The host's part: the enemies as a level holds them (live, placed at x, y), and their shots and
// the player's attack objects as prefabs (placed with Spawn). Boss scenes reuse the shots.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>The player's layer: the one the minions' sight box looks for.</summary>
    public const int PlayerLayer = 3;

    /// <summary>A live copy of a prefab at (x, y), as a spawner would make it.</summary>
    public static GameObject Spawn(GameObject prefab, float x, float y = 0) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>An enemy's body: a trigger box with Animator and SpriteRenderer, tagged Enemy.</summary>
    public static GameObject EnemyBody(string name, float x, float y = 0, GameObject parent = null, string tag = "Enemy")
    {
        GameObject g = Obj(name, tag, parent, x, y);
        g.Box(1, 2, true);
        g.Add<Animator>();
        g.Add<SpriteRenderer>();
        return g;
    }

    /// <summary>The Enemy stats on a body (the last woken is the shared Enemy.instance).</summary>
    public static Enemy EnemyStats(GameObject body, float LP = 50, float ATK = 10, float DEF = 5, int doriki = 10)
    {
        Enemy e = body.Add<Enemy>();
        e.LP = LP;
        e.ATK = ATK;
        e.DEF = DEF;
        e.doriikiGived = doriki;
        e.father = body.transform.parent?.gameObject;
        return e;
    }

    /// <summary>A plain enemy at (x, y) with its stats.</summary>
    public static Enemy EnemyAt(float x, float y = 0, float LP = 50, float ATK = 10, float DEF = 5, int doriki = 10)
    {
        Enemy e = EnemyStats(EnemyBody("Enemy", x, y), LP, ATK, DEF, doriki);
        Fill(e.gameObject);
        return e;
    }

    /// <summary>MinionPatroller (MinionPatrol, edges at world x left/right) > Minion (Enemy, MinionEnemy) at x, its sight box on the player's layer.</summary>
    public static MinionEnemy Minion(int faccion, float x, float left, float right, float speed = 2, float idle = 0.5f)
    {
        GameObject patroller = Obj("MinionPatroller");
        GameObject body = EnemyBody("Minion", x, parent: patroller);
        EnemyStats(body);
        MinionEnemy m = body.Add<MinionEnemy>();
        m.faccion = faccion;
        m.range = 2;
        m.colliderDistance = 0.5f;
        m.attackCoolDown = 1;
        m.boxCollider = body.GetComponent<BoxCollider2D>();
        m.layerMask = 1 << PlayerLayer;
        m.itself = body;
        m.animator = body.GetComponent<Animator>();
        MinionPatrol p = patroller.Add<MinionPatrol>();
        p.enemy = body.transform;
        p.speed = speed;
        p.idlDuration = idle;
        p.leftEdge = Obj("LeftEdge", parent: patroller, x: left).transform;
        p.rightEdge = Obj("RightEdge", parent: patroller, x: right).transform;
        Fill(patroller);
        return m;
    }

    /// <summary>A ranged minion (Enemy, MinionRange) at x firing an EnemyShot from its fire point every timer seconds.</summary>
    public static MinionRange RangeMinion(int faccion, float x, float timer = 1, float damage = 10)
    {
        GameObject body = EnemyBody("RangeMinion", x);
        EnemyStats(body);
        MinionRange m = body.Add<MinionRange>();
        m.faccion = faccion;
        m.timer = timer;
        m.boxCollider = body.GetComponent<BoxCollider2D>();
        m.layerMask = 1 << PlayerLayer;
        m.FirePoint = Obj("FirePoint", parent: body, y: 0.3f).transform;
        m.FireBall = EnemyShot(damage);
        m.itself = body;
        Fill(body);
        return m;
    }

    /// <summary>A bomb minion (Enemy, MinionBomb) at x throwing explosive EnemyShots from its hand.</summary>
    public static MinionBomb BombMinion(float x, float damage = 10)
    {
        GameObject body = EnemyBody("BombMinion", x);
        EnemyStats(body);
        MinionBomb m = body.Add<MinionBomb>();
        m.animator = body.GetComponent<Animator>();
        m.Bomb = EnemyShot(damage, explosive: true);
        m.Bomber = Obj("Bomber", parent: body, y: 0.5f).transform;
        Fill(body);
        return m;
    }

    /// <summary>A sub-boss (Enemy, SubBossPatroll) at the first of its points (world x), shooting every tiempoLimite seconds.</summary>
    public static SubBossPatroll SubBoss(float LP, float tiempoLimite, params float[] points)
    {
        GameObject body = EnemyBody("SubBoss", points[0]);
        EnemyStats(body);
        SubBossPatroll s = body.Add<SubBossPatroll>();
        s.LP = LP;
        s.speed = 3;
        s.enemy = body.transform;
        s.spr = body.GetComponent<SpriteRenderer>();
        s.animator = body.GetComponent<Animator>();
        s.points = System.Array.ConvertAll(points, px => Obj("Point", x: px).transform);
        s.proyectil = EnemyShot();
        s.tiempoLimite = tiempoLimite;
        Fill(body);
        return s;
    }

    /// <summary>Richy (Enemy, Richy) at x with its distance shot.</summary>
    public static Richy RichyAt(float x, float LP = 30)
    {
        GameObject body = EnemyBody("Richy", x);
        EnemyStats(body);
        Richy r = body.Add<Richy>();
        r.LP = LP;
        r.animator = body.GetComponent<Animator>();
        r.distanceShot = EnemyShot();
        Fill(body);
        return r;
    }

    /// <summary>Pearl at x; its attack is a fire blast falling from where it appears, above Pearl, to the ground.</summary>
    public static Pearl PearlAt(float x, float LP = 30)
    {
        GameObject body = EnemyBody("Pearl", x);
        Pearl p = body.Add<Pearl>();
        p.LP = LP;
        p.itself = body.transform;
        p.attack = Blast(1, "PearlAttack", 2);
        p.attack.Add<Rigidbody2D>();
        Fill(body);
        return p;
    }

    /// <summary>Pandaman at x; its fourth reward is a devil fruit offer (DevilFruit with the 35 fruits).</summary>
    public static Pandaman PandamanAt(float x)
    {
        Pandaman p = EnemyBody("Pandaman", x).Add<Pandaman>();
        p.devilFruit = Engine.Prefab(Offer().gameObject);
        Fill(p.gameObject);
        return p;
    }

    /// <summary>Avilda (AvildaUno, teleporting every tiempoMAX) > AvildaBody (AvildaAnimations) at x.</summary>
    public static AvildaAnimations Avilda(float x, float LP = 30, float tiempoMAX = 2)
    {
        GameObject root = Obj("Avilda", x: x);
        GameObject body = EnemyBody("AvildaBody", 0, parent: root);
        AvildaUno uno = root.Add<AvildaUno>();
        uno.LP = LP;
        uno.tiempoMAX = tiempoMAX;
        uno.theSR = body.GetComponent<SpriteRenderer>();
        AvildaAnimations a = body.Add<AvildaAnimations>();
        a.LP = a.currentLP = LP;
        Fill(root);
        return a;
    }

    /// <summary>An obstacle at x with its LP bar, hiding the object it reveals when broken.</summary>
    public static Obstacle ObstacleAt(float x, float LP, bool ofensive = false, float ATK = 1)
    {
        GameObject body = EnemyBody("Obstacle", x, tag: "Untagged");
        Obstacle o = body.Add<Obstacle>();
        o.MaxLP = o.LP = LP;
        o.ofensive = ofensive;
        o.ATK = ATK;
        o.obstacle = Obj("Revealed", x: x);
        o.image = Obj("LPBar", parent: body, y: 1.5f).Add<Image>();
        Fill(body);
        return o;
    }

    static GameObject Shot(string name, string tag, float size = 0.5f)
    {
        GameObject g = Obj(name, tag);
        g.Box(size, size, true);
        g.Add<SpriteRenderer>();
        return g;
    }

    /// <summary>An enemy shot prefab (BossProyectil, EnemyATK): flies by Enemy.instance.direction; explosive ones leave a Blast.</summary>
    public static GameObject EnemyShot(float damage = 10, float speed = 5, bool explosive = false, bool haki = false)
    {
        GameObject g = Shot("EnemyShot", "EnemyATK");
        BossProyectil p = g.Add<BossProyectil>();
        p.damage = damage;
        p.speed = speed;
        p.isExplocive = explosive;
        p.hasHaki = haki;
        p.Explosion = Blast(1);
        return Prefab(g);
    }

    /// <summary>An enemy bullet prefab (EnemyProyectil, EnemyATK) with its haki clash zone.</summary>
    public static GameObject EnemyBullet(float speed = 5)
    {
        GameObject g = Shot("EnemyBullet", "EnemyATK");
        EnemyProyectil p = g.Add<EnemyProyectil>();
        p.speed = speed;
        GameObject clash = Obj("HakiClash");
        clash.Box(3, 3, true);
        clash.Add<HakiClash>();
        p.hakiClash = Prefab(clash);
        return Prefab(g);
    }

    /// <summary>A cannon ball prefab (EnemyCannonBall, EnemyATK).</summary>
    public static GameObject CannonBall(float speed = 5)
    {
        GameObject g = Shot("CannonBall", "EnemyATK");
        g.Add<EnemyCannonBall>().speed = speed;
        return Prefab(g);
    }

    /// <summary>An explosion prefab (Explosion): damage each frame the player stays in its 2x2 box, for half a second unless said.</summary>
    public static GameObject Blast(float damage, string name = "Explosion", float seconds = 0.5f)
    {
        GameObject g = Shot(name, "Untagged", 2);
        g.Add<Explosion>().damage = damage;
        g.Add<TiempoDeVida>().tiempoDeVida = seconds;
        return Prefab(g);
    }

    /// <summary>A falling spike prefab (Spinas with its body, falling at speed).</summary>
    public static GameObject Spike(float speed = 5)
    {
        GameObject g = Shot("Spinas", "Untagged");
        g.Add<Rigidbody2D>().velocity = new Vector2(0, -speed);
        g.Add<Spinas>();
        return Prefab(g);
    }

    /// <summary>The player's shot prefab (PlayerProyectile, PlayerAtk).</summary>
    public static GameObject PlayerShot(float speed = 10)
    {
        GameObject g = Shot("PlayerShot", "PlayerAtk");
        g.Add<PlayerProyectile>().speed = speed;
        return Prefab(g);
    }

    /// <summary>The player's effect prefab left by explosive attacks: a PlayerAtk box that lasts its time (TiempoDeVida).</summary>
    public static GameObject PlayerBlast(float seconds = 0.5f)
    {
        GameObject g = Shot("PlayerBlast", "PlayerAtk", 2);
        g.Add<TiempoDeVida>().tiempoDeVida = seconds;
        return Prefab(g);
    }

    /// <summary>An explosive player shot prefab (ExplosiveProyectile) leaving a PlayerBlast.</summary>
    public static GameObject ExplosiveShot()
    {
        GameObject g = Shot("ExplosiveShot", "PlayerAtk");
        g.Add<ExplosiveProyectile>().Explocive = PlayerBlast();
        return Prefab(g);
    }

    /// <summary>An exploding player attack prefab (PlayerExplotion) leaving a PlayerBlast.</summary>
    public static GameObject ExplodingAttack()
    {
        GameObject g = Shot("PlayerExplotion", "PlayerAtk");
        g.Add<PlayerExplotion>().explotion = PlayerBlast();
        return Prefab(g);
    }

    /// <summary>The special shot prefab (SpecialShoot) leaving a grass wall where it meets the ground.</summary>
    public static GameObject SpecialShot(float speed = 5)
    {
        GameObject g = Shot("SpecialShoot", "PlayerAtk");
        SpecialShoot s = g.Add<SpecialShoot>();
        s.speed = speed;
        s.spr = g.GetComponent<SpriteRenderer>();
        s.grassWall = Prefab(Obj("GrassWall", "PlayerAtk"));
        return Prefab(g);
    }

    /// <summary>The magma special prefab (SpecialMagu) with its left and right meteors and its up point 4 above.</summary>
    public static GameObject MaguSpecial(float speed = 5)
    {
        GameObject g = Obj("SpecialMagu", "PlayerAtk");
        g.Add<Animator>();
        SpecialMagu s = g.Add<SpecialMagu>();
        s.speed = speed;
        s.up = Obj("Up", parent: g, y: 4).transform;
        GameObject left = Shot("LeftMeteor", "PlayerAtk", 1);
        left.Add<MaguMeteors>().speed = speed;
        GameObject right = Shot("RightMeteor", "PlayerAtk", 1);
        right.Add<RightMaguMeteor>().speed = speed;
        s.leftMeteor = Prefab(left);
        s.rightMeteor = Prefab(right);
        return Prefab(g);
    }

    /// <summary>The player's attack box prefab (AttackPlayer, PlayerAtk).</summary>
    public static GameObject AttackBox()
    {
        GameObject g = Shot("AttackPlayer", "PlayerAtk", 1);
        g.Add<AttackPlayer>();
        return Prefab(g);
    }
}
