// The host's part: builds in code what a scene or prefab would hold, wired as the editor would.
// Art is left blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>An empty scene: the engine reset and the game's statics (singletons, counters) cleared.</summary>
    public static void Reset()
    {
        Engine.Reset();
        foreach (Type t in typeof(PlayerStats).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
    }

    public static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static T Add<T>(this GameObject g) where T : Component, new() => g.AddComponent<T>();

    public static Component Add(this GameObject g, Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);

    public static BoxCollider2D Box(this GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>Fills, and then marks as a prefab.</summary>
    public static GameObject Prefab(GameObject g) => Engine.Prefab(Fill(g));

    /// <summary>
    /// Every inspector field of the behaviours in this tree that is still empty gets a blank
    /// placeholder: an empty child object, a blank Sprite, the object's own engine component or a
    /// child holding one; arrays empty, strings "".
    /// </summary>
    public static GameObject Fill(GameObject g)
    {
        foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(b) == null)
                        f.SetValue(b, Blank(g, f.FieldType, f.Name));
        for (int i = 0; i < g.transform.childCount; i++) Fill(g.transform.GetChild(i).gameObject);
        return g;
    }

    static object Blank(GameObject owner, Type type, string name)
    {
        if (type == typeof(string)) return "";
        if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type == typeof(GameObject)) return Obj(name, parent: owner);
        if (type == typeof(Transform)) return Obj(name, parent: owner).transform;
        if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly)
        {
            Component own = owner.GetComponent(type);
            if (own != null) return own;
            return Add(Obj(name, parent: owner), type);
        }
        return null;
    }

    /// <summary>Ground whose surface is at y: a solid floor to stand on under a Ground trigger reaching a little above it (what stands there is grounded).</summary>
    public static GameObject Ground(float x, float y, float width, GameObject parent = null)
    {
        GameObject ground = Obj("Ground", "Ground", parent, x, y - 0.4f);
        ground.Box(width, 1, true);
        Obj("Floor", parent: ground, y: -0.1f).Box(width, 1, false);
        return ground;
    }

    /// <summary>PlayerMain > Player, with its body renderers, attack circle, torso, gun arm and weapon prefabs (genero 0 male, 1 female).</summary>
    public static GameObject Player(int genero)
    {
        GameObject main = Obj(genero == 0 ? "MalePlayer" : "FemalePlayer", "PlayerMain");
        GameObject player = Obj("Player", "Player", main);
        player.layer = PlayerLayer;
        var body = player.Add<Rigidbody2D>();
        body.freezeRotation = true;
        player.Box(1, 2, false);
        player.Add<Animator>();
        var move = player.Add<PlayerMove>();
        move.speed = 5;
        move.player = player;
        player.Add<PlayerAnimator>().size = 1;
        var stats = player.Add<PlayerStats>();
        stats.genero = genero;
        stats.TotalLP = stats.LP = 100;
        stats.totalStamina = stats.stamina = 100;
        stats.totalATK = 10;
        stats.totalDEF = 5;
        GameObject circle = Obj("AttackCircle", "PlayerAtk", player, 0.8f);
        circle.Box(1, 1, true);
        circle.SetActive(false);
        stats.attackCircle = circle;
        Obj("Torso", "Torso", player, 0, 0.5f);
        Obj("GunArm", "GunArm", player, 0.5f, 0.3f);
        foreach (string weapon in new[] { "sword", "gun", "climaTact" })
        {
            GameObject w = Obj(weapon);
            w.Add<SpriteRenderer>();
            w.Add<PlayerGunAndSword>();
            typeof(PlayerStats).GetField(weapon).SetValue(stats, Prefab(w));
        }
        return Prefab(main);
    }

    /// <summary>The first story scene (random rolls from the seed): ground, a map with its start, the managers, the player prefabs, menus, HUD and camera; started with one frame.</summary>
    public static Story Story(int seed = 0)
    {
        Reset();
        UnityEngine.Random.InitState(seed);
        var s = Host.story = new Story();
        Ground(0, -1, 100);

        s.map = Obj("Map").Add<Map>();
        s.map.startPosition = Obj("StartPosition", parent: s.map.gameObject).transform;
        s.mapManager = Obj("MapManager").Add<MapManager>();
        s.mapManager.maps = new[] { Prefab(Obj("Map0")) };

        s.gender = Obj("GenderCharacter").Add<GenderCharacter>();
        s.gender.male = Player(0);
        s.gender.female = Player(1);

        s.faccion = Obj("FaccionManager").Add<FaccionManager>();
        s.faccion.brawlerStyle = Style<BrawlerStyle>();
        s.faccion.swordmanStyle = Style<SwordStyle>();
        s.faccion.kickerStyle = Style<KickStyle>();
        s.faccion.shooterStyle = Style<ShootStyli>();
        s.faccion.climaTactStyle = Style<ClimaTactStyle>();
        Fill(s.faccion.gameObject);

        s.vsMode = Obj("VSMode").Add<VSMode>();
        Fill(s.vsMode.gameObject);
        Obj("UnlockCharacterManager").Add<UnlockCharacterManager>();

        s.offer = Offer();

        s.pause = Obj("PauseMenu").Add<PauseMenu>();
        s.pause.mainMenu = "MainMenu";
        s.pause.versusMode = "VersusMode";
        s.pause.historyMode = "HistoryMode";
        s.pause.PJHistory = "HistoryWithPJ";
        s.pause.pausePanel = Obj("PausePanel", parent: s.pause.gameObject);
        s.pause.pausePanel.SetActive(false);

        s.ui = Obj("PlayerUI").Add<PlayerUI>();
        Fill(s.ui.gameObject);

        GameObject camera = Obj("Main Camera", "MainCamera");
        camera.Add<Camera>();
        s.camera = camera.Add<CameraController>();

        Engine.Step();
        return s;
    }

    /// <summary>A fighting style prefab: the style component with its upgrade panel, three buttons and attack prefabs.</summary>
    public static GameObject Style<T>() where T : MonoBehaviour, new()
    {
        GameObject g = Obj(typeof(T).Name);
        g.Add<T>();
        Attacks(g);
        return Prefab(g);
    }
}

/// <summary>Handles on the story scene's objects.</summary>
public class Story
{
    public Map map;
    public MapManager mapManager;
    public GenderCharacter gender;
    public FaccionManager faccion;
    public VSMode vsMode;
    public PauseMenu pause;
    public PlayerUI ui;
    public DevilFruit offer;
    public CameraController camera;
}
