/*
 * Checks the town characters and the crew system: the clothes and weapons shops, the newspaper,
 * the wanted poster, recruiting, and the crew slot with the members it brings. Each character is
 * opened with the E key and used through host clicks on its button methods. The tests then check
 * the money taken, the sprites copied onto the player and the panels shown or hidden. The crew
 * tests follow a member from the slot that summons it for a limited time to the healer, the
 * patroller and the enemy follower it brings.
 */
using UnityEngine;
using Xunit;

public class CrewTests
{
    [Fact]
    public void ClothTraderSellsOutfitsForItsPrice()
    {
        Given.Player();
        ClothTrader trader = Scene.Npc<ClothTrader>(0);
        trader.requiredMoney = 100;
        PlayerStats p = PlayerStats.Instance;
        p.money = 150;
        Engine.Step();
        Host.Keys("E");
        Assert.True(trader.panel.activeSelf);
        // The panel shows the price as "$ " followed by requiredMoney.
        Assert.Equal("$ 100", trader.text.text);
        Assert.Same(trader.bodySprite, trader.imagen1.sprite);

        // Body option one costs 100, leaving 50. Head option two then changes nothing, because 50
        // is below the price.
        Host.Click("ClothTrader.BodyopcionOne");
        Host.Click("ClothTrader.HeeadopcionTwo");
        Assert.Equal(50, p.money);
        Assert.Same(trader.bodySprite, p.torsoSprite.sprite);
        Assert.Same(trader.bodySprite, p.torso);
        Assert.Same(trader.legSprite1, p.lLegSprite1.sprite);
        Assert.NotSame(trader.head2, p.headSprite.sprite);
        Host.Click("ClothTrader.Close");
        Assert.False(trader.panel.activeSelf);

        // Given.Player(1) builds a new player, and on it head option one sets both the head and
        // the suplement sprite.
        Given.Player(1);
        trader = Scene.Npc<ClothTrader>(0);
        PlayerStats.Instance.money = 100;
        Host.Click("ClothTrader.HeeadopcionOne");
        Assert.Same(trader.F1Head1, PlayerStats.Instance.headSprite.sprite);
        Assert.Same(trader.F2Head1, PlayerStats.Instance.suplement.sprite);
    }

    [Fact]
    public void WeaponsSellerShowsTheStylesWeaponsAndEquipsOne()
    {
        Given.Styled("SwordStyle");
        WeaponsSeller seller = Scene.Npc<WeaponsSeller>(0);
        seller.moneyRequired = 30;
        Engine.Step();
        // With the sword style the two shop images show sword1 and sword2.
        Assert.Same(seller.sword1, seller.img1.sprite);
        Assert.Same(seller.sword2, seller.img2.sprite);
        Host.Keys("E");
        Assert.True(seller.panel.activeSelf);

        Host.Click("WeaponsSeller.WapondSellerTwo");
        // Money stays 0 and the sprite unchanged, because the player cannot pay.
        Assert.Equal(0, PlayerStats.Instance.money); // refused below the price
        Assert.NotSame(seller.sword2, PlayerGunAndSword.instance.spr.sprite);
        PlayerStats.Instance.money = 70;
        Host.Click("WeaponsSeller.WapondSellerTwo");
        // At 70 the sword costs 30, leaving 40, and goes on the player's weapon sprite.
        Assert.Equal(40, PlayerStats.Instance.money);
        Assert.Same(seller.sword2, PlayerGunAndSword.instance.spr.sprite);
        GameObject arm = GameObject.FindGameObjectWithTag("GunArm");
        // The weapon is parented to the GunArm object, so moving the player carries it to the
        // arm's position.
        Assert.Same(arm.transform, PlayerGunAndSword.instance.transform.parent);
        PlayerStats.Instance.transform.position = new Vector3(4, 0, 0);
        Assert.Equal(arm.transform.position, PlayerGunAndSword.instance.transform.position);

        PlayerStats.Instance.estiloDePelea = 4;
        Engine.Step();
        Assert.Same(seller.noWeapond, seller.img1.sprite);
        Host.Click("WeaponsSeller.WapondSellerOne");
        Assert.Equal(40, PlayerStats.Instance.money); // no weapon for this style: no charge
    }

    [Fact]
    public void NewsChargesAndPosterShowsABounty()
    {
        Given.Player();
        News news = Scene.Npc<News>(0);
        PlayerStats.Instance.money = 12;
        Engine.Step();
        Host.Keys("E");
        // The first E costs 5, taking 12 to 7; the next three presses are free.
        Assert.Equal(7, PlayerStats.Instance.money);
        Assert.True(news.news.activeSelf);
        Host.Keys("E", 3);
        Assert.Equal(7, PlayerStats.Instance.money);
        Host.Click("News.CloseNews");
        Assert.False(news.news.activeSelf);

        WantedPoster poster = Scene.Npc<WantedPoster>(0);
        poster.number1 = 1000;
        poster.number2 = 2000;
        poster.number3 = 3000;
        PlayerStats.Instance.bounty = 77;
        Engine.Step();
        bool own = false;
        // The poster shows at random one of its three numbers or the player's own bounty; it is
        // pressed up to 40 times until the player's own appears.
        for (int i = 0; i < 40 && !own; i++)
        {
            Host.Keys("E");
            Assert.Contains(poster.text.text, new[] { "$ 1000", "$ 2000", "$ 3000", "$ 77" });
            own = poster.text.text == "$ 77";
        }
        Assert.True(own);
        // Showing the player's own bounty also shows the player's head.
        Assert.Same(PlayerStats.Instance.head, poster.img.sprite);
        Assert.True(poster.panel.activeSelf);
    }

    [Fact]
    public void CrewRecruitChecksItsRequirements()
    {
        Story s = Given.Player();
        CrewRecruit npc = Scene.Npc<CrewRecruit>(0);
        // The money requirement is 100 and the player has 50, so the recruit refuses and no
        // CrewSlot appears.
        npc.dinero = true;
        npc.money = 100;
        npc.rechazoDialogo = "no";
        npc.aceptacionDialogo = "yes";
        PlayerStats.Instance.money = 50;
        Engine.Step();
        Host.Keys("E");
        Assert.True(npc.panelCrew.activeSelf);
        Host.Click("CrewRecruit.Reclutar");
        Assert.Equal("no", npc.text.text);
        Assert.Null(GameObject.Find("CrewSlot(Clone)"));

        npc.dinero = false;
        npc.marine = true;
        Host.Click("CrewRecruit.Reclutar");
        Assert.Equal("no", npc.text.text);
        // As a marine, faccion 1, the recruit accepts, spawns a CrewSlot and is destroyed.
        PlayerStats.Instance.faccion = 1;
        Host.Run("click CrewRecruit.Reclutar");
        Assert.Equal("yes", npc.text.text);
        Assert.NotNull(GameObject.Find("CrewSlot(Clone)"));
        Assert.True(npc == null);

        npc = Scene.Npc<CrewRecruit>(0);
        // Rechazar only hides the panel.
        Host.Click("CrewRecruit.Rechazar");
        Assert.False(npc.panelCrew.activeSelf);
        s.mapManager.maps = new[] { s.mapManager.maps[0], Scene.Prefab(Scene.Obj("Map1")) };
        // changeMap 1 loads the second map; changeFaction 0 sets the faction and destroys the
        // recruit.
        Host.Click("CrewRecruit.changeMap", "1");
        Assert.Equal(1, s.mapManager.mapID);
        Assert.NotNull(GameObject.Find("Map1(Clone)"));
        Host.Run("click CrewRecruit.changeFaction 0");
        Assert.Equal(0, PlayerStats.Instance.faccion);
        Assert.True(npc == null);

        npc = Scene.Npc<CrewRecruit>(0);
        // The recruit accepts only a player with the same fighting style, 4.
        npc.mismoEstiloDeCombate = true;
        npc.estiloDePelea = 4;
        npc.rechazoDialogo = "no";
        Host.Click("CrewRecruit.Reclutar");
        Assert.Equal("no", npc.text.text);
        PlayerStats.Instance.estiloDePelea = 4;
        Host.Run("click CrewRecruit.Reclutar");
        Assert.True(npc == null);
    }

    [Fact]
    public void CrewSlotSummonsItsMemberForPowerUpSeconds()
    {
        Given.Player();
        // With tripulationNumber 1, the slot for member 2 places its button at (200,-470) and
        // makes itself a child of PlayerMain.
        PlayerStats.Instance.tripulationNumber = 1;
        Object.Instantiate(Scene.CrewSlot(2));
        Engine.Step();
        CrewMemberManager slot = CrewMemberManager.instance;
        Assert.Equal(2, slot.crewMemberInt);
        Assert.Equal(new Vector3(200, -470, 0), slot.buttonCrew.transform.localPosition);
        Assert.Same(GameObject.FindGameObjectWithTag("PlayerMain").transform, slot.transform.parent);

        Host.Run("click CrewMemberManager.summonCrew");
        // Summoning hides the button and spawns both the member and its fighter.
        Assert.False(slot.buttonCrew.activeSelf);
        Assert.NotNull(GameObject.Find("CrewMember(Clone)"));
        Assert.NotNull(GameObject.Find("CrewFighter(Clone)"));
        // 25 s of frames plus 5 more bring the button back and clear active.
        Engine.Step(25 * 60 + 5);
        Assert.True(slot.buttonCrew.activeSelf);
        Assert.False(slot.active);

        Host.Run("click CrewMemberManager.DestroyCrewMember");
        // DestroyCrewMember keeps the slot while tripulationNumber is 1 and removes it at 3.
        Assert.False(slot == null);
        PlayerStats.Instance.tripulationNumber = 3;
        Host.Run("click CrewMemberManager.DestroyCrewMember");
        Assert.True(slot == null);
    }

    [Fact]
    public void CrewMembersHealFollowEnemiesAndPatrol()
    {
        Given.Player();
        GameObject slot = Scene.CrewSlot(3);
        CrewMember healer = slot.GetComponent<CrewMemberManager>().crewMemeber.GetComponent<CrewMember>();
        PlayerStats.Instance.LP = 50;
        PlayerMove.Instance.directions = 1;
        GameObject member = Object.Instantiate(healer.gameObject);
        Engine.Step();
        // On its first frame the healer raises the player's LP from 50 to 60, and it is flipped
        // while the player faces direction 1.
        Assert.Equal(60, PlayerStats.Instance.LP);
        Assert.True(member.GetComponent<SpriteRenderer>().flipX);

        PlayerCrewPatroller patrol = member.GetComponent<PlayerCrewPatroller>();
        Engine.Step(30);
        // After 30 frames the patroller is between x -3 and -2 facing left; after 30 more it has
        // reached point 1 and faces right.
        Assert.InRange(patrol.itself.position.x, -3, -2);
        Assert.Equal(-1, patrol.itself.localScale.x);
        Engine.Step(30);
        Assert.Equal(1, patrol.currentPoint);
        Assert.Equal(1, patrol.itself.localScale.x);

        Scene.Obj("Enemy1", "Enemy", x: 2);
        Scene.Obj("Enemy2", "Enemy", x: -3);
        GameObject fighter = Object.Instantiate(healer.crewMemeber, Vector3.zero, Quaternion.identity);
        // With enemies at x 2 and x -3, the fighter is at point 1 after 30 frames; 45 frames later
        // it is back at point 0, past x -1.5 toward the enemy on the left.
        Engine.Step(30);
        Assert.Equal(1, fighter.GetComponent<CrewEnemyFollow>().currentPoint);
        Engine.Step(45);
        Assert.Equal(0, fighter.GetComponent<CrewEnemyFollow>().currentPoint);
        Assert.True(fighter.transform.position.x < -1.5f);
    }
}
