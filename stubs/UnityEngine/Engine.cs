// Stand-in for Unity's player loop: runs the scene headless one frame at a time, with touches, triggers, coroutines, Invokes and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        /// <summary>Where Debug.Log and the stand-ins' lines go.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Lays out a scene by build index; the start fills it.</summary>
        public static Func<int, bool> Builder = n => false;

        /// <summary>Per-frame work of the tween stand-ins, run after the behaviours' Update.</summary>
        public static event Action Tick;

        public static bool QuitRequested { get; internal set; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<string> namesSeen = new HashSet<string>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static int? pendingScene;
        static GameObject touched;
        static bool touchDown, touchUp;
        internal static Vector3 mousePosition;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        public static void Log(string line) { Out.WriteLine(line); }

        /// <summary>A script's exception is printed, and the frame goes on.</summary>
        internal static void Report(Exception e) { Log("exception: " + e.GetType().Name + ": " + e.Message); }

        /// <summary>One line: world position, local scale, z angle, active, and each component's state.</summary>
        public static string Describe(GameObject go)
        {
            Transform t = go.transform;
            string line = go.name + ": pos " + t.position + " scale " + t.localScale + " angle " + t.eulerAngles.z.ToString("F2")
                + (go.activeInHierarchy ? " active" : " inactive");
            foreach (Component c in go.components)
                if (!(c is Transform) && !c.destroyed) line += " | " + c.GetType().Name + c.State();
            return line.Replace("-0.00", "0.00");
        }

        /// <summary>Every object of the scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        /// <summary>A prefab: an object kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name, true);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.now += Time.deltaTime;
            foreach (Behaviour b in Behaviours())
            {
                if (b.started || !b.enabled || !Live(b)) continue;
                b.started = true;
                object result = Call(b, "Start");
                if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            Touches();
            foreach (Behaviour b in Behaviours())
                if (b.started && b.enabled && Live(b)) Call(b, "Update");
            Tick?.Invoke();
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed || i.owner.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.now + 1e-6 < i.due) continue;
                invokes.Remove(i);
                Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.lastFrame != Time.frameCount && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            // Trigger messages go out after Update, Invokes and coroutines of the frame. In Unity,
            // the physics step and its trigger callbacks come before Update.
            Triggers();
            EndOfFrame();
        }

        static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b) list.Add(b);
            return list;
        }

        static bool Live(Component c) { return !c.destroyed && !c.owner.destroyed && c.owner.activeInHierarchy; }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] queue = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in queue) Remove(o);
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed || c.owner.owner.destroyed || !c.owner.owner.activeInHierarchy);
            if (pendingScene.HasValue)
            {
                int n = pendingScene.Value;
                pendingScene = null;
                Load(n);
            }
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.owner.components.Remove(c);
                c.owner.destroyedTypes.Add(c.GetType());
            }
        }

        internal static void RequestLoad(int n) { pendingScene = n; }

        /// <summary>Destroys every object not kept and has the start's builder lay out scene n.</summary>
        public static void Load(int n)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.kept) Remove(go);
            namesSeen = new HashSet<string>(objects.Select(o => o.name));
            contacts.Clear();
            touched = null;
            if (!Builder(n)) return;
            SceneManagement.SceneManager.current = n;
        }

        /// <summary>Clears the whole engine state, for a fresh run in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            objects.Clear();
            namesSeen.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            keys.Clear();
            contacts.Clear();
            pendingScene = null;
            touched = null;
            QuitRequested = false;
            Time.timeScale = 1f;
            Time.now = 0;
            Time.frameCount = 0;
        }

        // ---- messages

        /// <summary>Calls a method by name (any visibility) on one component; exceptions are printed.</summary>
        internal static object Call(Component target, string method, object arg = null, bool withArg = false)
        {
            MethodInfo m = Find(target.GetType(), method, withArg);
            if (m == null) return null;
            return Run(target, m, withArg, arg);
        }

        static object Run(Component target, MethodInfo m, bool withArg, object arg = null)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
                return null;
            }
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type type, string method, bool withArg)
        {
            if (!methods.TryGetValue((type, method, withArg), out MethodInfo found))
                methods[(type, method, withArg)] = found = Lookup(type, method, withArg);
            return found;
        }

        static MethodInfo Lookup(Type type, string method, bool withArg)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == method && (count == 0 || (count == 1 && withArg))) return m;
                }
            }
            return null;
        }

        /// <summary>SendMessage: the named method on every behaviour of the object. False when none has it.</summary>
        public static bool Send(GameObject target, string method, object arg, bool withArg)
        {
            bool found = false;
            foreach (Component c in target.components.ToArray())
            {
                if (!(c is Behaviour) || c.destroyed) continue;
                MethodInfo m = Find(c.GetType(), method, withArg);
                if (m == null) continue;
                found = true;
                object value = arg;
                Type p = m.GetParameters().Length == 1 ? m.GetParameters()[0].ParameterType : null;
                if (p != null && value != null && !p.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, p);
                Run(c, m, withArg, value);
            }
            return found;
        }

        // ---- touches and keys

        /// <summary>
        /// Touches an object: only an active one with an enabled BoxCollider and a non-zero world
        /// scale in x and y can be reached. The press goes out at the next frame.
        /// </summary>
        public static bool Touch(GameObject go)
        {
            BoxCollider box = go.components.OfType<BoxCollider>().FirstOrDefault(b => !b.destroyed);
            Vector3 scale = go.transform.lossyScale;
            // Unity casts a ray from the pointer and accepts any collider type it hits. Here the
            // press is placed straight on this object, with no ray and no nearer collider able to
            // block it.
            if (!go.activeInHierarchy || box == null || !box.enabled || scale.x == 0f || scale.y == 0f) return false;
            touched = go;
            touchDown = true;
            touchUp = false;
            mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
            return true;
        }

        /// <summary>Moves the touch onto a world point, through the current camera.</summary>
        public static void MoveTouch(Vector3 world) { mousePosition = Camera.main.WorldToScreenPoint(world); }

        public static void Release() { touchUp = true; }

        public static void Key(KeyCode key, bool held)
        {
            if (held) keys.Add(key); else keys.Remove(key);
        }

        static void Touches()
        {
            if (touched == null) return;
            GameObject go = touched;
            if (touchDown) { touchDown = false; Send(go, "OnMouseDown", null, false); }
            else if (touchUp) { touched = null; touchUp = false; Send(go, "OnMouseUp", null, false); }
            else Send(go, "OnMouseDrag", null, false);
        }

        // ---- triggers

        static void Triggers()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider b && b.enabled && !b.destroyed) boxes.Add(b);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach ((Collider a, Collider b) in now)
            {
                if (!contacts.Contains((a, b)))
                {
                    Contact(a, b, "OnTriggerEnter");
                }
                Contact(a, b, "OnTriggerStay");
            }
            // Only the pairs that overlap this frame are kept. A pair that stops overlapping is
            // dropped without any message, whereas Unity sends OnTriggerExit to both sides.
            contacts = now;
        }

        static void Contact(Collider a, Collider b, string message)
        {
            if (a.destroyed || b.destroyed || a.owner.destroyed || b.owner.destroyed) return;
            Send(a.owner, message, b, true);
            if (a.destroyed || b.destroyed || a.owner.destroyed || b.owner.destroyed) return;
            Send(b.owner, message, a, true);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            // Only x and y are compared, so boxes at different depths still count as overlapping.
            // The boxes are also unrotated, while Unity's 3D physics checks all three axes with
            // rotation.
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        double resumeAt;
        internal bool done;
        internal int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (owner.destroyed || owner.owner.destroyed || !owner.owner.activeInHierarchy) { done = true; return false; }
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.now + 1e-6 >= resumeAt;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case AsyncOperation a: return a.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            waitingOn = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                    more = false;
                    stack.Clear();
                    break;
                }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingOn = y;
                if (y is WaitForSeconds w) resumeAt = Time.now + w.seconds;
                return;
            }
            done = true;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
