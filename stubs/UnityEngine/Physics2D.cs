// Stand-in for the Unity engine's 2D physics: boxes on layers, ray and circle casts against them,
// and trigger messages (see Engine.cs). No forces, no blocking.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
        internal Vector2 Center { get { return transform.TransformPoint(offset); } }
        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = Center - other.Center, reach = HalfSize + other.HalfSize;
            return Mathf.Abs(d.x) <= reach.x && Mathf.Abs(d.y) <= reach.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2); }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return Cast(origin, 0, direction, distance, layerMask).FirstOrDefault();
        }
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            return Cast(origin, radius, direction, distance, layerMask).ToArray();
        }

        // The live boxes on the mask's layers that the swept circle meets, nearest first.
        static IEnumerable<RaycastHit2D> Cast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            Vector2 dir = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Engine.colliders.Where(c => c.live && (layerMask & (1 << c.gameObject.layer)) != 0).ToArray())
            {
                // The circle is swept as the box grown by the radius on every side, and the box
                // never turns with its transform, so near corners or on rotated objects this stub
                // reports hits that Unity's round cast against the rotated box would not.
                Vector2 min = c.Center - c.HalfSize - Vector2.one * radius, max = c.Center + c.HalfSize + Vector2.one * radius;
                float near = 0, far = distance;
                if (!Slab(origin.x, dir.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, dir.y, min.y, max.y, ref near, ref far)) continue;
                hits.Add(new RaycastHit2D { collider = c, distance = near, point = origin + dir * near });
            }
            return hits.OrderBy(h => h.distance);
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Mathf.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Mathf.Max(near, Mathf.Min(t1, t2));
            far = Mathf.Min(far, Mathf.Max(t1, t2));
            return near <= far;
        }
    }
}
