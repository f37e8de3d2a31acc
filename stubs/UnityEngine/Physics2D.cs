// Stand-in for Unity's 2D physics (not Unity): plain bodies and box and circle colliders, stepped after
// each FixedUpdate, with the trigger and collision messages that the scripts in src/ receive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public float gravityScale = 1, mass = 1;
        public Vector2 velocity;
        internal Vector2 force;

        public void AddForce(Vector2 force) { this.force = new Vector2(this.force.x + force.x, this.force.y + force.y); }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector2 half { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 half => new Vector2(radius, radius);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>Colliders this close count as touching, so a body at rest on a floor stays in contact.</summary>
        const float Touch = 0.01f;
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            List<Collider2D> colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            // Only Dynamic bodies move in this stub, while Unity also moves Kinematic bodies by
            // their velocity. The one collision response below is landing on a solid collider's
            // top, where Unity pushes solid colliders apart on every side.
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.bodyType == RigidbodyType2D.Dynamic))
            {
                // Gravity is fixed at 9.81 downward here; Unity takes it from Physics2D.gravity,
                // which has the same default.
                body.velocity = new Vector2(body.velocity.x + body.force.x / body.mass * dt, body.velocity.y + (body.force.y / body.mass - 9.81f * body.gravityScale) * dt);
                body.force = Vector2.zero;
                Collider2D own = body.GetComponent<Collider2D>();
                Vector3 position = body.transform.position + (Vector3)(body.velocity * dt);
                // Not down into a solid collider that the body stands on: one whose top is below the body's centre.
                bool solid = own != null && !own.isTrigger && body.velocity.y <= 0;
                foreach (Collider2D other in colliders.Where(c => solid && !c.isTrigger && c.gameObject != body.gameObject))
                {
                    Vector3 at = other.transform.position;
                    float top = at.y + other.half.y;
                    if (Math.Abs(position.x - at.x) < own.half.x + other.half.x && position.y > top && position.y - own.half.y < top)
                    {
                        position.y = top + own.half.y;
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
                body.transform.position = position;
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a, b)) now.Add((a, b));
                }
            }
            foreach (var pair in now) Report(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p))) Report(pair, "Exit");
            contacts = now;
        }

        static void Report((Collider2D a, Collider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Engine.Send(pair.a.gameObject, message, trigger ? pair.b : new Collision2D { gameObject = pair.b.gameObject });
            Engine.Send(pair.b.gameObject, message, trigger ? pair.a : new Collision2D { gameObject = pair.a.gameObject });
        }

        /// <summary>
        /// Only collider sizes and transform positions count here, unlike Unity, which also applies
        /// transform scale, rotation and collider offset.
        /// </summary>
        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 pa = a.transform.position, pb = b.transform.position;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb) return Vector2.Distance(pa, pb) < ca.radius + cb.radius + Touch;
            if (a is CircleCollider2D || b is CircleCollider2D)
            {
                CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
                Vector2 centre = circle.transform.position, box = circle == a ? pb : pa, half = (circle == a ? b : a).half;
                Vector2 closest = new Vector2(Math.Clamp(centre.x, box.x - half.x, box.x + half.x), Math.Clamp(centre.y, box.y - half.y, box.y + half.y));
                return Vector2.Distance(centre, closest) < circle.radius + Touch;
            }
            return Math.Abs(pa.x - pb.x) < a.half.x + b.half.x + Touch && Math.Abs(pa.y - pb.y) < a.half.y + b.half.y + Touch;
        }
    }
}
