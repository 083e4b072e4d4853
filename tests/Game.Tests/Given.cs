using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Scenes the tests start from, built by play/'s Scene as the game's start builds them.</summary>
static class Given
{
    /// <summary>The story scene with the player summoned (genero 0 male, 1 female) and one frame run.</summary>
    public static Story Player(int genero = 0)
    {
        Story s = Scene.Story();
        Host.Run(genero == 0 ? "click GenderCharacter.MaleSummon" : "click GenderCharacter.FemaleSummon");
        return s;
    }

    /// <summary>The male player, standing at (x, 0), eats fruit id through the story scene's offer: its controller, started.</summary>
    public static MonoBehaviour Eat(int id, float x = 0)
    {
        Story s = Player();
        PlayerStats.Instance.transform.position = new Vector3(x, 0, 0);
        s.offer.devilFruitID = id;
        Host.Run("click DevilFruit.getDevilFruit");
        return Host.Live(Scene.FruitTypes[id - 1].Name);
    }

    /// <summary>The player with a faction and a fighting style chosen through FaccionManager.</summary>
    public static Story Styled(string style, string faction = "Pirate")
    {
        Story s = Player();
        Host.Run("click FaccionManager." + faction);
        Host.Run("click FaccionManager." + style);
        return s;
    }
}
