// Stand-in for Unity's 2D physics: axis-aligned box colliders, Physics2D.Raycast (the nearest hit on the
// mask's layers; a ray starting inside a box hits it) and OnTriggerEnter2D/OnTriggerExit2D for an object
// with a Rigidbody2D that starts or stops overlapping a trigger. Nothing is pushed: the scripts move the roles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        [NonSerialized] private readonly List<Transform> chain = new List<Transform>();
        [NonSerialized] private readonly List<int> stamps = new List<int>();
        [NonSerialized] private Vector2 center;
        [NonSerialized] private Vector2 half;

        // The box in world space, worked out again only when a transform on the way to the root has moved.
        internal void Bounds(out Vector2 boxCenter, out Vector2 boxHalf)
        {
            int i = 0;
            bool same = true;
            for (Transform t = transform; t != null; t = t.parent, i++)
            {
                same = same && i < chain.Count && chain[i] == t && stamps[i] == t.stamp;
            }
            if (!same || i != chain.Count)
            {
                chain.Clear();
                stamps.Clear();
                for (Transform t = transform; t != null; t = t.parent)
                {
                    chain.Add(t);
                    stamps.Add(t.stamp);
                }
                // Rotation is not applied, so the box stays aligned to the world axes however the
                // transform is turned. Unity's BoxCollider2D turns with its transform.
                Vector3 p = transform.position;
                Vector3 s = transform.lossyScale;
                Vector2 size = Size();
                center = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
                half = new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2);
            }
            boxCenter = center;
            boxHalf = half;
        }

        internal virtual Vector2 Size() { return Vector2.zero; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Size() { return size; }
    }

    public class Rigidbody2D : Component { }

    /// <summary>
    /// Holds only the collider and the distance. Unity's RaycastHit2D also gives point, normal and
    /// fraction, and converts to bool.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D
    {
        private static List<Collider2D> colliders = new List<Collider2D>();
        private static int collidersVersion = -1;
        private static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        private static List<Collider2D> Active()
        {
            if (collidersVersion != Engine.version)
            {
                colliders = new List<Collider2D>();
                foreach (Behaviour b in Engine.Live())
                {
                    if (b is Collider2D)
                    {
                        colliders.Add((Collider2D)b);
                    }
                }
                collidersVersion = Engine.version;
            }
            return colliders;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 d = direction.normalized;
            float nearest = distance;
            foreach (Collider2D c in Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector2 center, half;
                c.Bounds(out center, out half);
                float enter = 0, exit = nearest;
                if (Slab(origin.x, d.x, center.x - half.x, center.x + half.x, ref enter, ref exit)
                    && Slab(origin.y, d.y, center.y - half.y, center.y + half.y, ref enter, ref exit)
                    && enter < exit && (hit.collider == null || enter < hit.distance))
                {
                    hit.collider = c;
                    hit.distance = enter;
                }
            }
            return hit;
        }

        private static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (Mathf.Abs(direction) < 1e-6f)
            {
                return origin > min && origin < max;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return true;
        }

        // After each fixed step: trigger messages for the pairs that began or stopped overlapping.
        internal static void Step()
        {
            // Only enter and exit messages are sent. This stub never sends OnTriggerStay2D, which
            // Unity sends on every physics step while a pair keeps overlapping.
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            List<Collider2D> all = Active();
            foreach (Collider2D body in all)
            {
                if (body.GetComponent<Rigidbody2D>() == null)
                {
                    continue;
                }
                foreach (Collider2D other in all)
                {
                    if (other.gameObject != body.gameObject && (body.isTrigger || other.isTrigger) && Overlap(body, other))
                    {
                        now.Add(body.id < other.id || other.GetComponent<Rigidbody2D>() == null
                            ? new KeyValuePair<Collider2D, Collider2D>(body, other) : new KeyValuePair<Collider2D, Collider2D>(other, body));
                    }
                }
            }
            HashSet<KeyValuePair<Collider2D, Collider2D>> before = touching;
            touching = now;
            foreach (KeyValuePair<Collider2D, Collider2D> pair in now)
            {
                if (!before.Contains(pair))
                {
                    Send(pair, "OnTriggerEnter2D");
                }
            }
            foreach (KeyValuePair<Collider2D, Collider2D> pair in before)
            {
                // A pair in which either collider has been destroyed gets no exit message here. By
                // default, Unity still calls OnTriggerExit2D when a collider is destroyed or
                // disabled.
                if (!now.Contains(pair) && pair.Key && pair.Value)
                {
                    Send(pair, "OnTriggerExit2D");
                }
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 ca, ha, cb, hb;
            a.Bounds(out ca, out ha);
            b.Bounds(out cb, out hb);
            return Mathf.Abs(ca.x - cb.x) < ha.x + hb.x && Mathf.Abs(ca.y - cb.y) < ha.y + hb.y;
        }

        private static void Send(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            pair.Key.gameObject.SendMessage(message, pair.Value);
            if (pair.Value)
            {
                pair.Value.gameObject.SendMessage(message, pair.Key);
            }
        }
    }
}
