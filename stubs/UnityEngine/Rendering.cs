// Plain stand-in for the Unity engine: renderers, sprites (blank placeholders), the animator's
// parameters, camera, gizmos, scenes and the application. They hold values only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Camera : Behaviour { }

    /// <summary>Holds its parameters; there are no clips, so the host calls animation events.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;

        internal override void CopiedTo(Component copy) => ((Animator)copy).parameters = new Dictionary<string, object>();
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Application
    {
        public static bool quitCalled;
        public static string lastURL;

        public static void Quit() => quitCalled = true;

        public static void OpenURL(string url) => lastURL = url;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for.</summary>
        public static string lastLoaded;

        public static void LoadScene(string sceneName) => lastLoaded = sceneName;
    }
}

namespace UnityEngine.Animations
{
    internal static class Empty { }
}
