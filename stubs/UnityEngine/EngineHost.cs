// Not a Unity type: the stand-in engine's host API (scene, frames on game time, lifecycle). Only the host and tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const float FrameTime = 1f / 30f;

        internal static readonly string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Func<string, string[]> SceneLayouts;
        public static bool QuitRequested;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int frameCount;
        internal static string loadedLevel = string.Empty;
        internal static readonly List<WWW> pendingRequests = new List<WWW>();

        private static bool inFrame;
        private static string pendingLevel;
        private static readonly List<AsyncOperation> pendingAsync = new List<AsyncOperation>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static int buildDepth;
        private static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        private class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
                MarkDestroyed(go);
            roots.Clear();
            pendingAsync.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingAwake.Clear();
            pendingRequests.Clear();
            buildDepth = 0;
            pendingLevel = null;
            inFrame = false;
            frameCount = 0;
            loadedLevel = string.Empty;
            QuitRequested = false;
            PrefabLayout.ClearCache();
            PlayerPrefs.Load();
        }

        public static void LoadScene(string name)
        {
            string[] layouts = SceneLayouts != null ? SceneLayouts(name) : null;
            if (layouts == null)
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the scene list");
                return;
            }
            foreach (GameObject go in roots.ToArray())
            {
                if (!go.dontDestroyOnLoad)
                    DestroyNow(go);
            }
            pendingDestroy.Clear();
            loadedLevel = name;
            BeginBuild();
            try
            {
                foreach (string layout in layouts)
                {
                    string objectName = layout.Substring(layout.LastIndexOf('/') + 1);
                    if (PrefabLayout.Build(layout, objectName, null, false) == null)
                        Debug.Log("Scene " + name + ": no layout " + layout);
                }
            }
            finally
            {
                EndBuild();
            }
        }

        // One frame of 1/30 s: Start, Update, Invoke, coroutines, then the end of the frame.
        public static void Step()
        {
            Step(null);
        }

        // One frame in which input (a click) is delivered before the scripts' Update, as Unity does.
        public static void Step(Action input)
        {
            WaitForRequests();
            inFrame = true;
            try
            {
                frameCount++;
                List<MonoBehaviour> live = ActiveBehaviours();
                foreach (MonoBehaviour b in live)
                {
                    if (!b.started && b.awoken && IsLive(b) && b.enabled)
                    {
                        b.started = true;
                        CallMessage(b, "Start", null);
                    }
                }
                if (input != null)
                    input();
                // Only Start and Update are sent each frame, with no FixedUpdate, LateUpdate,
                // OnEnable or OnGUI, unlike Unity, which sends those too.
                foreach (MonoBehaviour b in live)
                {
                    if (b.started && IsLive(b) && b.enabled)
                        CallMessage(b, "Update", null);
                }
                RunInvokes();
                foreach (Coroutine c in coroutines.ToArray())
                {
                    if (!c.done && !c.waitingForEndOfFrame && c.Ready())
                        Advance(c);
                }
                EndOfFrame();
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void Run(float seconds)
        {
            // Game time moves in fixed 1/30 s frames, so Run(0.5f) steps 15 times. In Unity the
            // frame length follows real time.
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++)
                Step();
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            int frames = (int)Math.Round(maxSeconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                if (condition())
                    return true;
                Step();
            }
            return condition();
        }

        public static GameObject FindActive(string nameOrPath)
        {
            foreach (GameObject go in ActiveObjects())
            {
                if (IsNamed(go, nameOrPath))
                    return go;
            }
            return null;
        }

        // The object is so named, or its path from the root ("a/b/c") is or ends with nameOrPath.
        public static bool IsNamed(GameObject go, string nameOrPath)
        {
            if (go.name == nameOrPath)
                return true;
            string path = PathOf(go);
            return path == nameOrPath || path.EndsWith("/" + nameOrPath);
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform.parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        public static void SendFocus(bool focus)
        {
            foreach (MonoBehaviour b in ActiveBehaviours())
                CallMessage(b, "OnApplicationFocus", new object[] { focus });
        }

        // Active objects of the scene, depth first in hierarchy order.
        public static List<GameObject> ActiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in roots.ToArray())
                AddActive(go, list);
            return list;
        }

        private static void AddActive(GameObject go, List<GameObject> list)
        {
            if (!go.activeSelf || go.destroyed)
                return;
            list.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
                AddActive(child.gameObject, list);
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in ActiveObjects())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour)
                        list.Add((MonoBehaviour)c);
                }
            }
            return list;
        }

        private static bool IsLive(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        // ---- lifecycle ----

        internal static void BeginBuild()
        {
            buildDepth++;
        }

        internal static void EndBuild()
        {
            buildDepth--;
            if (buildDepth > 0)
                return;
            MonoBehaviour[] list = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour b in list)
                Awake(b);
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
                return;
            if (buildDepth > 0)
                pendingAwake.Add(b);
            else
                Awake(b);
        }

        private static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy)
                return;
            b.awoken = true;
            CallMessage(b, "Awake", null);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (buildDepth > 0 || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour)
                    Awake((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.children.ToArray())
                AwakeTree(child.gameObject);
        }

        internal static void SetParent(Transform t, Transform parent)
        {
            GameObject go = t.gameObject;
            if (t.parentTransform != null)
                t.parentTransform.children.Remove(t);
            else
                roots.Remove(go);
            t.parentTransform = parent;
            if (parent != null)
                parent.children.Add(t);
            else
                roots.Add(go);
            AwakeTree(go);
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.IsAbstract)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                    break;
            }
            methods[key] = found;
            return found;
        }

        // Calls a message (Awake, Start, Update, ...) if the script has it; errors are logged as Unity does.
        private static void CallMessage(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args == null ? 0 : args.Length);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator)
                    StartCoroutine(b, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                LogException(b.GetType().Name + "." + name, e.InnerException);
            }
        }

        private static void LogException(string where, Exception e)
        {
            Console.Error.WriteLine("Exception in " + where + ": " + e);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            InvokeEntry e = new InvokeEntry();
            e.target = target;
            e.method = method;
            e.due = Time.time + time;
            e.repeat = repeat;
            invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        }

        private static void RunInvokes()
        {
            float now = Time.time;
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e))
                    continue;
                if (e.target.destroyed)
                {
                    invokes.Remove(e);
                    continue;
                }
                if (e.due > now + 0.0001f)
                    continue;
                if (e.repeat > 0)
                    e.due += e.repeat;
                else
                    invokes.Remove(e);
                CallMessage(e.target, e.method, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static void Stop(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        private static void Advance(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                Stop(c);
                return;
            }
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException("coroutine of " + c.owner.GetType().Name, e);
                    Stop(c);
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        Stop(c);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    c.stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is Coroutine && ((Coroutine)current).done)
                    continue;
                c.Wait(current);
                return;
            }
        }

        private static void EndOfFrame()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.waitingForEndOfFrame)
                    Advance(c);
            }
            foreach (AsyncOperation op in pendingAsync.ToArray())
            {
                // Progress climbs by 0.1 at each end of frame up to 0.9. The scene then loads at
                // the first end of frame that finds allowSceneActivation set. That flag starts
                // false here, unlike Unity, where it starts true, so a load waits until a script
                // sets it.
                if (op.steps < 9)
                {
                    op.steps++;
                }
                else if (op.allowSceneActivation)
                {
                    pendingAsync.Remove(op);
                    pendingLevel = null;
                    LoadScene(op.sceneName);
                    op.isDone = true;
                }
            }
            foreach (Object o in pendingDestroy.ToArray())
                DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        // Real time passes for HTTP answers: a frame waits up to its own length while requests are open.
        private static void WaitForRequests()
        {
            pendingRequests.RemoveAll(w => w.isDone);
            if (pendingRequests.Count == 0)
                return;
            Task[] tasks = new Task[pendingRequests.Count];
            for (int i = 0; i < tasks.Length; i++)
                tasks[i] = pendingRequests[i].task;
            Task.WaitAny(tasks, (int)(FrameTime * 1000));
        }

        // ---- scenes and destruction ----

        internal static void LoadLevel(string name)
        {
            if (inFrame)
                pendingLevel = name;
            else
                LoadScene(name);
        }

        internal static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.sceneName = name;
            pendingAsync.Add(op);
            return op;
        }

        internal static void DestroyLater(Object obj)
        {
            if (!Object.IsNull(obj) && !pendingDestroy.Contains(obj))
                pendingDestroy.Add(obj);
        }

        // The scripts destroy only GameObjects.
        internal static void DestroyNow(Object obj)
        {
            // Any other Object makes this cast throw, unlike Unity's Destroy, which can also
            // remove a single component.
            GameObject go = (GameObject)obj;
            if (Object.IsNull(go))
                return;
            Transform t = go.transform;
            if (t.parentTransform != null)
                t.parentTransform.children.Remove(t);
            else
                roots.Remove(go);
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            // Only flags are set, and no OnDestroy message reaches the scripts, unlike Unity,
            // which sends OnDestroy to each destroyed script.
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }
    }
}
