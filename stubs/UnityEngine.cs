// Stand-in for the Unity engine's scripting API (UnityEngine): only the members that the game's
// scripts, the example and the tests call. Nothing renders and there is no physics; Host runs the
// frames and passes on what the player or the example does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and any other Object, such as a component,
            // fails the cast, whereas Unity clones a component's whole GameObject and returns the
            // copy of that component.
            var source = (GameObject)original;
            return Host.Clone(source, source.transform.position, source.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Clone((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Anything but a GameObject reaches Host.Destroy as null, whereas Unity removes a
            // destroyed component alone and leaves its GameObject.
            Host.Destroy(obj as GameObject, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        bool activeField = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Host.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeField; }
        }

        public bool active
        {
            get { return activeField; }
        }

        public bool activeInHierarchy
        {
            get { return activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeField == value || destroyed)
            {
                return;
            }
            activeField = value;
            Host.ActiveChanged(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            Host.Added(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // The name is compared whole, so a name with '/' is not read as a path through the
            // hierarchy as Unity reads it.
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        internal virtual void Cloned()
        {
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position and rotation are plain fields with no local space: setting a parent or moving
        /// one leaves the children where they are, unlike Unity, where a child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentField; }
            set
            {
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.Invoke(this, methodName, time, repeatRate);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine, null);
        }

        public void StartCoroutine(string methodName)
        {
            Host.StartCoroutine(this, (IEnumerator)Host.Send(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutine(this, methodName);
        }

        internal override void Cloned()
        {
            awoken = false;
            started = false;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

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

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0f;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get { return magnitude > 1E-05f ? this / magnitude : new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0f)
            {
                return target;
            }
            return current + toTarget / distance * maxDistanceDelta;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        // Unity turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var p = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(p.x, p.y, p.z);
        }

        public static bool operator ==(Quaternion a, Quaternion b)
        {
            // The absolute value makes q and -q equal here, whereas Unity compares the plain dot
            // product against the same bound, so there they differ.
            return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f;
        }

        public static bool operator !=(Quaternion a, Quaternion b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Quaternion q && this == q;
        }

        public override int GetHashCode()
        {
            // A fixed 0 for every quaternion, where Unity hashes the four components.
            return 0;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }
        public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
        public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

        public static bool operator ==(Color lhs, Color rhs)
        {
            float dr = lhs.r - rhs.r, dg = lhs.g - rhs.g, db = lhs.b - rhs.b, da = lhs.a - rhs.a;
            return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            // A fixed 0 for every colour, where Unity hashes the components.
            return 0;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run draws the same sequence, whereas Unity seeds its generator
        /// differently on each start.
        /// </summary>
        internal static System.Random source = new System.Random(1);

        public static float Range(float minInclusive, float maxInclusive)
        {
            // NextDouble stays below 1, so maxInclusive itself never comes out, although Unity can
            // return it: Range(2f, 4f) gives 2 plus something under 2.
            return minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return source.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Record("log: " + message);
        }

        public static void LogError(object message)
        {
            Host.Record("error: " + message);
        }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public struct Touch
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main
        {
            // Takes the first active object tagged MainCamera without checking that its Camera is
            // enabled, which Unity requires.
            get { return Host.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Always an orthographic, unrotated view, since camera rotation and projection are
            // ignored. With the defaults and the camera at the origin, screen (1080, 1920) gives
            // height 10 and width 10 × 1080 / 1920 = 5.625, so the result is (0.5 × 5.625, 0.5 ×
            // 10) = (2.81, 5). Screen (540, 960) gives the camera's centre.
            float height = orthographicSize * 2f;
            float width = height * pixelWidth / pixelHeight;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x / pixelWidth - 0.5f) * width, centre.y + (position.y / pixelHeight - 0.5f) * height, centre.z + position.z);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel { get; internal set; }

        public static bool isEditor
        {
            get { return false; }
        }

        public static string persistentDataPath
        {
            // A folder named game under the system temp path, where Unity gives the app's own
            // storage folder.
            get { return Path.Combine(Path.GetTempPath(), "game"); }
        }

        public static void OpenURL(string url)
        {
            Host.Record("link: " + url);
        }

        public static void Quit()
        {
            Host.Record("quit");
            // Records the call and sets Host.Quit instead of ending the application as a Unity
            // player does.
            Host.Quit = true;
        }

        public static void LoadLevel(int index)
        {
            Host.pendingLevel = index;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary while the process runs, whereas Unity keeps them in
        /// lasting storage across runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out var value) && value is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize)
        {
            Host.Record("screenshot: " + filename + " x" + superSize);
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Host.Record("sound: " + name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material materialField;
        bool ownMaterial;
        public bool enabled = true;

        // Reading material makes this renderer a copy of its own, as Unity does.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    var copy = new Material();
                    if (materialField != null)
                    {
                        copy.color = materialField.color;
                    }
                    materialField = copy;
                    ownMaterial = true;
                }
                return materialField;
            }
        }

        public Material sharedMaterial
        {
            get { return materialField; }
        }

        internal override void Cloned()
        {
            ownMaterial = false;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        // One fixed step of 0.02 s.
        public void AddForce(Vector2 force)
        {
            // Velocity changes at once and ignores Time.fixedDeltaTime, whereas Unity gathers the
            // force and applies it at the next physics step. For example, force (10, 0) on mass 2
            // adds 10 / 2 × 0.02 = 0.1 to velocity.x.
            velocity = new Vector2(velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    // Calls into Android are recorded for the host, not carried out. A call that returns a Java
    // object returns a handle named after the call.
    public class AndroidJavaObject
    {
        readonly string javaName;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            Host.Record("android: new " + className + "(" + string.Join(", ", args) + ")");
        }

        private protected AndroidJavaObject(string javaName)
        {
            this.javaName = javaName;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            string call = javaName + "." + methodName + "(" + string.Join(", ", args) + ")";
            Host.Record("android: " + call);
            return Result<T>(call);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Call<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(javaName + "." + fieldName);
        }

        static T Result<T>(string handle)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)handle;
            }
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaClass(handle);
            }
            // Any other type, such as int or bool, gets its default of 0 or false.
            return default(T);
        }

        public override string ToString()
        {
            return javaName;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
