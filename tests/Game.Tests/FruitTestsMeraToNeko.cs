/*
 * Checks the devil fruit controllers for ids 25 to 35 and the beast form shared by zoan fruits.
 * Each test eats a fruit through Given.Eat, triggers moves with key chords through Host.Keys, and
 * asserts clone positions, stamina costs, totalATK and animator flags. BuyAll reads the tier
 * through reflection, and each test first shows a locked move refused with no stamina spent.
 * Attack checks the player animator's parameters and then resets it through a click, so the next
 * check starts from clean values. State is shared through the PlayerStats and PlayerMove
 * singletons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FruitTestsMeraToNeko
{
    static PlayerStats P => PlayerStats.Instance;
    /// <summary>
    /// Read on every use, so it follows the player animator of the current test.
    /// </summary>
    static Animator Anim => PlayerAnimator.instance.anim;

    /// <summary>The male player who ate fruit id through the offer; its controller, started.</summary>
    static T Eat<T>(int id) where T : MonoBehaviour => (T)Given.Eat(id);

    /// <summary>Tier 3 bought with exactly 550 doriki, after tier 1 was refused at 149.</summary>
    static void BuyAll(MonoBehaviour fruit)
    {
        // GetField finds only a public field named desbloqueables. If it is missing, GetValue
        // throws on the null result, and unboxing throws unless the field is an int.
        string name = fruit.GetType().Name;
        // 149 doriki does not buy tier 1, so the tier stays 0. 550 then buys tier 3 directly and
        // leaves exactly 0.
        P.doriki = 149;
        Host.Click(name + ".UnlokeFirst");
        Assert.Equal(0, (int)fruit.GetType().GetField("desbloqueables").GetValue(fruit));
        P.doriki = 550;
        Host.Click(name + ".UnlokeThird");
        Assert.Equal(3, (int)fruit.GetType().GetField("desbloqueables").GetValue(fruit));
        Assert.Equal(0, P.doriki);
    }

    /// <summary>
    /// Returns clones in Engine.Live order. At indexes into that array, so it throws when fewer
    /// than i + 1 clones exist and doubles as an existence check.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.Live().Where(g => g.name == name + "(Clone)").ToArray();

    static Vector3 At(string name, int i = 0) => Clones(name)[i].transform.position;

    /// <summary>
    /// Offsets from the player's position at the time of the call, so it follows every move.
    /// </summary>
    static Vector3 Off(float x, float y) => P.transform.position + new Vector3(x, y, 0);

    static void Attack(bool akuma, int type, int number)
    {
        // AkumaAttack and StyleAttack are asserted as opposites, so exactly one of them must be
        // set.
        Assert.Equal(akuma, Anim.GetBool("AkumaAttack"));
        Assert.Equal(!akuma, Anim.GetBool("StyleAttack"));
        Assert.Equal(type, Anim.GetInteger("Type"));
        Assert.Equal(number, Anim.GetInteger("NumberAttack"));
        Host.Click("PlayerAnimator.resetAnimator");
    }

    static void Airborne()
    {
        // Lifts the player to y 5 and steps once so that it is no longer grounded, which the air
        // moves on plain S rely on.
        P.transform.position = new Vector3(0, 5, 0);
        Engine.Step();
        Assert.False(PlayerAnimator.instance.grounded);
    }

    [Fact]
    public void MeraMera_LogiaHidarumaHikenFireFallEntei()
    {
        MeraMeraNoMi mera = Eat<MeraMeraNoMi>(25);
        Assert.True(P.logiaAkumaNoMi);
        // Hidaruma is free and spawns on the player. Hiken is refused before the purchase and
        // stamina stays 100.
        Host.Keys("S+Down");
        Assert.Equal(Off(0, 0), At("hidaruma"));
        Host.Keys("S+Right");
        Assert.Empty(Clones("hiken"));
        Assert.Equal(100, P.stamina);

        BuyAll(mera);
        Host.Keys("S+Right");
        Assert.Equal(Off(0, 0), At("hiken"));
        // Six steps carry hiken 0.8 ahead. It costs 10 stamina and sets speed to 0.
        Engine.Step(6);
        Assert.Equal(Off(0.8f, 0), At("hiken")); // flies ahead
        Assert.Equal(90, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack(true, 2, 1);
        // Entei costs 50 (90 to 40), appears one unit above the player and raises totalATK to 60.
        Host.Keys("S+C");
        Assert.Equal(Off(0, 1), At("entei"));
        Assert.Equal(40, P.stamina);
        Assert.Equal(60, P.totalATK);
        Attack(false, 4, 4);
        Airborne();
        // Fire fall costs 15 (40 to 25) and sets gravity scale 15. The player lands at y 0 within
        // 40 steps and leaves one blast.
        Host.Keys("S");
        Assert.Equal(P.attackCircle.transform.position, At("fireFall"));
        Assert.Equal(15, PlayerMove.Instance.rB2D.gravityScale);
        Assert.Equal(25, P.stamina);
        Engine.Step(10);
        Assert.True(PlayerMove.Instance.rB2D.velocity.y < -20); // a plain fall is at -1.8 by then
        Engine.Step(30);
        Assert.Equal(0, P.transform.position.y, 3);
        Assert.Single(Clones("PlayerBlast")); // the fire fell and burst on the ground

        // Switching akumaNoMi to 2 clears the logia flag and removes the Mera controller after one
        // step.
        P.akumaNoMi = 2;
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);
        Assert.Null(Host.Live("MeraMeraNoMi"));
    }

    [Fact]
    public void ShiroShiro_WallsCrewReArmCannonBallBigFather()
    {
        ShiroShiroNoMi shiro = Eat<ShiroShiroNoMi>(26);
        Host.Keys("S+Up");
        // The two walls appear 2 units to either side of the player, the right one first.
        Assert.Equal(new[] { Off(2, 0), Off(-2, 0) }, Clones("wall").Select(w => w.transform.position));
        Host.Keys("S+Down");
        Assert.Empty(Clones("cannonBall"));

        CrewMemberManager crew = Scene.Obj("CrewManager").Add<CrewMemberManager>();
        Scene.Fill(crew.gameObject);
        Engine.Step();
        // Summoning hides the crew button. After the purchase, S+Q costs 10 stamina and shows the
        // button again after one step.
        Host.Run("click CrewMemberManager.summonCrew");
        Assert.False(crew.buttonCrew.activeSelf);
        Assert.True(crew.powerUpLimit > 0);
        BuyAll(shiro);
        Host.Keys("S+Q");
        Assert.Equal(90, P.stamina);
        Engine.Step();
        Assert.True(crew.buttonCrew.activeSelf);

        // The cannon ball costs 25 (90 to 65). Big father costs 99999 and drives stamina negative,
        // and after that the cannon ball is refused, so a single one remains.
        Host.Keys("S+Down");
        Assert.Equal(Off(0, 0), At("cannonBall"));
        Assert.Equal(65, P.stamina);
        Host.Keys("S+C");
        Assert.Equal(Off(0, 2), At("bigFather"));
        Assert.Equal(65 - 99999, P.stamina);
        Host.Keys("S+Down");
        Assert.Single(Clones("cannonBall"));
    }

    [Fact]
    public void ToshiToshi_AgeMovesAndTheKidFormEnds()
    {
        ToshiToshiNoMi toshi = Eat<ToshiToshiNoMi>(27);
        // The enemy kid spawns at the attack circle and costs 5. Age regression is refused before
        // the purchase and costs 10 after it (95 to 85).
        Host.Keys("S+Q");
        Assert.Equal(P.attackCircle.transform.position, At("enemyKid"));
        Assert.Equal(95, P.stamina);
        Host.Keys("S+Right");
        Assert.Empty(Clones("ageRegretion"));

        BuyAll(toshi);
        Host.Keys("S+Right");
        Assert.Equal(P.attackCircle.transform.position, At("ageRegretion"));
        Assert.Equal(85, P.stamina);
        Attack(true, 2, 1);
        // The nika punch is spawned at scale 5 and costs 50 (85 to 35).
        Host.Keys("S+C");
        Assert.Equal(new Vector3(5, 5, 5), Clones("nikaPunch")[0].transform.localScale);
        Assert.Equal(35, P.stamina);
        Attack(true, 2, 1);

        // totalATK is raised to 40 and the circle turned on before the kid form, to show that the
        // form's end puts them back to 10 and off. The test runs FormSeconds at 60 steps a second,
        // plus 5 steps.
        P.attackCircle.SetActive(true);
        P.totalATK = 40;
        Host.Keys("Q+Down");
        Assert.True(toshi.active);
        Assert.False(P.gameObject.activeSelf);
        Assert.Single(Clones("MaleKid"));
        Engine.Step((int)(Scene.FormSeconds * 60) + 5);
        Assert.False(toshi.active);
        Assert.True(P.gameObject.activeSelf);
        Assert.False(P.attackCircle.activeSelf);
        Assert.Equal(10, P.totalATK);
        Assert.Empty(Clones("MaleKidForm"));
    }

    [Fact]
    public void RyouRyouPtera_HybridEndsHeadWaveAndZoanForm()
    {
        RyouRyouPtedodactilo ptera = Eat<RyouRyouPtedodactilo>(28);
        // The hybrid swaps in its own head sprite, sets totalATK 20, speed 7 and the circle on,
        // and costs 10 stamina. When its time ends, head, 10, 5 and circle off are restored.
        Host.Keys("Q+Up");
        Assert.True(ptera.active);
        Assert.Same(ptera.head, P.headSprite.sprite);
        Assert.Equal(20, P.totalATK);
        Assert.Equal(90, P.stamina);
        Assert.Equal(7, PlayerMove.Instance.speed);
        Assert.True(P.attackCircle.activeSelf);
        Engine.Step((int)(Scene.FormSeconds * 60) + 5);
        Assert.False(ptera.active);
        Assert.Same(P.head, P.headSprite.sprite);
        Assert.Equal(10, P.totalATK);
        Assert.Equal(5, PlayerMove.Instance.speed);
        Assert.False(P.attackCircle.activeSelf);
        Host.Keys("S+Right");
        Assert.Empty(Clones("headPtero"));

        BuyAll(ptera);
        // Head ptero costs 25 (90 to 65) and the air wave fall costs 10 (to 55); the hybrid flag
        // reads true again after the wave fall.
        Host.Keys("S+Right");
        Assert.Equal(P.attackCircle.transform.position, At("headPtero"));
        Assert.Equal(65, P.stamina);
        Airborne();
        Host.Keys("S");
        Assert.Equal(P.attackCircle.transform.position, At("pteroWaveFall"));
        Assert.Equal(55, P.stamina);
        Assert.True(ptera.active);

        P.transform.position = Vector3.zero;
        Engine.Step(2);
        // The zoan form costs 50 (55 to 5), spawns one Ptera and hides the player.
        Host.Keys("Q+Down");
        Assert.Equal(5, P.stamina);
        Assert.Single(Clones("Ptera"));
        Assert.False(P.gameObject.activeSelf);
    }

    [Fact]
    public void BaraBara_PunchFootAxeFestival()
    {
        BaraBaraNoMi bara = Eat<BaraBaraNoMi>(29);
        // The bara punch is free; it turns the circle on and sets speed 0.
        Host.Keys("S+Down");
        Assert.Equal(Off(0, 0), At("baraBaraPunch"));
        Assert.True(P.attackCircle.activeSelf);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Assert.Equal(100, P.stamina);
        Attack(true, 2, 1);
        Host.Keys("S+Right");
        Assert.Empty(Clones("baraBaraFoot"));

        BuyAll(bara);
        // The foot costs 15 (100 to 85). The festival costs 50 (to 35), sets totalATK 20 and
        // attack number 5. The air axe costs 25 (to 10).
        Host.Keys("S+Right");
        Assert.Equal(Off(0, 0), At("baraBaraFoot"));
        Assert.Equal(85, P.stamina);
        Host.Keys("S+Up");
        Assert.Equal(Off(0, 0), At("baraBaraFesival"));
        Assert.Equal(35, P.stamina);
        Assert.Equal(20, P.totalATK);
        Attack(true, 2, 5);
        Airborne();
        Host.Keys("S");
        Assert.Equal(Off(0, 0), At("baraBaraAxe"));
        Assert.Equal(10, P.stamina);
    }

    [Fact]
    public void ZushiZushi_GravityOverTheEnemyMeteorsTygerDebris()
    {
        ZushiZushiNoMi zushi = Eat<ZushiZushiNoMi>(30);
        // Gravity needs an enemy. With the boss at 4 it appears 3 above it, at (4, 3), costs 5 and
        // hurts the boss within 10 steps.
        Host.Keys("S+Down"); // no enemy: nothing to fall on, nothing spent
        Assert.Empty(Clones("gravito"));
        Assert.Equal(100, P.stamina);
        Enemy boss = Scene.EnemyAt(4, 1);
        Host.Keys("S+Down");
        Assert.Equal(new Vector3(4, 3, 0), At("gravito"));
        Assert.Equal(95, P.stamina);
        Attack(true, 2, 2);
        Engine.Step(10);
        Assert.True(boss.LP < 50); // it fell on the boss
        Host.Keys("S+Up");
        Assert.Empty(Clones("meteoros"));

        BuyAll(zushi);
        // Meteors appear 3 above the player, cost 15 (95 to 80) and set totalATK 30. The tiger
        // costs 20 and is a style attack; the debris appears 3.5 above the player and costs 50,
        // leaving 10.
        Host.Keys("S+Up");
        Assert.Equal(Off(0, 3), At("meteoros"));
        Assert.Equal(80, P.stamina);
        Assert.Equal(30, P.totalATK);
        Attack(true, 2, 3);
        Host.Keys("S+Right");
        Assert.Equal(Off(0, 0), At("gravityTyger"));
        Assert.Equal(60, P.stamina);
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack(false, 1, 1);
        Host.Keys("S+C");
        Assert.Equal(Off(0, 3.5f), At("escombros"));
        Assert.Equal(10, P.stamina);
    }

    [Fact]
    public void MokuMoku_LogiaPunchFallStormSnake()
    {
        MokuMokuNoMi moku = Eat<MokuMokuNoMi>(31);
        Assert.True(P.logiaAkumaNoMi);
        Host.Keys("S+Left");
        // The moku punch is free. The storm gives two clones at 0.3 to either side, right first,
        // for 20 stamina and totalATK 20.
        Assert.Equal(Off(0, 0), At("mokuPunch"));
        Assert.Equal(100, P.stamina);
        Attack(true, 2, 1);
        Host.Keys("S+Down");
        Assert.Empty(Clones("mokuStorm"));

        BuyAll(moku);
        Host.Keys("S+Down");
        Assert.Equal(new[] { Off(0.3f, 0), Off(-0.3f, 0) }, Clones("mokuStorm").Select(c => c.transform.position));
        Assert.Equal(80, P.stamina);
        Assert.Equal(20, P.totalATK);
        // The snake costs 50 (80 to 30) and sets totalATK 60; the air fall costs 15 and sets
        // gravity scale 15.
        Host.Keys("S+C");
        Assert.Equal(30, P.stamina);
        Assert.Equal(60, P.totalATK);
        Assert.Single(Clones("mokuSnake"));
        Airborne();
        Host.Keys("S");
        Assert.Equal(P.attackCircle.transform.position, At("mokuFall"));
        Assert.Equal(15, P.stamina);
        Assert.Equal(15, PlayerMove.Instance.rB2D.gravityScale);
    }

    [Fact]
    public void HoroHoro_MiniNegativeBigArmy()
    {
        HoroHoroNoMi horo = Eat<HoroHoroNoMi>(32);
        // The mini ghost is free. After the purchase, negative costs 15 with ATK 20, S+Up costs 25
        // with ATK 30, and S+C costs 50 with ATK 60, spawning two armies and two big ghosts.
        Host.Keys("S+Down");
        Assert.Equal(Off(0, 0), At("miniHoro"));
        Assert.Equal(100, P.stamina);
        Attack(true, 2, 1);
        Host.Keys("S+Right");
        Assert.Empty(Clones("negativeHoro"));

        BuyAll(horo);
        Host.Keys("S+Right");
        Assert.Single(Clones("negativeHoro"));
        Assert.Equal(85, P.stamina);
        Assert.Equal(20, P.totalATK);
        Host.Keys("S+Up");
        Assert.Equal(60, P.stamina);
        Assert.Equal(30, P.totalATK);
        Host.Keys("S+C");
        Assert.Equal(10, P.stamina);
        Assert.Equal(60, P.totalATK);
        Assert.Equal(2, Clones("horoArmy").Length);
        Assert.Equal(2, Clones("bigHoro").Length);
        Attack(true, 2, 1);
    }

    [Fact]
    public void HoruHoru_ChangeGenderHealTensionDeathWink()
    {
        HoruHoruNoMi horu = Eat<HoruHoruNoMi>(33);
        Host.Keys("S+Right");
        Assert.Equal(Off(0, 0), At("changeGender"));
        Assert.Equal(0, PlayerMove.Instance.speed);
        Attack(false, 4, 1);
        // At tier 0 the heal is refused and LP stays 40. Bought, it restores LP to 100 for 75
        // stamina (100 to 25).
        P.LP = 40;
        Host.Keys("S+Down");
        Assert.Equal(40, P.LP);

        BuyAll(horu);
        Host.Keys("S+Down");
        Assert.Equal(100, P.LP);
        Assert.Equal(25, P.stamina);
        // S+Up takes LP down to 10 and puts stamina back at 100. The death wink then costs 35 and
        // sets totalATK 60.
        Host.Keys("S+Up");
        Assert.Equal(10, P.LP);
        Assert.Equal(100, P.stamina);
        Host.Keys("S+Q");
        Assert.Equal(Off(0, 0), At("deathWink"));
        Assert.Equal(65, P.stamina);
        Assert.Equal(60, P.totalATK);
        Attack(true, 2, 6);
    }

    [Fact]
    public void MochiMochi_IntangibleWhileSHeldGattlingTokiZanGiriDonut()
    {
        MochiMochiNoMi mochi = Eat<MochiMochiNoMi>(34);
        // Holding S for 60 steps keeps the logia flag on for 3 stamina, 0.05 a step. One step
        // after release the flag is off.
        Host.Keys("S", 60);
        Assert.True(P.logiaAkumaNoMi);
        Assert.Equal(97, P.stamina, 3);
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);
        // With only 0.1 stamina, 3 steps of holding S do not leave the flag on.
        P.stamina = 0.1f;
        Host.Keys("S", 3);
        Engine.Step();
        Assert.False(P.logiaAkumaNoMi);

        P.stamina = 100;
        Host.Keys("S+Right");
        Assert.Equal(Off(0, 0), At("mochiGattling"));
        Attack(false, 4, 1);
        Host.Keys("S+Down");
        Assert.Empty(Clones("tokiMochi"));

        BuyAll(mochi);
        P.stamina = 100;
        // Toki takes stamina from 100 to 84.95 and zan giri to 59.9; the donut form then costs 50
        // (to 9.9) and hides the player until its time ends.
        Host.Keys("S+Down");
        Assert.Equal(Off(0, 0), At("tokiMochi"));
        Assert.Equal(84.95f, P.stamina, 3);
        Host.Keys("S+Up");
        Assert.Single(Clones("zanGiriMochi"));
        Assert.Equal(59.9f, P.stamina, 3);
        Attack(false, 1, 3);
        Host.Keys("Q+Down");
        Assert.Equal(9.9f, P.stamina, 3);
        Assert.Single(Clones("DonutMochi"));
        Assert.False(P.gameObject.activeSelf);
        Engine.Step((int)(Scene.FormSeconds * 60) + 5);
        Assert.True(P.gameObject.activeSelf);
        Assert.Empty(Clones("DonutMochiForm"));
    }

    [Fact]
    public void NekoNekoJaguar_HybridEndsClawTailAndAWalkingForm()
    {
        NekoNekoJaguar neko = Eat<NekoNekoJaguar>(35);
        // The hybrid swaps in its own torso sprite, sets totalATK 20, speed 7, and costs 10. Its
        // end restores the torso and totalATK 10 and turns the circle off.
        Host.Keys("Q+Up");
        Assert.True(neko.active);
        Assert.Same(neko.torso, P.torsoSprite.sprite);
        Assert.Equal(20, P.totalATK);
        Assert.Equal(90, P.stamina);
        Assert.Equal(7, PlayerMove.Instance.speed);
        Engine.Step((int)(Scene.FormSeconds * 60) + 5);
        Assert.False(neko.active);
        Assert.Same(P.torso, P.torsoSprite.sprite);
        Assert.Equal(10, P.totalATK);
        Assert.False(P.attackCircle.activeSelf);
        Host.Keys("S+Right");
        Assert.Empty(Clones("claws"));

        BuyAll(neko);
        // Claws cost 10 (90 to 80) and set totalATK 20. The tail costs 15 and is parented to the
        // Torso-tagged transform.
        Host.Keys("S+Right");
        Assert.Equal(P.attackCircle.transform.position, At("claws"));
        Assert.Equal(80, P.stamina);
        Assert.Equal(20, P.totalATK);
        Attack(false, 4, 4);
        Host.Keys("S+Down");
        Assert.Equal(GameObject.FindGameObjectWithTag("Torso").transform, Clones("tailAtk")[0].transform.parent);
        Assert.Equal(65, P.stamina);
        Attack(false, 1, 3);

        P.transform.position = Vector3.zero;
        // The form costs 50 (65 to 15). Holding Up+Right for 3 steps gives the jaguar velocity (5,
        // 0), so Up adds no vertical speed.
        Host.Keys("Q+Down");
        Assert.Equal(15, P.stamina);
        Assert.False(P.gameObject.activeSelf);
        Host.Keys("Up+Right", 3);
        Assert.Equal(new Vector2(5, 0), Clones("JaguarForm")[0].GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void BeastFormFliesShootsReturnsThePlayerAndItsTimeIsBought()
    {
        RyouRyouPtedodactilo ptera = Eat<RyouRyouPtedodactilo>(28);
        BuyAll(ptera);
        P.transform.position = new Vector3(1, 0, 0);
        Engine.Step();
        // The form spawns where the player stood, (1, 0, 0), and hides the player.
        Host.Keys("Q+Down");
        Engine.Step();
        GameObject form = Clones("PteraForm").Single();
        Assert.Equal(new Vector3(1, 0, 0), form.transform.position);
        Assert.False(P.gameObject.activeSelf);

        // Thirty steps of Up+Left carry the form above y 2 and left of -1 and set directions 1.
        Host.Keys("Up+Left", 30);
        Engine.Step();
        Assert.True(form.transform.position.y > 2);
        Assert.True(form.transform.position.x < -1);
        Assert.Equal(1, PlayerMove.Instance.directions);
        Enemy below = Scene.EnemyAt(form.transform.position.x);
        // Z+Up spawns its shot at the form and sets totalATK 30. Z+Right and Z+Left each add one
        // shot, and the one that falls hurts the enemy spawned below within 20 steps.
        Host.Keys("Z+Up");
        Assert.Equal(form.transform.position, At("UpAtk"));
        Assert.Equal(30, P.totalATK);
        Host.Keys("Z+Right");
        Host.Keys("Z+Left");
        Assert.Single(Clones("DownAtk"));
        Assert.Single(Clones("leftATK"));
        Engine.Step(20);
        Assert.True(below.LP < 50); // the down shot fell on it
        Vector3 spot = form.transform.position;

        // Steps at most FormSeconds at 60 steps a second, stopping once the form is gone. The
        // player reappears at the form's last spot, x within 2 decimals and y within 1, and walks
        // at 5 again.
        for (int i = 0; i < Scene.FormSeconds * 60 && form != null; i++) Engine.Step();
        Assert.True(form == null);
        Assert.True(P.gameObject.activeSelf);
        Assert.Equal(spot.x, P.transform.position.x, 2);
        Assert.Equal(spot.y, P.transform.position.y, 1);
        Host.Keys("Right", 3);
        Assert.Equal(5, PlayerMove.Instance.rB2D.velocity.x); // walks again

        // With 99 doriki only the first of two clicks buys, for 50, leaving 49; one purchase adds
        // 5 seconds to powerUp.
        P.doriki = 99;
        Host.Click("RyouRyouPtedodactilo.IncreaseGearDuration");
        Host.Click("RyouRyouPtedodactilo.IncreaseGearDuration");
        Assert.Equal(Scene.FormSeconds + 5, ptera.powerUp);
        Assert.Equal(49, P.doriki);

        // FruitTypes is indexed from 0, hence id - 1. Each of these fruits charges 50 doriki for
        // the same upgrade.
        foreach (int id in new[] { 2, 3, 13, 17, 35 })
        {
            MonoBehaviour zoan = Object.Instantiate(Scene.Fruit(Scene.FruitTypes[id - 1])).GetComponent<MonoBehaviour>();
            P.doriki = 50;
            Host.Click(zoan.GetType().Name + ".IncreaseGearDuration");
            Assert.Equal(0, P.doriki);
        }
    }
}
