// Stand-in for the Unity engine's physics: box colliders, rays cast on them, and a
// CharacterController that stands on boxes and enters trigger boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 ToLocal(Vector3 point)
        {
            return Quaternion.Inverse(transform.rotation) * (point - transform.position) - center;
        }

        internal bool Contains(Vector3 point)
        {
            Vector3 p = ToLocal(point);
            return Mathf.Abs(p.x) <= size.x / 2 && Mathf.Abs(p.y) <= size.y / 2 && Mathf.Abs(p.z) <= size.z / 2;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest hit on a solid box of an active object; a box that the ray starts in is
        /// not hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            bool found = false;
            // Only solid box colliders are tested here, while Unity's Raycast also hits other
            // collider shapes, and triggers too under its default settings.
            foreach (BoxCollider box in Boxes(false))
            {
                Vector3 origin = box.ToLocal(ray.origin);
                Vector3 direction = Quaternion.Inverse(box.transform.rotation) * ray.direction;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int face = 0;
                for (int axis = 0; axis < 3; axis++)
                {
                    if (Mathf.Abs(d[axis]) < 1e-8f)
                    {
                        if (Mathf.Abs(o[axis]) > half[axis])
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (-half[axis] - o[axis]) / d[axis], t2 = (half[axis] - o[axis]) / d[axis];
                    if (Mathf.Min(t1, t2) > enter)
                    {
                        enter = Mathf.Min(t1, t2);
                        face = axis;
                    }
                    exit = Mathf.Min(exit, Mathf.Max(t1, t2));
                }
                if (enter < 0 || enter > exit || enter > hitInfo.distance)
                    continue;
                Vector3 normal = Vector3.zero;
                if (face == 0) normal.x = -Mathf.Sign(d[0]);
                if (face == 1) normal.y = -Mathf.Sign(d[1]);
                if (face == 2) normal.z = -Mathf.Sign(d[2]);
                hitInfo = new RaycastHit
                {
                    point = ray.origin + ray.direction * enter,
                    normal = box.transform.rotation * normal,
                    distance = enter,
                    transform = box.transform
                };
                found = true;
            }
            return found;
        }

        internal static List<BoxCollider> Boxes(bool triggers)
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<BoxCollider>())
                .Where(b => b.isTrigger == triggers).ToList();
        }
    }

    /// <summary>
    /// Its transform's position is the rider's feet.
    /// </summary>
    public class CharacterController : Collider
    {
        public float stepOffset = 0.3f;
        readonly HashSet<BoxCollider> triggersInside = new HashSet<BoxCollider>();

        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Where a solid surface is at or above the moved feet, within a step, the feet stand on
        /// it. A trigger box newly entered gets OnTriggerEnter, and so does this object.
        /// </summary>
        public void Move(Vector3 motion)
        {
            // Move only sets the feet on ground found below it: walls and ceilings never block it,
            // and it returns nothing, unlike Unity's CharacterController, which slides along
            // obstacles and returns CollisionFlags.
            Vector3 from = transform.position, to = from + motion;
            float top = Mathf.Max(from.y, to.y) + stepOffset;
            RaycastHit hit;
            isGrounded = Physics.Raycast(new Ray(new Vector3(to.x, top, to.z), -Vector3.up), out hit, top - to.y + 0.001f);
            if (isGrounded)
                to.y = hit.point.y;
            transform.position = to;
            velocity = (to - from) / Time.deltaTime;

            foreach (BoxCollider trigger in Physics.Boxes(true))
            {
                // Only the point half a unit above the feet is tested, and leaving a trigger sends
                // no OnTriggerExit, unlike Unity, which uses the whole capsule and sends
                // OnTriggerExit.
                if (!trigger.Contains(to + Vector3.up * 0.5f))
                    triggersInside.Remove(trigger);
                else if (triggersInside.Add(trigger))
                {
                    Engine.SendMessage(trigger.gameObject, "OnTriggerEnter", this);
                    Engine.SendMessage(gameObject, "OnTriggerEnter", trigger);
                }
            }
        }
    }
}
