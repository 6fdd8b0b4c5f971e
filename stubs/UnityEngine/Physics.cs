// Stand-in for the Unity engine: only the physics the runner needs. Boxes, and a character
// controller that stops at solid boxes and sets off trigger boxes; nothing more is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool live { get { return enabled && !destroyed && go.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Whether the world box overlaps an upright box of the given center and half size.
        /// </summary>
        internal bool Overlaps(Vector3 bodyCenter, Vector3 bodyHalf)
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            Vector3 half = new Vector3(Math.Abs(scale.x * size.x), Math.Abs(scale.y * size.y), Math.Abs(scale.z * size.z)) / 2;
            Quaternion r = t.rotation;
            Vector3[] axes = { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
            Vector3 d = t.TransformPoint(center) - bodyCenter;
            if (float.IsNaN(d.x + d.y + d.z))
            {
                return false;
            }
            Vector3[] world = { Vector3.right, Vector3.up, Vector3.forward };
            List<Vector3> tests = new List<Vector3>(world.Concat(axes));
            foreach (Vector3 a in world)
            {
                foreach (Vector3 b in axes)
                {
                    tests.Add(Vector3.Cross(a, b));
                }
            }
            foreach (Vector3 axis in tests)
            {
                if (axis.sqrMagnitude < 1e-6f)
                {
                    continue;
                }
                Vector3 l = axis.normalized;
                float body = bodyHalf.x * Math.Abs(l.x) + bodyHalf.y * Math.Abs(l.y) + bodyHalf.z * Math.Abs(l.z);
                float box = half.x * Math.Abs(Vector3.Dot(axes[0], l)) + half.y * Math.Abs(Vector3.Dot(axes[1], l)) + half.z * Math.Abs(Vector3.Dot(axes[2], l));
                if (Math.Abs(Vector3.Dot(d, l)) >= body + box - 1e-4f)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// An upright body of its height and radius around its center.
    /// </summary>
    public class CharacterController : Collider
    {
        public float height = 2;
        public float radius = 0.5f;
        public Vector3 center;

        [NonSerialized]
        HashSet<Collider> inside = new HashSet<Collider>();

        public bool isGrounded { get; private set; }

        /// <summary>
        /// Moves axis by axis, stopping where the body touches a solid box. Trigger boxes newly
        /// overlapped then get OnTriggerEnter, both ways, and those still overlapped get
        /// OnTriggerStay; as in the engine's physics step, these go out once Update is over.
        /// </summary>
        public void Move(Vector3 motion)
        {
            // Unity's Move returns CollisionFlags and moves a capsule that can slide and climb
            // steps. Here nothing is returned, and the body is an upright box with half sizes of
            // radius, height / 2 and radius.
            Transform t = transform;
            Vector3 half = new Vector3(radius, height / 2, radius);
            Vector3 position = t.position;
            Vector3 offset = t.rotation * center;
            // Only box colliders can stop or trigger this body, while Unity's controller meets
            // every kind of collider.
            BoxCollider[] boxes = Engine.colliders.OfType<BoxCollider>().Where(b => b.live && !Mine(b)).ToArray();
            BoxCollider[] solids = boxes.Where(b => !b.isTrigger && !b.Overlaps(position + offset, half)).ToArray();
            isGrounded = false;
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 step = Vector3.Scale(motion, axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward);
                if (step.sqrMagnitude == 0)
                {
                    continue;
                }
                if (!solids.Any(b => b.Overlaps(position + step + offset, half)))
                {
                    position += step;
                    continue;
                }
                float free = 0;
                float blocked = 1;
                for (int i = 0; i < 14; i++)
                {
                    float mid = (free + blocked) / 2;
                    if (solids.Any(b => b.Overlaps(position + step * mid + offset, half)))
                    {
                        blocked = mid;
                    }
                    else
                    {
                        free = mid;
                    }
                }
                position += step * free;
                if (axis == 1 && motion.y < 0)
                {
                    isGrounded = true;
                }
            }
            t.position = position;

            List<Collider> now = boxes.Where(b => b.isTrigger && b.Overlaps(position + offset, half)).Cast<Collider>().ToList();
            foreach (Collider c in now)
            {
                if (inside.Contains(c))
                {
                    Engine.triggers.Add(() => c.gameObject.SendMessage("OnTriggerStay", this, SendMessageOptions.DontRequireReceiver));
                }
                else
                {
                    Engine.triggers.Add(() => c.gameObject.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver));
                    Engine.triggers.Add(() => gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver));
                }
            }
            // Trigger boxes left behind are just dropped from the set, with no OnTriggerExit,
            // which Unity would send.
            inside = new HashSet<Collider>(now);
        }

        bool Mine(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                if (t == transform)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
    }
}
