// The host's part: the devil fruit offer and its 35 fruit prefabs, each an object holding that
// fruit's controller with its attack prefabs, upgrade panel and buttons.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
    /// <summary>The fruit controllers in DevilFruit's order: devilFruitID 1..35.</summary>
    public static readonly Type[] FruitTypes =
    {
        typeof(GomuGomuNoMi), typeof(ToriTori_Phoenix), typeof(Uo_Uo_No_Mi_ModelSeiryu), typeof(MaguMaguNoMi),
        typeof(DoruDoruNoMi), typeof(GuraGuraNoMi), typeof(YamiYamiNoMi), typeof(SoruSoruNoMi), typeof(HieHieNoMi),
        typeof(KagekageNoMi), typeof(PikaPikaNoMi), typeof(JikiJikiNoMi), typeof(RyouRyouNoMi), typeof(NikyuNikyuNoMi),
        typeof(OpeOpeNoMi), typeof(GoroGoroNoMi), typeof(DokuDokuNoMi), typeof(WaraWaraNoMi), typeof(UtaUtaNoMi),
        typeof(ItoItoNoMi), typeof(BariBariNoMi), typeof(MeroMeroNoMi), typeof(SunaSunaNoMi), typeof(HanaHanaNoMi),
        typeof(MeraMeraNoMi), typeof(ShiroShiroNoMi), typeof(ToshiToshiNoMi), typeof(RyouRyouPtedodactilo),
        typeof(BaraBaraNoMi), typeof(ZushiZushiNoMi), typeof(MokuMokuNoMi), typeof(HoroHoroNoMi), typeof(HoruHoruNoMi),
        typeof(MochiMochiNoMi), typeof(NekoNekoJaguar),
    };

    /// <summary>The offer, with its text, image and the 35 fruit prefabs in field order.</summary>
    public static DevilFruit Offer(float x = 1, float y = 0)
    {
        DevilFruit offer = Obj("DevilFruit", x: x, y: y).Add<DevilFruit>();
        FieldInfo[] prefabs = typeof(DevilFruit).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
        for (int i = 0; i < FruitTypes.Length; i++) prefabs[i].SetValue(offer, Fruit(FruitTypes[i]));
        Fill(offer.gameObject);
        return offer;
    }

    /// <summary>A fruit prefab: the controller, wired where a fruit needs more than blanks.</summary>
    public static GameObject Fruit(Type controller)
    {
        GameObject g = Obj(controller.Name);
        g.Add(controller);
        WireGomuToJiki(g);
        WireRyouToHana(g);
        WireMeraToNeko(g);
        Attacks(g);
        return Prefab(g);
    }

    static partial void WireGomuToJiki(GameObject fruit);
    static partial void WireRyouToHana(GameObject fruit);
    static partial void WireMeraToNeko(GameObject fruit);
}
