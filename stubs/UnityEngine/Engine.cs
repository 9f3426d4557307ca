// Stand-in for Unity's player loop, driven by the player program one frame at a time:
// Awake/OnEnable/OnDisable as objects become active or inactive, Start before the first Update,
// FixedUpdate at Time.fixedDeltaTime, Update, Invoke, coroutines, animation, then destruction at the end of the frame.
// An exception in a script is printed and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static bool building;
        internal static int version;

        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static List<Behaviour> live = new List<Behaviour>();
        private static int liveVersion = -1;
        private static float fixedTime;
        private static bool inEndOfFrame;

        // Runs one frame of 1/60 s of real time, scaled by Time.timeScale.
        public static void RunFrame()
        {
            Time.frameCount++;
            // Every frame lasts exactly 1/60 s times timeScale here, whereas Unity measures real
            // elapsed time and caps deltaTime at maximumDeltaTime.
            float delta = FrameTime * Time.timeScale;
            Time.time += delta;
            fixedTime += delta;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEachLive("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = delta;

            StartNew();
            ForEachLive("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (Behaviour b in Live())
            {
                if (b is IAnimated && b.isActiveAndEnabled && !b.destroyed)
                {
                    ((IAnimated)b).Tick(delta);
                }
            }
            inEndOfFrame = true;
            RunCoroutines(true);
            inEndOfFrame = false;
            DestroyQueued();
            Input.EndFrame();
        }

        // Start for the scripts that are active and haven't started: those that became active since the last frame began.
        public static void StartNew()
        {
            foreach (Behaviour b in Live())
            {
                if (b is MonoBehaviour && !b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    Call((MonoBehaviour)b, "Start", null);
                }
            }
        }

        internal static List<Behaviour> Live()
        {
            if (liveVersion != version)
            {
                live = new List<Behaviour>();
                foreach (GameObject go in scene)
                {
                    if (go.activeInHierarchy)
                    {
                        foreach (Component c in go.components)
                        {
                            if (c is Behaviour && ((Behaviour)c).enabled)
                            {
                                live.Add((Behaviour)c);
                            }
                        }
                    }
                }
                liveVersion = version;
            }
            return live;
        }

        private static void ForEachLive(string method)
        {
            foreach (Behaviour b in Live())
            {
                if (b is MonoBehaviour && b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    Call((MonoBehaviour)b, method, null);
                }
            }
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
            version++;
        }

        // Brings Awake/OnEnable/OnDisable of a subtree in line with whether its objects are active.
        internal static void Refresh(GameObject go)
        {
            if (go == null || !go.inScene)
            {
                return;
            }
            version++;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed)
                {
                    continue;
                }
                bool active = go.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
                bool enable = go.activeInHierarchy && b.enabled;
                if (enable && !b.enableCalled)
                {
                    b.enableCalled = true;
                    Call(b, "OnEnable", null);
                }
                else if (!enable && b.enableCalled)
                {
                    b.enableCalled = false;
                    Call(b, "OnDisable", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        // Calls a script's method by name, with or without its one argument; false when it has none.
        internal static bool Call(MonoBehaviour target, string name, object argument)
        {
            MethodInfo method = Find(target.GetType(), name);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        public static void Report(Exception e)
        {
            Debug.Print(e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        private static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                methods[key] = found;
            }
            return found;
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>(Time.time + Math.Max(delay, FrameTime / 2), new KeyValuePair<MonoBehaviour, string>(target, method)));
        }

        private static void RunInvokes()
        {
            List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> due = invokes.FindAll(i => i.Key <= Time.time);
            invokes.RemoveAll(i => i.Key <= Time.time);
            foreach (KeyValuePair<float, KeyValuePair<MonoBehaviour, string>> i in due)
            {
                if (i.Value.Key)
                {
                    Call(i.Value.Key, i.Value.Value, null);
                }
            }
        }

        internal static void StartCoroutine(Coroutine c)
        {
            coroutines.Add(c);
            Advance(c);
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                }
                else if (c.atEndOfFrame == endOfFrame && Time.frameCount >= c.readyFrame && Time.time >= c.readyTime)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        private static void Advance(Coroutine c)
        {
            try
            {
                c.done = !c.routine.MoveNext();
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
            }
            if (c.done)
            {
                return;
            }
            object wait = c.routine.Current;
            c.atEndOfFrame = wait is WaitForEndOfFrame;
            c.readyFrame = Time.frameCount + (c.atEndOfFrame && !inEndOfFrame ? 0 : 1);
            c.readyTime = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : 0;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        private static void DestroyQueued()
        {
            Object[] queued = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object obj in queued)
            {
                if (obj.destroyed)
                {
                    continue;
                }
                if (obj is GameObject)
                {
                    GameObject go = (GameObject)obj;
                    go.SetActive(false);
                    go.transform.Unlink();
                    DestroyTree(go);
                }
                else if (obj is Component)
                {
                    Component c = (Component)obj;
                    if (c is Behaviour)
                    {
                        ((Behaviour)c).enabled = false;
                    }
                    // A component destroyed on its own gets no OnDestroy in this stub, unlike
                    // Unity, which calls OnDestroy on a destroyed MonoBehaviour.
                    c.go.components.Remove(c);
                    c.destroyed = true;
                }
                else
                {
                    obj.destroyed = true;
                }
                version++;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children)
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour)
                {
                    // OnDestroy goes to every script in the tree here, including scripts never
                    // awoken; Unity sends it only to objects that were once active.
                    Call((MonoBehaviour)c, "OnDestroy", null);
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            scene.Remove(go);
        }
    }

    internal interface IAnimated
    {
        void Tick(float delta);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static float time;
        public static int frameCount;

        /// <summary>
        /// This is simply Time.time in this stub, whereas Unity restarts it at each scene load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
    }
}
