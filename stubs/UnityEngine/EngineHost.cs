// Stand-in for the Unity player and its player loop - not the real engine.
// The host (example, tests) builds scenes in code and drives frames on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        public static float FixedDeltaTime = 0.02f;
        public static string DataPath = Path.Combine(Path.GetTempPath(), "game-data");
        public static event Action<string> Seen;
        public static void See(string line) { Seen?.Invoke(line); }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<ScriptableObject> scriptables = new List<ScriptableObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static AsyncOperation pendingOp;
        internal static Scene activeScene;
        // Answers of outside services, given on the next frame as those services answer later.
        internal static readonly List<Action> later = new List<Action>();
        // An outside service's answer comes after its own screen, once the finger that asked has left the game's.
        internal static void AnswerLater(Action answer)
        {
            later.Add(() => { if (Input.touchCount > 0) AnswerLater(answer); else answer(); });
        }
        static int building;
        static List<MonoBehaviour> deferred = new List<MonoBehaviour>();

        // Forget all objects, scenes, input and time (tests call it first). Seen handlers and DataPath stay.
        public static void Reset()
        {
            foreach (GameObject go in gameObjects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            foreach (ScriptableObject so in scriptables) so.destroyed = true;
            gameObjects.Clear(); behaviours.Clear(); scriptables.Clear(); destroyQueue.Clear();
            coroutines.Clear(); invokes.Clear(); deferred.Clear(); later.Clear();
            scenes.Clear();
            pendingScene = null; pendingOp = null; activeScene = default(Scene); building = 0;
            FixedDeltaTime = 0.02f;
            Time.Reset(); Random.Reset(); Input.Reset(); Physics.Reset(); Camera.all.Clear(); Screen.Reset(); Application.Reset();
            AudioListener.ResetState(); Social.ResetState();
        }

        // SceneManager.LoadScene(name) runs build.
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void SetTouches(params Touch[] touches) { Input.stagedTouches = (Touch[])touches.Clone(); }
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
        // The device's screen in pixels (1920x1080 until set; Reset sets it back).
        public static void SetScreen(int width, int height) { Screen.Set(width, height); }

        // Frames until that much unscaled time has passed.
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            double end = Time.unscaledTimeD + seconds - 1e-6;
            while (Time.unscaledTimeD < end) Frame(dt);
        }

        // One frame of the player loop.
        public static void Frame(float dt = 1f / 30f)
        {
            if (pendingScene != null) LoadPendingScene();
            Time.BeginFrame(dt);
            Input.BeginFrame();
            foreach (Action a in later.ToArray()) { later.Remove(a); try { a(); } catch (Exception e) { LogException(e, null, "answer"); } }
            CallStarts();
            Time.inFixed = true;
            while (Time.fixedTimeD + FixedDeltaTime <= Time.timeD + 1e-6)
            {
                Time.fixedTimeD += FixedDeltaTime;
                ForEachBehaviour("FixedUpdate");
                Physics.Step(FixedDeltaTime);
                ResumeCoroutines(Wait.FixedUpdate);
            }
            Time.inFixed = false;
            CallStarts();
            ForEachBehaviour("Update");
            RunInvokes();
            ResumeCoroutines(Wait.Frame);
            ForEachBehaviour("LateUpdate");
            Renderer.UpdateVisibility();
            ResumeCoroutines(Wait.EndOfFrame);
            Camera.EndFrame(Time.deltaTime);
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
                if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            if (pendingScene != null) LoadPendingScene();
        }

        static void CallStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
        }

        /// <summary>
        /// Scripts get each message in the order they were added; Unity follows the Script
        /// Execution Order settings and otherwise promises no order.
        /// </summary>
        static void ForEachBehaviour(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled && FindMethod(mb.GetType(), method, 0) != null)
                    Call(mb, method);
        }

        // ---- scenes ----

        internal static void RequestScene(string name, AsyncOperation op)
        {
            pendingScene = name;
            pendingOp = op;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            AsyncOperation op = pendingOp;
            pendingScene = null;
            pendingOp = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parent is null && !go.keepOnLoad) DestroyNow(go);
            destroyQueue.RemoveAll(d => d.Key.destroyed);
            activeScene = new Scene(name);
            See("scene " + name);
            // As in a scene load: every object of the scene exists (fields set) before the first Awake.
            building++;
            try { build(); }
            catch (Exception e) { LogException(e, null, "scene " + name); }
            finally { building--; }
            List<MonoBehaviour> list = deferred;
            deferred = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in list) Activate(mb);
            if (op != null) op.Complete();
        }

        // ---- lifecycle ----

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            Activate(mb);
        }

        // Awake (once) and OnEnable, when the object is active.
        static void Activate(MonoBehaviour mb)
        {
            if (building > 0) { deferred.Add(mb); return; }
            if (mb.destroyed || !mb.go.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.enableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || mb.destroyed) return;
            if (mb.enabled) Activate(mb);
            else Deactivate(mb);
        }

        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            foreach (GameObject go in Subtree(root))
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (nowActive) Activate(mb);
                    else if (!go.activeInHierarchy)
                    {
                        Deactivate(mb);
                        StopCoroutines(mb, co => true);
                    }
                }
        }

        static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform t in list[i].transform.children) list.Add(t.go);
            return list;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                List<GameObject> sub = Subtree(g);
                foreach (GameObject x in sub)
                    foreach (Component c in x.components.ToArray())
                        if (c is MonoBehaviour mb) Deactivate(mb);
                foreach (GameObject x in sub)
                {
                    foreach (Component c in x.components.ToArray()) DestroyComponent(c);
                    x.destroyed = true;
                    gameObjects.Remove(x);
                }
                if (!(g.transform.parentField is null)) g.transform.parentField.children.Remove(g.transform);
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) Deactivate(mb);
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else
            {
                Call(o, "OnDisable");
                Call(o, "OnDestroy");
                o.destroyed = true;
                scriptables.Remove(o as ScriptableObject);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                CancelInvokes(mb, null);
                if (mb.awoken) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---- calling scripts by name, as the engine does ----

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name, argCount), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
            methods[(type, name, argCount)] = found;
            return found;
        }

        // Calls a script method; an exception is logged and the frame goes on. A callback that is
        // a coroutine (IEnumerator Start ...) is started as one.
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            if (m == null) return null;
            object r = Invoke(target, m, args);
            // Any callback that returns an IEnumerator is started as a coroutine here, while Unity
            // accepts that for Start but reports an error for an Awake or Update written as one.
            if (r is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, name);
            return r;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, target, m.Name); }
            catch (ArgumentException e) { LogException(e, target, m.Name); }
            return null;
        }

        internal static void LogException(Exception e, object target, string where)
        {
            string on = target is Object o ? target.GetType().Name + "." + where + " on '" + o.name + "'" : where;
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            // Each exception is one line with only the first stack frame; Unity's console keeps
            // the full trace.
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + on + ") " + at);
        }
    }
}
