// Plain stand-in for the Unity engine's 2D physics, not the engine: bodies that move or fall,
// axis-aligned boxes, enter messages and the point raycast, and no more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
        internal bool moved;
        internal Vector2 target;
        internal float fall;

        // The last call in a step wins.
        public void MovePosition(Vector2 position)
        {
            moved = true;
            target = position;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // An axis-aligned box at the object's position; rotation and scale are left aside.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(float x, float y, float halfw, float halfh)
        {
            Vector3 p = transform.position;
            return Math.Abs(p.x - x) < size.x / 2 + halfw && Math.Abs(p.y - y) < size.y / 2 + halfh;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        // Only the zero direction is called: the collider holding the point, if any.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored, so any call is a point test at origin. Unity casts a ray
            // along the direction.
            RaycastHit2D hit = new RaycastHit2D();
            foreach (BoxCollider2D box in Boxes())
            {
                if (box.Holds(origin.x, origin.y, 0, 0))
                {
                    hit.collider = box;
                    break;
                }
            }
            return hit;
        }

        static List<BoxCollider2D> Boxes()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject g in Engine.Live())
            {
                BoxCollider2D box = g.GetComponent<BoxCollider2D>();
                if (box != null)
                {
                    boxes.Add(box);
                }
            }
            return boxes;
        }

        // One fixed step: move the bodies, then send enter messages for the pairs that overlap now
        // and did not in the step before.
        internal static void Step()
        {
            foreach (GameObject g in Engine.Live())
            {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                if (body == null)
                {
                    continue;
                }
                Vector3 p = g.transform.position;
                Vector2 to = body.target;
                if (body.moved)
                {
                    body.fall = 0;
                }
                else
                {
                    body.fall -= 9.81f * body.gravityScale * Time.fixedDeltaTime;
                    to = new Vector2(p.x, p.y + body.fall * Time.fixedDeltaTime);
                }
                body.moved = false;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
                {
                    to.x = p.x;
                }
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
                {
                    to.y = p.y;
                }
                g.transform.position = new Vector3(to.x, to.y, p.z);
            }
            List<BoxCollider2D> boxes = Boxes();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        continue;
                    }
                    Vector3 bp = b.transform.position;
                    if (!a.Holds(bp.x, bp.y, b.size.x / 2, b.size.y / 2))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
            }
            touching = now;
        }

        static void Enter(BoxCollider2D self, BoxCollider2D other)
        {
            if (self.isTrigger || other.isTrigger)
            {
                Engine.Send(self.gameObject, "OnTriggerEnter2D", other);
                return;
            }
            Collision2D collision = new Collision2D();
            collision.gameObject = other.gameObject;
            Engine.Send(self.gameObject, "OnCollisionEnter2D", collision);
        }
    }
}
