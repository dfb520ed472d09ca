// Plain stand-in for the game engine's physics: bodies that fall and move on each fixed step, a 2D
// body that lands on top of a solid collider, circle overlap tests, and rays against 3D boxes.
// Trigger contacts are not computed: the host reports them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool simulated = true;
        public RigidbodyConstraints2D constraints;
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

        /// <summary>
        /// Mass is not used here, so the result matches Unity only for a mass of 1, since Unity
        /// divides the force or impulse by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Solid => enabled && !destroyed && gameObject.activeInHierarchy;
        internal Vector2 Center => transform.position;
        internal Vector2 Half => new Vector2(size.x * Math.Abs(transform.lossyScale.x), size.y * Math.Abs(transform.lossyScale.y)) / 2f;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; set; }
        public Collider2D collider { get; set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        static IEnumerable<Collider2D> Colliders() => Object.FindObjectsOfType<Collider2D>().Where(c => c.Solid);

        /// <summary>
        /// The point is tested against the box grown by radius on each axis, so a point diagonally
        /// off a corner can count as overlapping here, while Unity tests the true circle.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Math.Abs(point.x - c.Center.x) <= c.Half.x + radius && Math.Abs(point.y - c.Center.y) <= c.Half.y + radius);

        internal static void Simulate(float dt)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.simulated))
            {
                body.velocity += gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                var own = body.GetComponent<Collider2D>();
                if (own == null || !own.Solid || own.isTrigger) continue;
                foreach (var ground in Colliders().Where(c => !c.isTrigger && c.gameObject != body.gameObject && c.GetComponent<Rigidbody2D>() == null))
                {
                    float top = ground.Center.y + ground.Half.y, bottom = own.Center.y - own.Half.y;
                    bool across = Math.Abs(own.Center.x - ground.Center.x) < own.Half.x + ground.Half.x;
                    // A falling body that sinks into the top of a solid collider is stopped on it.
                    if (across && body.velocity.y <= 0 && bottom < top && bottom > top - ground.Half.y)
                    {
                        body.transform.position += new Vector3(0f, top - bottom, 0f);
                        body.velocity = new Vector2(body.velocity.x, 0f);
                        if (body.touching.Add(ground))
                        {
                            body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ground.gameObject, collider = ground });
                            ground.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject, collider = own });
                        }
                    }
                    else if (!across || bottom > top + 0.05f) body.touching.Remove(ground);
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        /// <summary>
        /// As in the 2D body, mass is taken as 1 here, while Unity divides by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        /// <summary>
        /// The direction is kept as given, while Unity normalizes it, so hit distances here are in
        /// multiples of the direction's length.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        internal static void Simulate(float dt)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
        }

        // Rays meet the collider's box, lined up with the axes, around the object's position.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                Vector3 half = Vector3.Scale(c.size, c.transform.lossyScale) / 2f, center = c.transform.position;
                float near = 0f, far = best;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { center.x - Math.Abs(half.x), center.y - Math.Abs(half.y), center.z - Math.Abs(half.z) };
                float[] hi = { center.x + Math.Abs(half.x), center.y + Math.Abs(half.y), center.z + Math.Abs(half.z) };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A box that holds the origin is hit at distance 0 here, while Unity does not
                // detect a collider that the ray starts inside.
                if (near > far) continue;
                best = near;
                hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c, distance = near };
            }
            return hit.collider != null;
        }
    }
}
