// A plain stand-in for the Unity engine, written for this project: 2D colliders, a ray and a circle test.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Touches(Vector2 center, float radius) => false;
    }

    /// <summary>A box of its size around its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public bool OverlapPoint(Vector2 point) => Nearest(point) == point;

        Vector2 Nearest(Vector2 point)
        {
            Vector2 c = transform.position;
            return new Vector2(Math.Clamp(point.x, c.x - size.x / 2, c.x + size.x / 2), Math.Clamp(point.y, c.y - size.y / 2, c.y + size.y / 2));
        }

        internal override bool Touches(Vector2 center, float radius) => Vector2.Distance(center, Nearest(center)) <= radius;
    }

    /// <summary>Segments between its points, which are relative to its object's position.</summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal Vector2 World(int index) => (Vector2)transform.position + points[index];

        internal override bool Touches(Vector2 center, float radius) =>
            Enumerable.Range(0, Math.Max(0, points.Length - 1)).Any(i => Physics2D.SegmentDistance(center, World(i), World(i + 1)) <= radius);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        /// <summary>The nearest point where the ray crosses a segment of an active edge collider on a layer of the mask.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 d = direction.normalized;
            foreach (EdgeCollider2D edge in Object.FindObjectsOfType<EdgeCollider2D>())
            {
                if ((layerMask & 1 << edge.gameObject.layer) == 0)
                    continue;
                for (int i = 0; i + 1 < edge.points.Length; i++)
                {
                    Vector2 a = edge.World(i), s = edge.World(i + 1) - a, toA = a - origin;
                    float across = Cross(d, s);
                    if (across == 0)
                        continue;
                    float t = Cross(toA, s) / across, u = Cross(toA, d) / across;
                    if (t >= 0 && t <= distance && u >= 0 && u <= 1)
                    {
                        distance = t;
                        hit = new RaycastHit2D { collider = edge, point = origin + d * t };
                    }
                }
            }
            return hit;
        }

        /// <summary>Every active collider that the circle touches.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Object.FindObjectsOfType<Collider2D>().Where(c => c.Touches(point, radius)).ToArray();

        static float Cross(Vector2 a, Vector2 b) => a.x * b.y - a.y * b.x;

        internal static float SegmentDistance(Vector2 point, Vector2 a, Vector2 b)
        {
            Vector2 s = b - a;
            float lengthSquared = s.x * s.x + s.y * s.y;
            float u = lengthSquared == 0 ? 0 : Math.Clamp(((point.x - a.x) * s.x + (point.y - a.y) * s.y) / lengthSquared, 0, 1);
            return Vector2.Distance(point, a + s * u);
        }
    }
}
