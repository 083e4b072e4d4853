// The host's part: the shop and crew NPCs beside the player, and the crew prefabs (a HUD slot
// with its summon button, the member it summons and that member's fighters).
using UnityEngine;

public static partial class Scene
{
    /// <summary>An NPC: a trigger box holding the script, its panel a hidden child; a recruiter's member is a fighter's crew slot.</summary>
    public static T Npc<T>(float x) where T : MonoBehaviour, new()
    {
        GameObject npc = Obj(typeof(T).Name, x: x);
        npc.Box(2, 2, true);
        T script = npc.Add<T>();
        GameObject panel = Obj("Panel", parent: npc);
        panel.SetActive(false);
        foreach (string name in new[] { "panel", "news", "panelCrew" })
            typeof(T).GetField(name)?.SetValue(script, panel);
        typeof(T).GetField("itself")?.SetValue(script, npc);
        typeof(T).GetField("crewMember")?.SetValue(script, CrewSlot(2));
        Fill(npc);
        Engine.AwakeAll();
        return script;
    }

    /// <summary>
    /// A crew slot prefab: CrewMemberManager with its HUD button, summoning a member of that type
    /// (2 spawns a fighter that walks to each enemy, 3 heals) that patrols around the player.
    /// </summary>
    public static GameObject CrewSlot(int type)
    {
        GameObject fighter = Obj("CrewFighter");
        fighter.Add<CrewEnemyFollow>().itself = fighter.transform;

        GameObject member = Obj("CrewMember");
        member.Add<SpriteRenderer>();
        CrewMember crew = member.Add<CrewMember>();
        crew.typeOfCrewMember = type;
        crew.crewMemeber = Prefab(fighter);
        PlayerCrewPatroller patrol = member.Add<PlayerCrewPatroller>();
        patrol.itself = Obj("Body", parent: member).transform;
        patrol.leftToRight = new[] { Obj("Left", parent: member).transform, Obj("Right", parent: member).transform };

        GameObject slot = Obj("CrewSlot");
        CrewMemberManager manager = slot.Add<CrewMemberManager>();
        manager.crewMemeber = Prefab(member);
        manager.buttonCrew = Obj("CrewButton", parent: slot);
        return Prefab(slot);
    }
}
