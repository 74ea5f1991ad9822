// Stand-in for Unity's built-in components (Camera, 2D and 3D physics, sprites, lights, audio,
// canvas group): only the members the game's scripts call, as Unity documents them.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic: the screen of pixelWidth x pixelHeight pixels shows orthographicSize world
    /// units above and below the camera's x and y.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 800, pixelHeight = 600;

        /// <summary>The active camera on an object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(transform.position.x + (p.x - pixelWidth / 2f) * UnitsPerPixel,
                transform.position.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, transform.position.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3((p.x - transform.position.x) / UnitsPerPixel + pixelWidth / 2f,
                (p.y - transform.position.y) / UnitsPerPixel + pixelHeight / 2f, p.z - transform.position.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    /// <summary>A circle of the given radius around its object's x and y.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;

        internal bool Holds(Vector2 p, float extra)
        {
            float x = p.x - transform.position.x, y = p.y - transform.position.y;
            return Mathf.Sqrt(x * x + y * y) <= radius + extra;
        }
    }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>An axis-aligned box at its object's position, sized by its localScale.</summary>
    public class BoxCollider : Component { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest BoxCollider in front of the ray, with the normal of the face it enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (var box in Engine.Live().OfType<BoxCollider>())
            {
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                Vector3 c = box.transform.position, s = box.transform.localScale;
                float[] lo = { c.x - s.x / 2, c.y - s.y / 2, c.z - s.z / 2 }, hi = { c.x + s.x / 2, c.y + s.y / 2, c.z + s.z / 2 };
                float near = 0, far = float.MaxValue;
                int axis = -1;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    if (System.Math.Min(t1, t2) > near) { near = System.Math.Min(t1, t2); axis = i; }
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near > far || near >= best) continue;
                best = near;
                float[] n = new float[3];
                if (axis >= 0) n[axis] = d[axis] > 0 ? -1 : 1;
                hitInfo.point = new Vector3(o[0] + d[0] * near, o[1] + d[1] * near, o[2] + d[2] * near);
                hitInfo.normal = new Vector3(n[0], n[1], n[2]);
            }
            return best < float.MaxValue;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Play only marks the source as playing; there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}
