// The Unity engine's stand-in: axis-aligned 2D physics. Colliders are boxes, rotation is ignored;
// bodies fall and land on solid ground; contacts send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal abstract Vector2 Extent { get; }

        // Size times the absolute lossy scale, centred at position + offset times the lossy scale.
        internal Box Bounds()
        {
            Vector3 scale = transform.lossyScale, position = transform.position;
            float x = position.x + offset.x * scale.x, y = position.y + offset.y * scale.y;
            float halfWidth = Extent.x * Math.Abs(scale.x) / 2, halfHeight = Extent.y * Math.Abs(scale.y) / 2;
            return new Box { minX = x - halfWidth, maxX = x + halfWidth, minY = y - halfHeight, maxY = y + halfHeight };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extent => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        internal override Vector2 Extent => size;
    }

    internal struct Box
    {
        internal float minX, maxX, minY, maxY;

        internal bool Contains(Vector2 p) => p.x >= minX && p.x <= maxX && p.y >= minY && p.y <= maxY;
        internal bool Touches(Box o) => minX <= o.maxX + 0.0001f && o.minX <= maxX + 0.0001f && minY <= o.maxY + 0.0001f && o.minY <= maxY + 0.0001f;
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1 / mass : Time.fixedDeltaTime / mass);
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    /// <summary>
    /// Has no members here, unlike Unity's, which carries the contact point and normal.
    /// </summary>
    public struct ContactPoint2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Engine.ActiveComponents<Collider2D>().Where(c => c.enabled).ToList();

        // The nearest collider that the ray enters, triggers included, passing over those that contain the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Vector2 dir = direction * (1 / direction.magnitude);
            RaycastHit2D hit = new RaycastHit2D { distance = float.MaxValue };
            foreach (Collider2D collider in Colliders())
            {
                Box box = collider.Bounds();
                // A collider that contains the origin is skipped here. Unity by default reports
                // that collider, at distance 0.
                if (box.Contains(origin)) continue;
                float enter = 0, exit = float.MaxValue;
                if (!Slab(origin.x, dir.x, box.minX, box.maxX, ref enter, ref exit) || !Slab(origin.y, dir.y, box.minY, box.maxY, ref enter, ref exit)) continue;
                if (enter < hit.distance) hit = new RaycastHit2D { collider = collider, point = origin + dir * enter, distance = enter };
            }
            return hit.collider == null ? new RaycastHit2D() : hit;
        }

        static bool Slab(float origin, float dir, float min, float max, ref float enter, ref float exit)
        {
            if (dir == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }

        // One physics step: gravity and velocity move each body, a falling body lands on solid ground,
        // then the contacts send their messages.
        internal static void Simulate()
        {
            List<Collider2D> colliders = Colliders();
            // Solid ground: colliders that are not triggers, on objects that do not fall themselves.
            List<Collider2D> grounds = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in Engine.ActiveComponents<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * Time.fixedDeltaTime;
                List<Collider2D> own = colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger).ToList();
                List<Box> before = own.Select(c => c.Bounds()).ToList();
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                // Only a falling body is stopped. Rising or sideways motion passes through solid
                // colliders, which Unity would block.
                if (body.velocity.y >= 0) continue;
                float lift = 0;
                bool landed = false;
                for (int i = 0; i < own.Count; i++)
                {
                    Box after = own[i].Bounds();
                    foreach (Collider2D ground in grounds)
                    {
                        if (ground.transform.root == body.transform.root) continue;
                        Box top = ground.Bounds();
                        if (after.maxX > top.minX && after.minX < top.maxX && before[i].minY >= top.maxY - 0.0001f && after.minY < top.maxY)
                        {
                            lift = Math.Max(lift, top.maxY - after.minY);
                            landed = true;
                        }
                    }
                }
                if (landed)
                {
                    body.transform.position += new Vector3(0, lift);
                    body.velocity = Vector2.zero;
                }
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<Box> boxes = colliders.Select(c => c.Bounds()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A pair with no Rigidbody2D on either object still gets messages here, unlike
                    // Unity, where at least one of the two needs one.
                    if (!boxes[i].Touches(boxes[j]) || a.transform.root == b.transform.root) continue;
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        a.gameObject.Message(message, b);
                        b.gameObject.Message(message, a);
                    }
                    else
                    {
                        // The first frame of contact also sends OnCollisionStay2D. This stub never
                        // sends OnCollisionEnter2D, which Unity sends first.
                        a.gameObject.Message("OnCollisionStay2D", new Collision2D { collider = b });
                        b.gameObject.Message("OnCollisionStay2D", new Collision2D { collider = a });
                    }
                }
            // Only collision pairs get an exit message. A trigger pair that separates gets none,
            // unlike Unity's OnTriggerExit2D.
            foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
            {
                if (!a.IsDestroyed) a.gameObject.Message("OnCollisionExit2D", new Collision2D { collider = b });
                if (!b.IsDestroyed) b.gameObject.Message("OnCollisionExit2D", new Collision2D { collider = a });
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}
