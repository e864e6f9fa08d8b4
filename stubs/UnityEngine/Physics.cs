// Stand-in for UnityEngine.Physics: rays against the enabled box colliders of active objects whose
// layer is in the mask (no other physics runs).
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 s = box.transform.localScale;
                Vector3 half = new Vector3(box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) * 0.5f;
                Vector3 c = box.transform.position + box.center;
                if (Hit(ray, c - half, c + half, out float d) && d <= maxDistance)
                    return true;
            }
            return false;
        }

        private static bool Hit(Ray ray, Vector3 min, Vector3 max, out float distance)
        {
            float tmin = 0f, tmax = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            distance = tmin;
            return tmin <= tmax;
        }
    }
}
