// Stand-in for the Unity engine: a small fixed-step 2D physics. Bodies fall under gravity, stop
// on a collider that has no body of its own (the ground), send OnCollisionEnter2D once per contact
// and OnTriggerStay2D while they overlap a trigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;

        // Unity's default force mode: the force acts for one fixed step.
        public void AddForce(Vector2 force) { velocity = velocity + force * (EngineLoop.FixedStep / mass); }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Boxes here ignore rotation, scale and offset and count a 0.001 gap as touching, unlike
        /// Unity's BoxCollider2D, which follows the transform.
        /// </summary>
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 + 0.001f
                && Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2 + 0.001f;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        public const float Gravity = -9.81f;
        private static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        private static bool Live(Collider2D c)
        {
            return c != null && c.enabled && c.gameObject.activeInHierarchy;
        }

        internal static void Simulate(float dt)
        {
            List<GameObject> live = EngineLoop.objects.Where(o => o.activeInHierarchy && !o.destroyed).ToList();
            List<Collider2D> colliders = live.Select(o => o.GetComponent<Collider2D>()).Where(Live).ToList();
            List<Collider2D> ground = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            contacts.RemoveWhere(p => p.Item1 == null || p.Item2 == null);

            foreach (Rigidbody2D body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
            {
                body.velocity.y += Gravity * body.gravityScale * dt;
                body.transform.position = body.transform.position + new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
                Collider2D own = body.GetComponent<Collider2D>();
                if (!Live(own) || own.isTrigger) continue;
                foreach (Collider2D g in ground)
                {
                    if (!own.Overlaps(g))
                    {
                        contacts.Remove((own, g));
                        continue;
                    }
                    Vector3 p = body.transform.position;
                    // A body touching ground is always put on top of it and stopped, unlike
                    // Unity's contact solver.
                    body.transform.position = new Vector3(p.x, g.transform.position.y + (g.size.y + own.size.y) / 2, p.z);
                    body.velocity = new Vector2(0, 0);
                    if (contacts.Add((own, g)))
                    {
                        // Only OnCollisionEnter2D is sent here; Unity also sends OnCollisionStay2D
                        // and OnCollisionExit2D.
                        MonoBehaviour.SendToAll(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = g.gameObject });
                        MonoBehaviour.SendToAll(g.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject });
                    }
                }
            }

            foreach (Collider2D trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider2D other in colliders)
                {
                    if (other == trigger || other.gameObject == trigger.gameObject || !Live(trigger) || !Live(other)) continue;
                    if (trigger.GetComponent<Rigidbody2D>() == null && other.GetComponent<Rigidbody2D>() == null) continue;
                    if (!trigger.Overlaps(other)) continue;
                    // This stub never sends OnTriggerEnter2D or OnTriggerExit2D, which Unity does.
                    MonoBehaviour.SendToAll(trigger.gameObject, "OnTriggerStay2D", other);
                    MonoBehaviour.SendToAll(other.gameObject, "OnTriggerStay2D", trigger);
                }
            }
        }
    }
}
