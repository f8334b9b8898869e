// Stand-in for Unity's built-in components (Camera, colliders, Physics, Animation, Animator,
// AudioSource, Renderer, Rigidbody, NavMeshAgent): plain box physics and state flags, no renderer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic, half-height 5 units: rays start at the screen point and run along forward.</summary>
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position)
        {
            float halfHeight = 5, halfWidth = halfHeight * Screen.width / Screen.height;
            var offset = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.forward);
        }
    }

    /// <summary>A box around its object's position, scaled by localScale; rotation is ignored.</summary>
    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 offset => Vector3.zero;
        internal virtual Vector3 extent => new Vector3(1, 1, 1);

        internal Vector3 min => Center - HalfSize;
        internal Vector3 max => Center + HalfSize;

        Vector3 Scale(Vector3 v) => new Vector3(v.x * transform.localScale.x, v.y * transform.localScale.y, v.z * transform.localScale.z);
        Vector3 Center => transform.position + Scale(offset);
        Vector3 HalfSize => Scale(extent) / 2;

        internal bool Contains(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        internal bool Overlaps(Collider other)
        {
            return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
                && min.z <= other.max.z && max.z >= other.min.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 offset => center;
        internal override Vector3 extent => size;
    }

    /// <summary>Moves its object, which stays on or above the ground at y = 0.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        /// <summary>Whether the last Move ended on the ground.</summary>
        public bool isGrounded { get; private set; }

        internal override Vector3 extent => new Vector3(2 * radius, height, 2 * radius);

        /// <summary>Speed in units per second along x and z.</summary>
        public void SimpleMove(Vector3 speed)
        {
            // Unity's SimpleMove also applies gravity; this one drops y, so the object's height
            // never changes through it.
            Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
        }

        /// <summary>
        /// Unity's Move stops at other colliders; this one passes through all of them and only
        /// keeps y at or above 0.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (p.y < 0) p.y = 0;
            transform.position = p;
        }
    }

    /// <summary>
    /// Unity's RaycastHit also carries point, normal and distance; this one holds only the
    /// collider.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>OnTriggerEnter to both objects when a trigger begins to overlap another collider.</summary>
        internal static void CheckTriggers()
        {
            // Unlike Unity, which needs a Rigidbody on one of the pair, this tests every pair of
            // colliders on active objects, and it sends only OnTriggerEnter, never OnTriggerStay
            // or OnTriggerExit.
            var live = Engine.Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Tell(a, b);
                Tell(b, a);
            }
        }

        static void Tell(Collider self, Collider other)
        {
            if (!self || !self.gameObject.activeInHierarchy) return;
            foreach (var b in self.gameObject.components.OfType<Behaviour>().ToList())
                Engine.Send(b, "OnTriggerEnter", other);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>The nearest active collider that the ray enters; one holding the origin is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (var c in Engine.Live<Collider>().Where(c => !c.Contains(origin)))
            {
                float enter = 0, exit = float.PositiveInfinity;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
                float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    if (Math.Abs(dir[axis]) < 1e-9f)
                    {
                        if (o[axis] < lo[axis] || o[axis] > hi[axis]) enter = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[axis] - o[axis]) / dir[axis], t2 = (hi[axis] - o[axis]) / dir[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>Keeps the name of the clip that plays; there is no animation data.</summary>
    public class Animation : Behaviour
    {
        internal string playing;

        public void Play(string clip)
        {
            playing = clip;
        }

        public void Stop(string clip)
        {
            if (playing == clip) playing = null;
        }

        public bool IsPlaying(string clip) => playing == clip;
    }

    public class Animator : Component
    {
    }

    /// <summary>No sound device: only whether it plays.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
    }

    /// <summary>No nav mesh: each frame it moves its object straight toward the destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        /// <summary>
        /// Unity returns false when no path can be requested; this always returns true.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination == null) return;
            Vector3 toGo = destination.Value - transform.position;
            transform.position += Vector3.ClampMagnitude(toGo, speed * Time.deltaTime);
        }
    }
}
