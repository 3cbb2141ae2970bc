// Stand-in for Unity's physics, plain and not rebuilt: a Rigidbody moves its object by its velocity
// every fixed step; box and sphere colliders (scaled by their object's localScale, no rotation)
// that begin to overlap, where one of the two objects has a Rigidbody, send OnTriggerEnter (if
// either is a trigger) or OnCollisionEnter to both objects. No gravity and no forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual (Vector3 min, Vector3 max) Bounds() { return (transform.position, transform.position); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var s = transform.localScale;
            var c = transform.position + Vector3.Scale(center, s);
            var half = Vector3.Scale(size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) / 2;
            return (c - half, c + half);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 Center { get { return transform.position + Vector3.Scale(center, transform.localScale); } }

        internal float Radius
        {
            get
            {
                var s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var r = new Vector3(Radius, Radius, Radius);
            return (Center - r, Center + r);
        }
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.Center, sb.Center) < sa.Radius + sb.Radius;
            if (b is SphereCollider) return Overlap(b, a);
            var (bmin, bmax) = b.Bounds();
            if (a is SphereCollider s)
            {
                var c = s.Center;
                var nearest = new Vector3(Mathf.Clamp(c.x, bmin.x, bmax.x), Mathf.Clamp(c.y, bmin.y, bmax.y), Mathf.Clamp(c.z, bmin.z, bmax.z));
                return Vector3.Distance(nearest, c) < s.Radius;
            }
            var (amin, amax) = a.Bounds();
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        internal static void Step(float dt)
        {
            var live = Engine.Live().Where(g => g.activeInHierarchy).ToArray();
            foreach (var body in live.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                // Bodies move straight through whatever they meet. Unlike Unity, nothing pushes
                // overlapping colliders apart or changes a velocity on contact.
                body.transform.position += body.velocity * dt;
            }
            var colliders = live.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
            var bodies = colliders.Select(c => c.GetComponent<Rigidbody>() != null).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            var begun = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (!bodies[i] && !bodies[j]) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) begun.Add((a, b));
                }
            }
            // Only the start of an overlap is reported. The OnTriggerStay, OnTriggerExit,
            // OnCollisionStay and OnCollisionExit messages that Unity sends never come from this
            // stub.
            touching = now;
            foreach (var (a, b) in begun)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision(b));
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision(a));
                }
            }
        }
    }
}
