// Stand-in for Unity's 2D physics, kept plain: colliders are boxes (their world-space bounds from
// the transform and the collider's size, offset, radius or points); each frame overlapping
// enabled colliders, one of them a trigger, get OnTriggerEnter2D / Stay2D / Exit2D; Raycast and
// OverlapPoint find the collider under a point, as taps do.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        /// <summary> The collider's shape corners in local space. </summary>
        internal virtual IEnumerable<Vector2> LocalCorners() { return Box(Vector2.one); }

        protected IEnumerable<Vector2> Box(Vector2 size)
        {
            var h = size * 0.5f;
            yield return offset + new Vector2(-h.x, -h.y);
            yield return offset + new Vector2(h.x, -h.y);
            yield return offset + new Vector2(h.x, h.y);
            yield return offset + new Vector2(-h.x, h.y);
        }

        internal void WorldBounds(out Vector2 min, out Vector2 max)
        {
            var points = LocalCorners().Select(p => (Vector2)transform.TransformPoint(p)).ToList();
            min = new Vector2(points.Min(p => p.x), points.Min(p => p.y));
            max = new Vector2(points.Max(p => p.x), points.Max(p => p.y));
        }

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 min, max;
            WorldBounds(out min, out max);
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        internal bool Simulated
        {
            get
            {
                var body = GetComponentInParent<Rigidbody2D>();
                return isActiveAndEnabled && (body == null || body.simulated);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override IEnumerable<Vector2> LocalCorners() { return Box(size); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// The bounds are the square around the circle, so a tap on a corner of that square outside
        /// the circle counts as a hit here, unlike in Unity.
        /// </summary>
        internal override IEnumerable<Vector2> LocalCorners() { return Box(Vector2.one * radius * 2f); }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);
        internal override IEnumerable<Vector2> LocalCorners() { return Box(size); }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = Box1();
        static Vector2[] Box1() { return new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) }; }
        internal override IEnumerable<Vector2> LocalCorners() { return points.Select(p => p + offset); }
    }

    public class Rigidbody2D : Component
    {
        public bool simulated { get; set; } = true;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        static HashSet<KeyValuePair<Collider2D, Collider2D>> s_Touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static List<Collider2D> Colliders()
        {
            return Engine.LiveObjects().SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.Simulated).ToList();
        }

        /// <summary> A ray with no direction (a tap) hits the first collider under the point. </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored: a ray that starts outside every collider misses here, even
            // where Unity's ray would hit a collider further along.
            return new RaycastHit2D { collider = OverlapPoint(origin), point = origin };
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Colliders().LastOrDefault(c => c.OverlapPoint(point));
        }

        internal static void Step()
        {
            var colliders = Colliders();
            var bounds = colliders.Select(c => { Vector2 min, max; c.WorldBounds(out min, out max); return new[] { min, max }; }).ToList();
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    // Unity sends trigger messages only when one of the two colliders has a
                    // Rigidbody2D; this stub needs none. Two non-trigger colliders get no
                    // OnCollisionEnter2D here.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) { continue; }
                    if (bounds[i][0].x > bounds[j][1].x || bounds[j][0].x > bounds[i][1].x
                        || bounds[i][0].y > bounds[j][1].y || bounds[j][0].y > bounds[i][1].y) { continue; }
                    now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            }
            foreach (var pair in now)
            {
                Tell(pair, s_Touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach (var pair in s_Touching.Where(p => !now.Contains(p)).ToList())
            {
                Tell(pair, "OnTriggerExit2D");
            }
            s_Touching = now;
        }

        static void Tell(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            if (pair.Key.gameObject != null && !pair.Key.gameObject.m_Destroyed) { Engine.Send(pair.Key.gameObject, message, pair.Value); }
            if (pair.Value.gameObject != null && !pair.Value.gameObject.m_Destroyed) { Engine.Send(pair.Value.gameObject, message, pair.Key); }
        }
    }
}
