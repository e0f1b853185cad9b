// Stand-in for the Unity engine (not Unity's code): box colliders, raycasts and trigger/collision callbacks, checked each fixed step.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    interface IShape
    {
        bool Trigger { get; }
        bool Is3D { get; }
        Vector3 Min { get; }
        Vector3 Max { get; }
    }

    public class Collider2D : Behaviour, IShape
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual Vector2 Extent => Vector2.zero;
        Vector3 Center => transform.position + Vector3.Scale(offset, transform.lossyScale);
        Vector3 Half => new Vector3(Mathf.Abs(Extent.x * transform.lossyScale.x), Mathf.Abs(Extent.y * transform.lossyScale.y)) / 2;
        bool IShape.Trigger => isTrigger;
        bool IShape.Is3D => false;
        /// <summary>
        /// Boxes here, 2D and 3D alike, are axis-aligned and ignore the transform's rotation,
        /// whereas Unity's box colliders turn with their object.
        /// </summary>
        Vector3 IShape.Min => Center - Half;
        Vector3 IShape.Max => Center + Half;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Extent => size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Collider : Behaviour, IShape
    {
        public bool isTrigger { get; set; }
        internal virtual Vector3 Extent => Vector3.zero;
        public Vector3 center { get; set; }
        Vector3 Middle => transform.position + Vector3.Scale(center, transform.lossyScale);
        Vector3 Half { get { Vector3 s = Vector3.Scale(Extent, transform.lossyScale); return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2; } }
        bool IShape.Trigger => isTrigger;
        bool IShape.Is3D => true;
        Vector3 IShape.Min => Middle - Half;
        Vector3 IShape.Max => Middle + Half;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Extent => size;
    }

    public static class Physics2D
    {
        class Pair : IEqualityComparer<(Component, Component)>
        {
            public bool Equals((Component, Component) x, (Component, Component) y) => ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);
            public int GetHashCode((Component, Component) p) => System.HashCode.Combine(p.Item1.GetInstanceID(), p.Item2.GetInstanceID());
        }

        // Overlapping pairs from the last step, and whether they met as a trigger.
        internal static readonly Dictionary<(Component, Component), bool> contacts = new Dictionary<(Component, Component), bool>(new Pair());

        static IEnumerable<Behaviour> Colliders() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>()
                .Where(c => c is IShape && c.enabled && !c.destroyed);

        struct Box
        {
            public Behaviour c;
            public IShape s;
            public Vector3 min, max;
        }

        static bool Overlap(Box a, Box b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y
            && (!a.s.Is3D || a.min.z < b.max.z && b.min.z < a.max.z);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D { distance = float.PositiveInfinity };
            Vector2 d = direction.normalized;
            foreach (Collider2D c in Colliders().OfType<Collider2D>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min = ((IShape)c).Min, max = ((IShape)c).Max;
                float near = 0, far = distance;
                if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)) continue;
                if (near < best.distance) best = new RaycastHit2D { collider = c, distance = near, point = origin + d * near };
            }
            return best.collider == null ? new RaycastHit2D() : best;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Mathf.Max(near, Mathf.Min(t1, t2));
            far = Mathf.Min(far, Mathf.Max(t1, t2));
            return near <= far;
        }

        // One fixed step: enter callbacks for new overlaps, trigger exits for pairs that parted.
        internal static void Step()
        {
            // Sorted by left edge, so each box only meets those that start before its right edge.
            var boxes = Colliders().Select(c => new Box { c = c, s = (IShape)c, min = ((IShape)c).Min, max = ((IShape)c).Max }).OrderBy(b => b.min.x).ToArray();
            var now = new HashSet<(Component, Component)>(new Pair());
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length && boxes[j].min.x < boxes[i].max.x; j++)
                {
                    Box p = boxes[i], q = boxes[j];
                    // No Rigidbody is needed for a pair to meet here; Unity reports trigger and
                    // collision contacts only when at least one of the two has a rigidbody.
                    if (p.s.Is3D != q.s.Is3D || !Overlap(p, q) || p.c.gameObject == q.c.gameObject) continue;
                    Behaviour a = p.c, b = q.c;
                    if (contacts.ContainsKey((b, a))) (a, b) = (b, a);
                    now.Add((a, b));
                    if (contacts.ContainsKey((a, b))) continue;
                    // Only enter callbacks and trigger exits are sent: no Stay messages, no
                    // OnCollisionExit2D, and no OnCollisionEnter for 3D pairs that are not
                    // triggers, all of which Unity sends.
                    bool trigger = p.s.Trigger || q.s.Trigger;
                    contacts[(a, b)] = trigger;
                    if (trigger) Send(a, b, p.s.Is3D ? "OnTriggerEnter" : "OnTriggerEnter2D");
                    else if (!p.s.Is3D)
                    {
                        Engine.SendPhysics(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = (Collider2D)b, otherCollider = (Collider2D)a });
                        Engine.SendPhysics(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = (Collider2D)a, otherCollider = (Collider2D)b });
                    }
                }
            foreach (var pair in contacts.ToArray())
            {
                if (now.Contains(pair.Key)) continue;
                contacts.Remove(pair.Key);
                if (pair.Value && pair.Key.Item1 && pair.Key.Item2)
                    Send(pair.Key.Item1, pair.Key.Item2, ((IShape)pair.Key.Item1).Is3D ? "OnTriggerExit" : "OnTriggerExit2D");
            }
        }

        static void Send(Component a, Component b, string message)
        {
            Engine.SendPhysics(a.gameObject, message, b);
            Engine.SendPhysics(b.gameObject, message, a);
        }
    }
}
