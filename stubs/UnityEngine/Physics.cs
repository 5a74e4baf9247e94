// Stand-in for UnityEngine.Physics: ray and sphere queries against the colliders' boxes (enabled colliders on active objects; triggers are hit, as by Unity's default).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs ray and sphere queries against each live collider's world-axis-aligned box from
    /// Collider.GetBounds, not its true shape as Unity does, and fills only point and collider in
    /// each hit.
    /// </summary>
    public static class Physics
    {
        private const int AllLayers = -1;

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return OverlapSphere(position, radius, AllLayers);
        }

        // Every collider whose box comes within radius of position.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var found = new List<Collider>();
            foreach (Collider collider in PhysicsWorld.Colliders(layerMask))
            {
                collider.GetBounds(out Vector3 min, out Vector3 max);
                Vector3 closest = new Vector3(
                    Mathf.Clamp(position.x, min.x, max.x),
                    Mathf.Clamp(position.y, min.y, max.y),
                    Mathf.Clamp(position.z, min.z, max.z));
                if ((closest - position).sqrMagnitude <= radius * radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, layerMask).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, layerMask).Count > 0;
        }

        // The nearest hit on any layer.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            // Unity's overload without a mask uses DefaultRaycastLayers, which leaves out the
            // Ignore Raycast layer; this stub casts against every layer.
            foreach (RaycastHit hit in Cast(origin, direction, maxDistance, AllLayers))
            {
                float distance = (hit.point - origin).sqrMagnitude;
                if (distance < nearest)
                {
                    nearest = distance;
                    hitInfo = hit;
                }
            }
            return hitInfo.collider != null;
        }

        // Every box the ray enters within maxDistance; as in Unity, a box the ray starts inside is not hit.
        private static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero)
            {
                return hits;
            }
            foreach (Collider collider in PhysicsWorld.Colliders(layerMask))
            {
                collider.GetBounds(out Vector3 min, out Vector3 max);
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                if (Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit)
                    && Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit)
                    && Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit)
                    && enter <= exit && enter >= 0f && enter <= maxDistance)
                {
                    hits.Add(new RaycastHit { point = origin + d * enter, collider = collider });
                }
            }
            return hits;
        }

        // Narrows the ray's span inside the box to one axis' slab; false when the ray misses it.
        private static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (Mathf.Abs(direction) < 1e-8f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction;
            float t2 = (max - origin) / direction;
            if (t1 > t2)
            {
                (t1, t2) = (t2, t1);
            }
            enter = Mathf.Max(enter, t1);
            exit = Mathf.Min(exit, t2);
            return true;
        }
    }
}
