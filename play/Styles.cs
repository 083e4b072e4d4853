// The host's part: haki, placed as the editor would, as a scene object under the summoned player.
// The fighting styles need nothing more than Scene.Style: their prefabs spawn through FaccionManager.
using UnityEngine;

public static partial class Scene
{
    /// <summary>Haki under PlayerMain, with its upgrade panel, three buttons and the king's haki effect prefab; awoken and started at the next frame.</summary>
    public static Haki PlaceHaki()
    {
        GameObject g = Obj("Haki", parent: GameObject.FindGameObjectWithTag("PlayerMain"));
        Haki haki = g.Add<Haki>();
        haki.haoshokuHaki = Prefab(Obj("HaoshokuHaki"));
        Fill(g);
        return haki;
    }
}
