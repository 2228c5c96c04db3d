// Stand-in for the Unity engine: bodies, colliders, renderers and the orthographic camera.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, angularDrag;
        public Vector2 position => transform.position;
    }

    public class Collider2D : Behaviour
    {
    }

    // An axis-aligned box of size times the object's scale, centred on the object.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Bounds Box => new Bounds { center = transform.position, extents = Vector3.Scale(transform.lossyScale, size) / 2 };
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // The nearest 3D box along the ray.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>().Where(c => c.enabled))
            {
                Vector3 lo = c.transform.position - Vector3.Scale(c.transform.lossyScale, c.size) / 2, hi = lo + Vector3.Scale(c.transform.lossyScale, c.size);
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = At(ray.origin, i), d = At(ray.direction, i), a = At(lo, i), b = At(hi, i);
                    if (Math.Abs(d) < 1e-9f) { if (o < a || o > b) near = float.MaxValue; continue; }
                    near = Math.Max(near, Math.Min((a - o) / d, (b - o) / d));
                    far = Math.Min(far, Math.Max((a - o) / d, (b - o) / d));
                }
                if (near <= far && near < best) { best = near; hitInfo.transform = c.transform; }
            }
            return hitInfo.transform != null;
        }

        static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }

    public class Renderer : Component
    {
        internal bool visible;
        public Bounds bounds => new Bounds { center = transform.position, extents = transform.lossyScale / 2 };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    // Orthographic, looking along +z without rotation.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        internal const float near = 0.3f, far = 1000;

        public static Camera main =>
            Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        Vector2 Half => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * Half.x) + 0.5f, (p.y - c.y) / (2 * Half.y) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * Half.x, c.y + (v.y - 0.5f) * 2 * Half.y, c.z + v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Ray ScreenPointToRay(Vector3 s) =>
            new Ray { origin = ScreenToWorldPoint(new Vector3(s.x, s.y, near)), direction = new Vector3(0, 0, 1) };
    }

    public static class GeometryUtility
    {
        // Left, right, bottom, top, near and far, each facing into the view.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 lo = camera.ViewportToWorldPoint(new Vector3(0, 0, Camera.near)), hi = camera.ViewportToWorldPoint(new Vector3(1, 1, Camera.far));
            Plane P(float x, float y, float z, float d) => new Plane { normal = new Vector3(x, y, z), distance = d };
            return new[] { P(1, 0, 0, -lo.x), P(-1, 0, 0, hi.x), P(0, 1, 0, -lo.y), P(0, -1, 0, hi.y), P(0, 0, 1, -lo.z), P(0, 0, -1, hi.z) };
        }

        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) => planes.All(p =>
            Vector3.Dot(p.normal, bounds.center) + p.distance + Math.Abs(p.normal.x * bounds.extents.x) + Math.Abs(p.normal.y * bounds.extents.y) + Math.Abs(p.normal.z * bounds.extents.z) >= 0);
    }

    public static class RectTransformUtility
    {
        // Without a camera (a screen-space canvas), world positions are screen pixels.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return worldPoint;
            Vector3 v = cam.WorldToViewportPoint(worldPoint);
            return new Vector2(v.x * Screen.width, v.y * Screen.height);
        }
    }
}
