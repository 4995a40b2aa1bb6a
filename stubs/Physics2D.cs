// Stand-in for Unity's 2D physics, plain: no gravity or collisions; bodies move, overlapping boxes trigger, rays find boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Starts at 0 here; Unity's default is 1.
        /// </summary>
        public float gravityScale;
    }

    public class Collider2D : Behaviour;

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            // Ignores the transform's scale and rotation, which in Unity resize and turn the box.
            Vector3 distance = transform.position + offset - other.transform.position - other.offset;
            return Mathf.Abs(distance.x) < (size.x + other.size.x) / 2 && Mathf.Abs(distance.y) < (size.y + other.size.y) / 2;
        }

        // how far along the ray the box is met, infinity where it is missed
        internal float Distance(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 start = origin - transform.position - offset;
            float near = 0;
            float far = distance;
            Slab(start.x, direction.x, size.x / 2, ref near, ref far);
            Slab(start.y, direction.y, size.y / 2, ref near, ref far);
            return near <= far ? near : float.PositiveInfinity;
        }

        static void Slab(float start, float way, float half, ref float near, ref float far)
        {
            float enter = (-half - start) / way;
            float leave = (half - start) / way;
            near = Math.Max(near, Math.Min(enter, leave));
            far = Math.Min(far, Math.Max(enter, leave));
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "Terrain" };
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int GetMask(params string[] layerNames) => layerNames.Sum(layerName => 1 << NameToLayer(layerName));

        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = Boxes().Where(box => (layerMask & 1 << box.gameObject.layer) != 0).Select(box => (box, met: box.Distance(origin, direction, distance)));
            return new RaycastHit2D { collider = hits.Where(hit => hit.met <= distance).OrderBy(hit => hit.met).FirstOrDefault().box };
        }

        internal static void Step()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Bodies move once per frame here, while Unity steps physics on a fixed timestep,
                // 0.02 s by default.
                body.transform.position += body.velocity * Time.deltaTime;
            }
            BoxCollider2D[] boxes = Boxes();
            // Any two enabled boxes count here, triggers or not; Unity sends trigger messages only
            // when one of them is a trigger and one has a Rigidbody2D.
            HashSet<(BoxCollider2D, BoxCollider2D)> now = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(a.Overlaps).Select(b => (a, b))).ToHashSet();
            foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except(touching).Concat(touching.Except(now)))
            {
                string message = now.Contains((a, b)) ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                Trigger(a, b, message);
                Trigger(b, a, message);
            }
            touching = now;
        }

        static BoxCollider2D[] Boxes() => Object.FindObjectsOfType<BoxCollider2D>().Where(box => box.enabled).ToArray();

        static void Trigger(BoxCollider2D box, BoxCollider2D other, string message)
        {
            foreach (MonoBehaviour behaviour in box.gameObject.components.OfType<MonoBehaviour>().Where(behaviour => behaviour))
            {
                behaviour.Send(message, other);
            }
        }
    }
}
