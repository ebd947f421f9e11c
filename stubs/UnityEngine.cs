// Stand-in for Unity's engine (namespaces UnityEngine and UnityEngine.SceneManagement), which no
// registry serves: not the engine, only the members that the scripts in src/ call, with the
// behaviour that they rely on, and Host, which plays the Unity player's part (runs frames of
// simulated time, presses keys, pauses the app).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        internal virtual void Kill() => destroyed = true;

        /// <summary>
        /// Destruction happens at once here: the object compares equal to null and leaves the
        /// host's lists straight away. Unity instead delays actual destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => obj.Kill();

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object[] FindObjectsOfType(Type type) =>
            Host.objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .Where(type.IsInstanceOfType).ToArray<Object>();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag changes here, and no OnEnable or OnDisable message is sent. Unity sends
        /// these messages to the object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        internal override void Kill()
        {
            destroyed = true;
            Host.objects.Remove(this);
            foreach (var component in components)
                component.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }

        public Vector3 eulerAngles { get; set; }

        /// <summary>
        /// Both methods just add to the stored values and ignore the object's rotation. In Unity,
        /// both work in the object's own space by default.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public void Translate(Vector3 translation) => localPosition += translation;
    }

    public class MonoBehaviour : Component
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        // Sends a message: calls the method of that name, whatever its access, if there is one;
        // one that returns IEnumerator runs as a coroutine.
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, Members);
            if (method != null && !destroyed
                && method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                StartCoroutine(routine);
        }

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);

        public void StartCoroutine(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, Members);
            object arg = Convert.ChangeType(value, method.GetParameters()[0].ParameterType);
            StartCoroutine((IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { arg }, null));
        }

        public void StopAllCoroutines() => Host.StopRoutines(this);

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// No OnDestroy message is sent here. Unity sends OnDestroy to the behaviours of an active
        /// object when it is destroyed.
        /// </summary>
        internal override void Kill()
        {
            destroyed = true;
            StopAllCoroutines();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 left => new Vector2(-1, 0);

        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // Floats, not clamped: the scripts write 255 where Unity's colours run from 0 to 1.
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);

        public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));

        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => $"RGBA32({r}, {g}, {b}, {a})";
    }

    /// <summary>
    /// Values are kept only in memory for the process, and Host.Reset wipes them. Unity keeps
    /// PlayerPrefs on the device between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine's name is returned here. Unity returns an identifier unique to the device.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    // The Unity player's part: frames of simulated time, in which queued service answers arrive,
    // new behaviours get Start, every behaviour gets Update, and due coroutines resume.
    public static class Host
    {
        public const double FrameTime = 0.02;
        const double Slack = 1e-6;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public long lastFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Action> nextFrame = new List<Action>();
        static long frame;
        internal static string scene = "";

        static double time => frame * FrameTime;

        public static void Run(double seconds)
        {
            for (long n = (long)Math.Round(seconds / FrameTime); n > 0; n--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            var answers = nextFrame;
            nextFrame = new List<Action>();
            answers.ForEach(answer => answer());
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.started))
                behaviour.Send("Update");
            foreach (var routine in routines.ToArray())
                if (routine.lastFrame < frame && time >= routine.resumeAt - Slack && routines.Contains(routine))
                    Step(routine);
            keysDown.Clear();
        }

        // The key is down in the next frame only.
        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        public static void Pause(bool paused)
        {
            foreach (var behaviour in Behaviours())
                behaviour.Send("OnApplicationPause", paused);
        }

        // For the service stand-ins: an answer that arrives at the start of the next frame.
        public static void NextFrame(Action answer) => nextFrame.Add(answer);

        // Back to a new player: no objects, no saved prefs, time 0.
        public static void Reset()
        {
            foreach (var o in objects.ToArray())
                o.Kill();
            routines.Clear();
            nextFrame.Clear();
            keysPressed.Clear();
            PlayerPrefs.ints.Clear();
            frame = 0;
            scene = "";
        }

        static MonoBehaviour[] Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // Runs the routine to its next yield; one stopped meanwhile is not resumed again.
        static void Step(Routine routine)
        {
            routine.lastFrame = frame;
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == (object)owner);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // No scene files: the objects not kept go, and the host creates those of the new scene.
        public static void LoadScene(string sceneName)
        {
            // The scene changes at once, in the middle of the caller's frame. In Unity, LoadScene
            // takes effect in the next frame.
            foreach (var o in Host.objects.Where(o => !o.kept).ToArray())
                o.Kill();
            Host.scene = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Host.scene };
    }
}
