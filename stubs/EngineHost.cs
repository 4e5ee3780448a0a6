// Stand-in for the game engine's player loop: the host's part of the engine. A host (the example,
// the tests) resets it, gives the scene list, builds a scene's objects on sceneLoaded and calls
// Step for each frame, which runs Start, FixedUpdate, Update, Invoke, coroutines, tweens, scene
// loads and the deferred Destroy as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        const double Eps = 1e-5;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static (string name, int index)? pendingLoad;

        /// <summary>Scene names by build index.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>What Debug.Log, analytics, links and sounds were told, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Print the log to the console as it grows.</summary>
        public static bool Echo;

        public static bool InFrame { get; private set; }
        public static int FrameCount { get; private set; }
        public static double Now { get; private set; }
        internal static string ActiveScene = "";
        internal static string LoadingScene;

        class Invocation { public MonoBehaviour Owner; public string Method; public double Due; public float Repeat; }

        /// <summary>Forgets every object, timer and tween; starts from an empty save unless told.</summary>
        public static void Reset(string activeScene = "", bool keepPrefs = false)
        {
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); loads.Clear();
            pendingLoad = null; Log.Clear(); Errors.Clear();
            DG.Tweening.DOTween.KillAll();
            Now = 0; FrameCount = 0; InFrame = false; Time.deltaTime = 0f;
            ActiveScene = activeScene; LoadingScene = null;
            // Random is reseeded with 1 on every reset, so each run rolls the same numbers, unlike
            // Unity, whose seed differs from run to run.
            Input.ResetAll(); Physics.Aim(null); Random.InitState(1);
            if (!keepPrefs) PlayerPrefs.UseFile(null);
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            InFrame = true;
            FrameCount++;
            Now += dt;
            Time.deltaTime = dt;
            try
            {
                RunStarts();
                // FixedUpdate runs exactly once per Step and sees the frame's dt as
                // Time.deltaTime. Unity runs it on its fixed timestep, zero or more times a frame,
                // with Time.deltaTime giving the fixed step there.
                foreach (Behaviour b in Running()) Call(b, "FixedUpdate");
                foreach (Behaviour b in Running()) Call(b, "Update");
                RunInvokes();
                RunRoutines();
                DG.Tweening.DOTween.Step(dt);
                RunLoads();
                EndOfFrame();
            }
            finally { InFrame = false; }
            PlayerPrefs.Flush();
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            int frames = (int)Math.Round(seconds / dt);
            for (int i = 0; i < frames; i++) Step(dt);
        }

        public static void Print(string line)
        {
            Log.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        internal static void Register(GameObject g) { objects.Add(g); }
        internal static List<GameObject> Objects() { return objects.FindAll(g => !g.destroyed); }

        static List<Behaviour> Running()
        {
            var list = new List<Behaviour>();
            // Behaviours run in the order their objects were registered and their components
            // added, a fixed order that Unity does not promise between scripts.
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && !b.destroyed && b.enabled && b.started) list.Add(b);
            return list;
        }

        static void RunStarts()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (GameObject g in objects.ToArray())
                    if (g.activeInHierarchy)
                        foreach (Component c in g.components.ToArray())
                            if (c is Behaviour b && b.awoken && !b.started && b.enabled && !b.destroyed && g.activeInHierarchy)
                            {
                                b.started = true;
                                Call(b, "Start");
                                again = true;
                            }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            if (found == null && parameters == 1) found = FindMethod(type, name, 0);
            methods[key] = found;
            return found;
        }

        internal static void Call(Component target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m == null) return;
            object result = Guard(() => m.Invoke(target, null));
            if (result is IEnumerator e && target is MonoBehaviour mb) StartRoutine(mb, e);
        }

        static object Guard(Func<object> action)
        {
            try { return action(); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Print("exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject g, bool active)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (active) { if (!b.awoken) Awaken(b); else if (b.enabled) Call(b, "OnEnable"); }
                else
                {
                    if (b.awoken && b.enabled) Call(b, "OnDisable");
                    if (b is MonoBehaviour mb) StopRoutines(mb);
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        // Invoke

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { Owner = owner, Method = method, Due = Now + time, Repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Now < i.Due - Eps) continue;
                if (i.Owner.destroyed) { invokes.Remove(i); continue; }
                if (i.Repeat > 0f) i.Due += i.Repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.Owner.GetType(), i.Method, 0);
                if (m != null) Guard(() => m.Invoke(i.Owner, null));
            }
        }

        // Coroutines

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) routines.Add(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner) { routines.RemoveAll(c => c.owner == (object)owner); }

        static void Advance(Coroutine co)
        {
            co.waitOp = null; co.waitFor = null; co.resumeAt = 0; co.waitFrame = FrameCount;
            try
            {
                while (co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    object y = top.Current;
                    if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                    if (y is WaitForSeconds w) co.resumeAt = Now + w.seconds;
                    else if (y is AsyncOperation op) co.waitOp = op;
                    else if (y is Coroutine other) co.waitFor = other;
                    // Any other yielded value, null included, only makes the coroutine wait for
                    // the next frame. Unity, by contrast, resumes after a WaitForEndOfFrame within
                    // the same frame.
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            co.done = true;
        }

        static void RunRoutines()
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { routines.Remove(co); continue; }
                if (FrameCount <= co.waitFrame || Now < co.resumeAt - Eps) continue;
                if (co.waitOp != null && !co.waitOp.isDone) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Advance(co);
                if (co.done) routines.Remove(co);
            }
        }

        // Destroy

        internal static void DestroyLater(Object obj, float t) { destroys.Add((obj, Now + t)); }

        /// <summary>
        /// A Transform, or any Object that is neither a GameObject nor another component, is only
        /// flagged as destroyed here. Unity refuses to destroy a Transform component and logs an
        /// error instead.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) ActivationChanged(g, false);
                DestroyTree(g);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                if (c is Behaviour b2 && b2.awoken) Call(b2, "OnDestroy");
                Forget(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
            foreach (Component c in g.components) Forget(c);
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToArray()) DestroyTree(child.gameObject);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { CancelInvokes(mb, null); StopRoutines(mb); }
        }

        // Scenes

        internal static void LoadScene(string name, int index, LoadSceneMode mode)
        {
            if (name == null) name = Scenes[index];
            if (InFrame && mode == LoadSceneMode.Single) { pendingLoad = (name, index); return; }
            LoadSceneNow(name, mode);
        }

        static void LoadSceneNow(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
                ActiveScene = name;
            }
            LoadingScene = name;
            try { SceneManager.RaiseLoaded(SceneManager.GetSceneByName(name), mode); }
            finally { LoadingScene = null; }
            Print("scene loaded: " + name + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
        }

        internal static AsyncOperation LoadAsync(int index, LoadSceneMode mode)
        {
            var op = new AsyncOperation { sceneIndex = index, mode = mode };
            loads.Add(op);
            return op;
        }

        static void RunLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    // Progress gains 0.3 a frame whatever the scene, so a load starting at 0
                    // reaches 0.9 on the third Step after LoadAsync and, if activation is allowed,
                    // loads on the fourth. In Unity the time depends on the scene.
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                    if (op.progress >= 0.9f) Print("scene " + op.sceneIndex + " preloaded: " + Scenes[op.sceneIndex]);
                    continue;
                }
                if (!op.allowSceneActivation) continue;
                loads.Remove(op);
                LoadSceneNow(Scenes[op.sceneIndex], op.mode);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        static void EndOfFrame()
        {
            foreach (var d in destroys.ToArray())
                if (Now >= d.due - Eps) { destroys.Remove(d); DestroyNow(d.obj); }
            // As in the engine, a load waits behind an async load whose activation is held back.
            if (pendingLoad.HasValue && !loads.Exists(op => !op.allowSceneActivation))
            {
                var load = pendingLoad.Value;
                pendingLoad = null;
                LoadSceneNow(load.name, LoadSceneMode.Single);
            }
            Input.EndFrame();
        }
    }
}
