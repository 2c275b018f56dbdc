// Stand-in for the Unity engine: colliders, rigid bodies and Physics. Bodies hold their values and nothing moves them;
// a ray or line cast hits the enabled colliders of active objects in the layer mask, each taken as the box that bounds
// it in the world (no exact shapes; a mesh collider, having no mesh here, is hit by nothing).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public PhysicMaterial material { get; set; }

        // the collider's box in its own object's space (none: hit by nothing)
        internal virtual Bounds? LocalBox() { return null; }

        public Bounds bounds
        {
            get
            {
                Bounds? local = LocalBox();
                if (local == null) return new Bounds(transform.position, Vector3.zero);
                Matrix4x4 m = transform.localToWorldMatrix;
                Vector3 c = local.Value.center, e = local.Value.extents;
                Bounds world = new Bounds(m.MultiplyPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(m.MultiplyPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds? LocalBox() { return new Bounds(center, size); }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Bounds? LocalBox() { return new Bounds(center, Vector3.one * (2f * radius)); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Bounds? LocalBox()
        {
            Vector3 size = Vector3.one * (2f * radius);
            size[direction] = Mathf.Max(height, 2f * radius);
            return new Bounds(center, size);
        }
    }

    public class MeshCollider : Collider
    {
        public bool convex { get; set; }
    }

    public sealed class PhysicMaterial : Object
    {
        public PhysicMaterial() { }

        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public float bounciness { get; set; }
        public PhysicMaterialCombine frictionCombine { get; set; }
        public PhysicMaterialCombine bounceCombine { get; set; }
    }

    public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }

    public sealed class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
    }

    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }

    public class Physics
    {
        public static float minPenetrationForPenalty { get; set; } = 0.01f;
        /// <summary>
        /// Every argument is required here, while Unity has overloads that default maxDistance to
        /// infinity and layerMask to the default raycast layers.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        // every hit within maxDistance, nearest first
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject go in StandInLoop.AllObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    float d;
                    // A hit here fills only collider, distance and point, so normal stays zero
                    // where Unity gives the surface normal. A ray that starts inside a box hits it
                    // at distance 0, while Unity does not detect a collider that contains the
                    // ray's origin.
                    if (c.enabled && c.LocalBox() != null && Enter(ray, c.bounds, out d) && d <= maxDistance)
                        hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask);
        }

        // where the ray enters the box (0 when it starts inside): the slab test
        static bool Enter(Ray ray, Bounds b, out float distance)
        {
            float near = 0f, far = float.MaxValue;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                near = Mathf.Max(near, t1);
                far = Mathf.Min(far, t2);
                if (near > far) return false;
            }
            distance = near;
            return true;
        }
    }
}
