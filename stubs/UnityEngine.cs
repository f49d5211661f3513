// Stand-in for the Unity engine (UnityEngine): a plain replacement with only the members the game's
// scripts call and the Unity semantics they rely on. It renders and simulates nothing; Player runs
// the frames and the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the UnityEngine types the game calls, with Player driving the frames, activation,
    /// coroutines and the destroy queue. Transforms add positions and Euler angles without parent
    /// rotation, and sound and physics only print or hold values.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Only this conversion sees the destroyed flag. == is not overloaded, so a destroyed
        /// object still compares unequal to null, unlike Unity, where it compares equal.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Copies the whole hierarchy. Fields of the copies that point into the original hierarchy
        /// are pointed into the copy; everything else (assets) stays shared.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform))
                    Remap(c, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Player.Awaken(copy);
            return (T)map[original];
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out mapped))
                                copy[i] = mapped;
                        f.SetValue(c, copy);
                    }
                }
        }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            Player.destroyQueue.Add(obj);
        }

        /// <summary>The first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Player.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T found)
                            return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        /// <summary>A RectTransform among the types takes the place of the Transform, as in Unity.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            Player.objects.Add(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform))
                    Attach((Component)Activator.CreateInstance(t));
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Player.Awaken(this);
            else if (was && !activeInHierarchy)
                Player.Deactivated(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (activeInHierarchy)
                Player.Awaken(this);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>
        /// Compares the whole name, so a path string naming a parent and child matches nothing
        /// here, unlike Unity's Find, which follows such paths.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Player.objects)
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Player.objects)
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        /// <summary>Calls the method, public or not, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m)
                    Player.Call(m, methodName, value);
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform = (Transform)map[transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        internal override Component Clone()
        {
            var m = (MonoBehaviour)base.Clone();
            m.awoken = m.started = m.live = false;
            return m;
        }

        /// <summary>Runs the routine to its first yield at once; the rest runs in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Player.Routine { owner = this, steps = routine, frame = Player.frameCount };
            if (Player.Step(r))
                Player.routines.Add(r);
        }

        public void StopAllCoroutines()
        {
            Player.routines.RemoveAll(r => r.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        /// <summary>Setting the parent keeps the local position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            // Unity's parent setter keeps the world position instead; here the child keeps its
            // offset and so moves with the new parent.
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds the parent's position only and ignores its rotation, which Unity applies to the
            // local offset.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            // Adds Euler angles where Unity multiplies quaternions, so rotations combined about
            // different axes differ from Unity's.
            get { return Quaternion.Euler(parent == null ? localEulerAngles : parent.rotation.eulerAngles + localEulerAngles); }
            set { localEulerAngles = parent == null ? value.eulerAngles : value.eulerAngles - parent.rotation.eulerAngles; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds to the local Euler angles, unlike Unity's Rotate, which composes a rotation in
            // local space.
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>Holds the Euler angles only.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get { return Player.step * timeScale; } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public class Material : Object
    {
        internal readonly SortedDictionary<string, Color> colors = new SortedDictionary<string, Color>();

        public void SetColor(string name, Color value) { colors[name] = value; }

        public Color GetColor(string name)
        {
            Color c;
            colors.TryGetValue(name, out c);
            return c;
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only holds the value: nothing here moves the object by it, unlike Unity's physics.
        /// </summary>
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float suspensionDistance;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    /// <summary>Prints a line for what it plays, so a run shows the sound.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Play() { Debug.Log("Audio: " + name + " plays"); }
        public void Pause() { Debug.Log("Audio: " + name + " pauses"); }
        /// <summary>
        /// volumeScale, like volume, is never applied and no sound plays, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("Audio: " + name + " plays " + clip.name + " once"); }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Plain fields that change nothing the AudioSource prints, whereas Unity applies them to
        /// all audio.
        /// </summary>
        public static float volume = 1f;
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The phone's tilt; set by the host.</summary>
        public static Vector3 acceleration;

        /// <summary>True during the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return Player.keysDown.Contains(key); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static string persistentDataPath = ".";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Prints the address, as the phone's browser would open it.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Player.quit = true;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json under Application.persistentDataPath, written on every change, so
    /// values survive a restart. A key holds one type; another type reads as the default.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static string Get(string key, string type)
        {
            string value;
            return Values.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(2) : null;
        }

        static void Set(string key, string type, string value)
        {
            Values[key] = type + value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue) { return Get(key, "s:") ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
    }

    /// <summary>Yielded from a coroutine; waits in scaled time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
