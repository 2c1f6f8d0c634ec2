/*
 * Engine stand-in: physics with no solver. Rigidbodies keep their settings and velocities (forces
 * change the velocities, less the frozen rotation axes), raycasts test enabled colliders' boxes
 * (not one the ray starts in), and contacts are messages that the host sends (EngineHost.Trigger,
 * EngineHost.Collide) where the engine would find them.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        internal static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
            if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
            => ignoredLayers.Contains((System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2)));
        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignoredPairs.Add((a, b)); ignoredPairs.Add((b, a)); }
            else { ignoredPairs.Remove((a, b)); ignoredPairs.Remove((b, a)); }
        }
        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); ignoredLayers.Clear(); ignoredPairs.Clear(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            // No layer mask is taken, so colliders on the Ignore Raycast layer are hit too, which
            // Unity's default mask skips; only BoxColliders are tested, so a MeshCollider never
            // stops the ray.
            foreach (var g in EngineHost.SceneObjects.Where(g => g.activeInHierarchy))
                foreach (var box in g.GetComponents<BoxCollider>())
                {
                    if (!box.enabled || !box.Intersect(origin, dir, out float d) || d > best) continue;
                    best = d; found = true;
                    hitInfo = new RaycastHit { collider = box, distance = d, point = origin + dir * d };
                }
            return found;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Motorcycle", "Ragdoll" };
        public static int NameToLayer(string layerName) => System.Array.IndexOf(names, layerName);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool useGravity = true, freezeRotation;
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        static Vector3 Change(Vector3 f, ForceMode mode, float mass) => mode switch
        {
            ForceMode.Force => f * (Time.fixedDeltaTime / mass),
            ForceMode.Acceleration => f * Time.fixedDeltaTime,
            ForceMode.Impulse => f / mass,
            _ => f
        };
        /// <summary>
        /// Velocity changes at once and frozen position axes are not cleared, unlike Unity, which
        /// applies the force at the next physics step and keeps frozen axes still.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode, mass);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (freezeRotation) return;
            // For Force and Impulse the torque is divided by mass rather than by the inertia
            // tensor as in Unity, so the spin gained depends on mass alone.
            angularVelocity += Change(torque, mode, mass);
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction = 0.6f, staticFriction = 0.6f, bounciness;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal bool Intersect(Vector3 origin, Vector3 dir, out float distance)
        {
            distance = 0;
            var inv = Quaternion.Inverse(transform.rotation);
            var o = inv * (origin - transform.TransformPoint(center));
            var d = inv * dir;
            var half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { System.Math.Abs(half.x), System.Math.Abs(half.y), System.Math.Abs(half.z) };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(ds[i]) < 1e-8f) { if (os[i] < -hs[i] || os[i] > hs[i]) return false; continue; }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
                tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
            }
            if (tmin < 0 || tmin > tmax) return false;
            distance = tmin;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class HingeJoint : Component { }
    public class ConfigurableJoint : Component
    {
        public Vector3 targetPosition;
    }

    /// <summary>A contact as the engine reports it; the host makes one with the other collider.</summary>
    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
