// Stand-in for the Unity engine: colliders as boxes around their object, rigidbodies as flags, and rays cast from a camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The distance along the ray to this box (its object's scale, rotation ignored), or -1.
        internal float Hit(Ray ray)
        {
            Vector3 s = transform.localScale, mid = transform.position + center;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { mid.x - size.x * s.x / 2, mid.y - size.y * s.y / 2, mid.z - size.z * s.z / 2 };
            float[] hi = { mid.x + size.x * s.x / 2, mid.y + size.y * s.y / 2, mid.z + size.z * s.z / 2 };
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1f;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// The flag is only stored and no body is simulated in this stub, unlike Unity's physics.
        /// </summary>
        public bool isKinematic;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        /// <summary>
        /// The direction is kept as given, so distances from Hit count lengths of it; Unity's Ray
        /// constructor normalizes the direction.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        // Every enabled collider of an active object that the ray meets within the distance, nearest first.
        public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in EngineLoop.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                    {
                        Collider col = c as Collider;
                        float at = col != null && col.enabled ? col.Hit(ray) : -1f;
                        if (at >= 0f && at <= distance)
                            hits.Add(new RaycastHit { collider = col, distance = at, point = ray.origin + ray.direction * at });
                    }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity)
        {
            RaycastHit[] hits = RaycastAll(ray, distance);
            hit = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        // The ray from a perspective camera through a screen point (pixels from the bottom left).
        internal static Ray ScreenRay(Camera camera, Vector3 p)
        {
            float t = (float)Math.Tan(camera.fieldOfView * Math.PI / 360.0);
            Vector3 d = new Vector3((2f * p.x / Screen.width - 1f) * t * Screen.width / Screen.height, (2f * p.y / Screen.height - 1f) * t, 1f);
            float len = (float)Math.Sqrt(d.x * d.x + d.y * d.y + 1f);
            return new Ray(camera.transform.position, camera.transform.rotation * (d * (1f / len)));
        }
    }
}
