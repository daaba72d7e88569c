// Stand-in for Unity's 2D physics: bodies and colliders hold values only. Trigger and collision
// messages come from the host; a point raycast finds the collider under a point.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual bool Contains(Vector2 point)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Contains(Vector2 point)
        {
            Vector3 p = transform.position;
            // Rotation, scale and offset are ignored here, unlike Unity's box collider.
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 point)
        {
            return (point - (Vector2)transform.position).magnitude <= radius;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal { get; internal set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Collider2D collider { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; }

        public static Collision2D Make(Collider2D other, Vector2 normal)
        {
            return new Collision2D { gameObject = other.gameObject, collider = other, contacts = new[] { new ContactPoint2D { normal = normal } } };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// With a zero direction this is a point test: the newest active collider holding the point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Direction is ignored: Unity casts along it and returns the nearest hit, but here the
            // enabled collider on the newest object that contains origin wins.
            Collider2D found = null;
            foreach (GameObject go in Host.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is Collider2D col && col.enabled && !col.destroyed && col.Contains(origin))
                    {
                        if (found == null || col.gameObject.serial > found.gameObject.serial)
                        {
                            found = col;
                        }
                    }
                }
            }
            return new RaycastHit2D { collider = found };
        }
    }
}
