// Stand-in for the Unity engine: 2D physics (box colliders, bodies, line casts and layer masks).
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        Vector2 Low => (Vector2)transform.position + offset - size * 0.5f;
        Vector2 High => (Vector2)transform.position + offset + size * 0.5f;

        internal bool Overlaps(BoxCollider2D other) =>
            Low.x < other.High.x && other.Low.x < High.x && Low.y < other.High.y && other.Low.y < High.y;

        /// <summary>Where the segment from a to b first meets the box, as a fraction of its length.</summary>
        internal float? Meets(Vector2 a, Vector2 b)
        {
            float enter = 0f, leave = 1f;
            float[] from = { a.x, a.y }, along = { b.x - a.x, b.y - a.y }, low = { Low.x, Low.y }, high = { High.x, High.y };
            for (int i = 0; i < 2; i++)
            {
                if (along[i] == 0f)
                {
                    if (from[i] < low[i] || from[i] > high[i]) return null;
                    continue;
                }
                float t1 = (low[i] - from[i]) / along[i], t2 = (high[i] - from[i]) / along[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : null;
        }
    }

    public class Rigidbody2D : Component
    {
        Vector2? next;

        public Vector2 position => transform.position;

        /// <summary>Applied at the next physics step.</summary>
        public void MovePosition(Vector2 position) => next = position;

        internal void Step()
        {
            if (next is Vector2 p) transform.position = new Vector3(p.x, p.y, transform.position.z);
            next = null;
        }
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        /// <summary>The first enabled collider on a layer of the mask that the segment meets, nearest the start.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D collider in Host.Live<BoxCollider2D>())
                if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0
                    && collider.Meets(start, end) is float at && at < nearest)
                {
                    nearest = at;
                    hit.transform = collider.transform;
                }
            return hit;
        }
    }
}
