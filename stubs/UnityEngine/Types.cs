// Stand-in for Unity (UnityEngine), not Unity itself: the value types, components and static
// classes that src/ calls, with Unity's behaviour.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public class Collider : Component
    {
        /// <summary>
        /// True when the ray meets the collider's box within maxDistance; never on a hidden object.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            BoxCollider box = this as BoxCollider;
            if (box == null || !gameObject.activeInHierarchy)
            {
                return false;
            }
            Vector3 p = transform.position;
            Vector3 s = transform.localScale;
            float near = 0;
            float far = maxDistance;
            if (!Slab(ray.origin.x, ray.direction.x, p.x + box.center.x * s.x, box.size.x * s.x / 2, ref near, ref far)
                || !Slab(ray.origin.y, ray.direction.y, p.y + box.center.y * s.y, box.size.y * s.y / 2, ref near, ref far)
                || !Slab(ray.origin.z, ray.direction.z, p.z + box.center.z * s.z, box.size.z * s.z / 2, ref near, ref far))
            {
                return false;
            }
            hitInfo.distance = near;
            return true;
        }

        // Narrows [near, far] to where the ray is between the box's two faces on one axis.
        static bool Slab(float origin, float direction, float middle, float half, ref float near, ref float far)
        {
            if (direction == 0)
            {
                return Math.Abs(origin - middle) <= half;
            }
            float t1 = (middle - half - origin) / direction;
            float t2 = (middle + half - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera shown in the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// An orthographic camera where screen point (x, y) is world (x, y); the ray runs along +z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held;
        internal static bool up;

        /// <summary>
        /// True in every frame the button is held.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        /// <summary>
        /// True only in the frame the button is let go.
        /// </summary>
        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// A whole number from min up to, but never, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Replaces the current scene at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.nextScene = name;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public class AsyncOperation
    {
        internal string scene;

        public float progress { get; private set; }

        public bool allowSceneActivation = true;

        // Each frame progress rises by 0.1 and holds at 0.9 while activation is not allowed; then
        // the scene loads at the end of the frame.
        internal void Step()
        {
            if (progress >= 0.9f && allowSceneActivation)
            {
                progress = 1;
                Engine.loads.Remove(this);
                Engine.nextScene = scene;
            }
            else
            {
                progress = Math.Min(0.9f, progress + 0.1f);
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
