using System.Linq;
using UnityEngine;
using Xunit;

public class FruitTests1
{
    static PlayerStats P => PlayerStats.Instance;
    static Animator Anim => PlayerAnimator.instance.anim;
    static Vector3 At => P.transform.position;

    /// <summary>The male player eats fruit id through the story scene's offer; its controller has started under PlayerMain.</summary>
    static Story Eat(int id)
    {
        Story s = Given.Player();
        s.offer.devilFruitID = id;
        Host.Run("click DevilFruit.getDevilFruit");
        return s;
    }

    static GameObject Spawned(string name) => GameObject.Find(name + "(Clone)");

    static int Count(string name) => Engine.Live().Count(g => g.name == name + "(Clone)");

    /// <summary>Buys a tier ("First", "Second", "Third") of the live fruit with just that much doriki.</summary>
    static void Buy(string fruit, string tier, int doriki)
    {
        P.doriki = doriki;
        Host.Click(fruit + ".Unloke" + tier);
    }

    /// <summary>A second offer, started, and the fruit id eaten from it: the controller spawned, then two frames.</summary>
    static GameObject Second(int id)
    {
        DevilFruit offer = Scene.Offer(2);
        Engine.Step();
        offer.devilFruitID = id;
        Host.Click("DevilFruit.getDevilFruit");
        GameObject fruit = Spawned(Scene.FruitTypes[id - 1].Name);
        Engine.Step(2);
        return fruit;
    }

    static void Params(string flag, int type, int number)
    {
        Assert.True(Anim.GetBool(flag));
        Assert.Equal(type, Anim.GetInteger("Type"));
        Assert.Equal(number, Anim.GetInteger("NumberAttack"));
        Host.Click("PlayerAnimator.resetAnimator");
    }

    static void Airborne()
    {
        P.transform.position = new Vector3(0, 5, 0);
        Engine.Step(2);
    }

    [Fact]
    public void F0_OfferRollsEatsAndSells()
    {
        Story s = Scene.Story(3);
        Host.Run("click GenderCharacter.MaleSummon");
        Assert.Equal(11, s.offer.devilFruitID);
        Assert.Equal("Pika Pika No Mi", s.offer.devilFruitText.text);
        Assert.Equal("pikaPikaNoMi", s.offer.image.sprite.name);

        Host.Run("click DevilFruit.getDevilFruit");
        GameObject fruit = Spawned(Scene.FruitTypes[s.offer.devilFruitID - 1].Name);
        Assert.Same(GameObject.FindGameObjectWithTag("PlayerMain").transform, fruit.transform.parent);
        Assert.Equal(new Vector3(1, 0, 0), fruit.transform.position);
        Assert.Equal(1, P.akumaNoMi);
        Assert.True(s.offer == null);

        s = Given.Player();
        Host.Run("click DevilFruit.DontEat");
        Assert.Equal(20000, P.money);
        Assert.Equal(0, P.akumaNoMi);
        Assert.True(s.offer == null);
        Assert.Null(Spawned(Scene.FruitTypes[s.offer.devilFruitID - 1].Name));
    }

    [Fact]
    public void F0_SecondFruitRemovesTheControllersAndYamiResetAllowsAnother()
    {
        Eat(4);
        Assert.True(P.logiaAkumaNoMi);
        GameObject hie = Second(9);
        Assert.Equal(2, P.akumaNoMi);
        Assert.True(hie == null && !ReferenceEquals(hie, null));
        Assert.Null(Host.Live("MaguMaguNoMi"));
        Assert.Null(Host.Live("HieHieNoMi"));
        Assert.False(P.logiaAkumaNoMi);

        Eat(7);
        P.doriki = 999;
        Host.Click("YamiYamiNoMi.ResetAkumaNoMi");
        Assert.Equal(1, P.akumaNoMi);
        P.doriki = 1000;
        Host.Click("YamiYamiNoMi.ResetAkumaNoMi");
        Assert.Equal(0, P.akumaNoMi);
        Assert.Equal(0, P.doriki);
        Second(4);
        Assert.Equal(1, P.akumaNoMi);
        Assert.NotNull(Host.Live("YamiYamiNoMi"));
        Assert.NotNull(Host.Live("MaguMaguNoMi"));
    }

    [Fact]
    public void F1_12_TiersRefusedWithoutDorikiAndControllersGoAtASecondFruit()
    {
        for (int id = 1; id <= 12; id++)
        {
            Eat(id);
            string name = Scene.FruitTypes[id - 1].Name;
            MonoBehaviour fruit = Host.Live(name);
            int Tier() => (int)fruit.GetType().GetField("desbloqueables").GetValue(fruit);
            int third = id == 6 ? 1000 : 550;
            foreach (var (tier, cost) in new[] { ("First", 150), ("Second", 350), ("Third", third) })
            {
                Buy(name, tier, cost - 1);
                Assert.Equal(0, Tier());
                Assert.Equal(cost - 1, P.doriki);
            }
            Buy(name, "Second", 360);
            Assert.Equal(2, Tier());
            Assert.Equal(10, P.doriki);

            P.akumaNoMi = 2;
            Engine.Step(2);
            Assert.True(fruit == null, name);
        }
    }
}
