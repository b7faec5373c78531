// Stand-in for the Unity engine, which is not on these machines: only the types and members that the
// game's scripts call, plus Host, the few members a host needs to play the engine's part (run a
// frame, press a key, click a point, hold prefabs, list scenes). No physics, rendering or assets:
// the host delivers collisions and triggers with SendMessage and sets up animation clips itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
        }
    }

    /// <summary>Holds its Euler angles in degrees; identity is no rotation.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>Only the scale is kept, as that is what GUI uses.</summary>
    public struct Matrix4x4
    {
        public Vector3 scale;
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { scale = s };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum KeyCode { Escape }
    public enum ForceMode { VelocityChange }

    public class Object
    {
        /// <summary>
        /// Unlike Unity, the copy keeps the original's name without a "(Clone)" suffix. Its Awake
        /// waits for the next Host.Frame instead of running inside Instantiate, and only a
        /// GameObject can be passed, where Unity also copies components.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var g = (GameObject)original;
            return Clone(g, g.transform.position, g.transform.rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone((GameObject)original, position, rotation);
        /// <summary>
        /// Unity delays destruction until after the current frame's updates and can also destroy a
        /// single component. Here the object and its children leave the scene at once, and passing
        /// a component throws an InvalidCastException.
        /// </summary>
        public static void Destroy(Object obj) { var g = (GameObject)obj; g.transform.parent = null; g.Leave(); }
        public static void DestroyObject(Object obj) => Destroy(obj);

        // Copies the object with its children and components; fields that point inside the original
        // point at the copy's own parts, lists and arrays are the copy's own.
        static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            void Copy(GameObject g)
            {
                map[g] = g.MemberwiseClone();
                foreach (var c in g.components) map[c] = c.MemberwiseClone();
                foreach (var t in g.transform.children) Copy(t.gameObject);
            }
            object Map(object v)
            {
                if (v == null) return null;
                if (map.TryGetValue(v, out var m)) return m;
                if (v is Array a)
                {
                    a = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i)), i);
                    return a;
                }
                if (v is IList l && v.GetType().IsGenericType)
                {
                    var n = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) n.Add(Map(e));
                    return n;
                }
                if (v is IDictionary d)
                {
                    var n = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry e in d) n[e.Key] = Map(e.Value);
                    return n;
                }
                return v;
            }
            Copy(original);
            foreach (var copy in map.Values.ToList())
                for (var t = copy.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.FieldType.IsValueType) f.SetValue(copy, Map(f.GetValue(copy)));
            foreach (var g in map.Values.OfType<GameObject>()) GameObject.Enter(g);
            foreach (var b in map.Values.OfType<MonoBehaviour>()) b.awoken = b.started = false;
            var root = (GameObject)map[original];
            root.transform.parentT = null;
            root.transform.localPosition = position;
            root.transform.rotation = rotation;
            return root;
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal bool live;
        internal List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Enter(this);
        }

        internal static void Enter(GameObject g) { g.live = true; scene.Add(g); }
        internal void Leave()
        {
            live = false;
            scene.Remove(this);
            foreach (var t in transform.children) t.gameObject.Leave();
        }
        internal static void EndScene()
        {
            foreach (var g in scene) g.live = false;
            scene.Clear();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity runs Awake inside AddComponent on an active object; here it waits for the next
        /// Host.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>Calls the method, by name and whatever its access, on every behaviour of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity's default RequireReceiver option logs an error when no behaviour has the
            // method; here a missing method is skipped silently.
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        static IEnumerable<GameObject> Active => scene.Where(g => g.activeInHierarchy);
        public static GameObject Find(string name) => Active.FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Unity throws for a tag that is not defined in its tag manager; here any string is
        /// accepted, and an unknown one gives null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Active.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        /// <summary>
        /// Parent rotation and scale are ignored: world position is the plain sum of local
        /// positions up the chain, where Unity also rotates and scales by each parent.
        /// </summary>
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Transform parent { get => parentT; set => SetParent(value, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }
        public void DetachChildren() { foreach (var t in children.ToList()) t.parent = null; }
        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
        public int GetSiblingIndex() => parentT.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            parentT.children.Remove(this);
            parentT.children.Insert(index, this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        internal void Call(string name, object arg = null)
        {
            if (!methods.TryGetValue((GetType(), name), out var m))
                methods[(GetType(), name)] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            // As in Unity, a script's exception is logged and the game goes on.
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>The host sets it false while the object is off screen.</summary>
        public bool isVisible = true;
    }
    public class MeshRenderer : Renderer { }
    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A plain perspective projection looking along +z: x, y in pixels, z the distance.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(Screen.width / 2f + d.x * f / d.z, Screen.height / 2f + d.y * f / d.z, d.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        /// <summary>
        /// Unity turns the force into the body's local frame; this stub adds it to velocity
        /// unchanged. Velocity is never integrated here, so the body does not move.
        /// </summary>
        public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class WheelCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    /// <summary>Bools, and the clips that the host sets up: while a clip's bool is true, the clip's end
    /// sends its method to the object, as an animation event does.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, (float length, string method)> clips = new Dictionary<string, (float, string)>();
        Dictionary<string, float> played = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetClip(string boolName, float length, string method) => clips[boolName] = (length, method);

        internal void Play()
        {
            foreach (var (name, clip) in clips.ToList())
            {
                played[name] = GetBool(name) ? played.GetValueOrDefault(name) + Time.deltaTime : 0;
                if (played[name] < clip.length) continue;
                played[name] = 0;
                gameObject.SendMessage(clip.method);
            }
        }
    }

    public class Sprite : Object { }
    public class GUIStyle { }
    public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        static int s;
        public static int seed { get => s; set { s = value; rng = new System.Random(value); } }
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "";
        public static void LoadLevel(int index) => LoadLevel(Host.scenes[index]);
        /// <summary>Ends the current scene; the host then builds the named one.</summary>
        public static void LoadLevel(string name)
        {
            GameObject.EndScene();
            Host.invokes.Clear();
            loadedLevelName = name;
            loadedLevel = Host.scenes.IndexOf(name);
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static int depth;
        /// <summary>The texts of the boxes drawn this frame, for the host to show.</summary>
        public static List<string> boxes = new List<string>();

        public static bool Button(Rect r, string text, GUIStyle style)
        {
            Vector3 s = matrix.scale;
            return Host.click is (float x, float y) && x >= r.x * s.x && x <= (r.x + r.width) * s.x && y >= r.y * s.y && y <= (r.y + r.height) * s.y;
        }
        public static void Box(Rect r, string text, GUIStyle style) => boxes.Add(text);
    }

    public static class Resources
    {
        /// <summary>
        /// Unity also returns prefabs and loaded assets; here only objects in the scene list count,
        /// so prefabs held by Host.Prefab are left out.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>What the host uses to play the engine's part.</summary>
    public static class Host
    {
        /// <summary>The build list: scene names in build order.</summary>
        public static List<string> scenes = new List<string>();
        internal static List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static KeyCode? key;
        internal static (float x, float y)? click;

        /// <summary>Input.GetKeyDown sees the key in the next frame.</summary>
        public static void Press(KeyCode k) => key = k;
        /// <summary>GUI.Button sees a click at this screen point in the next frame.</summary>
        public static void Click(float x, float y) => click = (x, y);
        /// <summary>Takes the object out of the scene, to be held as a prefab.</summary>
        public static GameObject Prefab(GameObject g) { g.Leave(); return g; }

        /// <summary>Runs one frame of the given length: Awake, Start, Update, due Invokes, clip ends, OnGUI.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var all = Resources.FindObjectsOfTypeAll<Component>();
            var behaviours = all.OfType<MonoBehaviour>().ToList();
            bool Active(Component c) => c.gameObject.live && c.gameObject.activeInHierarchy;
            bool On(Behaviour b) => b.enabled && Active(b);
            foreach (var b in behaviours.Where(b => !b.awoken && Active(b))) { b.awoken = true; b.Call("Awake"); }
            foreach (var b in behaviours.Where(b => !b.started && On(b))) { b.started = true; b.Call("Start"); }
            foreach (var b in behaviours) if (b.started && On(b)) b.Call("Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (Active(i.b)) i.b.Call(i.method);
            }
            foreach (var a in all.OfType<Animator>()) if (On(a)) a.Play();
            GUI.boxes.Clear();
            foreach (var b in behaviours)
                if (b.started && On(b))
                {
                    GUI.matrix = Matrix4x4.TRS(default, default, new Vector3(1, 1, 1));
                    b.Call("OnGUI");
                }
            key = null;
            click = null;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The scripts only import this namespace.
    class Local { }
}
