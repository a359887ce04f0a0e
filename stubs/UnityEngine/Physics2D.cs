// Stand-in for Unity's 2D physics, plain: axis-aligned boxes that touch and take rays; nothing is integrated.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1), offset;

        Vector2 Min => (Vector2)transform.position + offset - size / 2;
        Vector2 Max => (Vector2)transform.position + offset + size / 2;

        internal bool Overlaps(BoxCollider2D other) =>
            Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y;

        /// <summary>Where along the ray the box is first met, or -1 when it is missed within distance.</summary>
        internal float Cast(Vector2 origin, Vector2 direction, float distance)
        {
            float near = 0, far = distance;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { Min.x, Min.y }, hi = { Max.x, Max.y };
            for (int i = 0; i < 2; i++)
            {
                if (System.Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct Ray2D { }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box on a layer in the mask that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            foreach (var box in Engine.Live<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0) continue;
                float at = box.Cast(origin, direction.normalized, distance);
                if (at >= 0 && (hit.collider == null || at < hit.distance)) hit = new RaycastHit2D { collider = box, distance = at };
            }
            return hit;
        }
    }
}
