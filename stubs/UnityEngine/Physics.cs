// Plain stand-in for the Unity engine: 2D bodies and boxes. Dynamic bodies fall by gravity and
// stand on solid boxes; bodies move by their velocity. Overlaps send the trigger and collision messages.
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1;
        public bool freezeRotation;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                // Rotation is not applied; Unity's bounds enclose the rotated shape.
                Transform t = transform;
                Vector3 scale = Vector3.one;
                for (Transform p = t; p != null; p = p.parent) scale = Vector3.Scale(scale, p.localScale);
                var abs = new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z));
                return new Bounds(t.position + Vector3.Scale(offset, scale), Vector3.Scale(new Vector3(size.x, size.y, 0), abs));
            }
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(Collider2D other) => collider = other;

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The box swept from origin along direction over distance; the nearest collider on a layer of the mask.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            // The angle argument is ignored, and the sweep is one axis-aligned box around start
            // and end, ranked by distance between centres; Unity sweeps the rotated box and
            // returns the first contact along the path.
            Vector2 end = origin + direction * distance;
            var from = new Vector3(System.Math.Min(origin.x, end.x), System.Math.Min(origin.y, end.y)) - (Vector3)size * 0.5f;
            var to = new Vector3(System.Math.Max(origin.x, end.x), System.Math.Max(origin.y, end.y)) + (Vector3)size * 0.5f;
            var swept = new Bounds((from + to) / 2, to - from);
            Collider2D hit = Engine.Live().SelectMany(g => g.GetComponents<Collider2D>())
                .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.Overlaps(swept))
                .OrderBy(c => Vector3.Distance(c.bounds.center, origin)).FirstOrDefault();
            return new RaycastHit2D { collider = hit };
        }
    }
}
