// Stand-in of the Unity engine: the player's frame loop and the messages it sends (no Unity counterpart).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool quitRequested;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int fixedSteps;
        internal static int endOfFrames;
        internal static double unscaledTime;
        internal static string pendingLevel;
        internal static AsyncOperation pendingLoad;

        /// <summary>
        /// Each frame advances time by exactly a sixtieth of a second, however long it really took,
        /// while Unity measures each frame's real duration.
        /// </summary>
        const float FrameTime = 1f / 60f;
        static double fixedTimeLeft;
        static List<KeyValuePair<Object, double>> toDestroy = new List<KeyValuePair<Object, double>>();
        static Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (Object.Alive(go) && go.transform.parentValue == null) DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            pendingLevel = null;
            pendingLoad = null;
            unscaledTime = 0;
            fixedTimeLeft = 0;
            fixedSteps = 0;
            endOfFrames = 0;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            Application.loadedLevelNameValue = "";
            Application.logCallback = null;
            quitRequested = false;
        }

        public static void Frame()
        {
            Time.BeginFrame(FrameTime);
            unscaledTime += FrameTime;
            Input.BeginFrame();

            StartAll();
            fixedTimeLeft += Time.deltaTime;
            while (fixedTimeLeft >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTimeLeft -= Time.fixedDeltaTime;
                fixedSteps++;
                Time.inFixedStep = true;
                CallAll("FixedUpdate");
                Time.inFixedStep = false;
                ResumeAll(typeof(WaitForFixedUpdate));
            }
            StartAll();
            CallAll("Update");
            ResumeAll(null);
            CallAll("LateUpdate");
            endOfFrames++;
            ResumeAll(typeof(WaitForEndOfFrame));
            // Destroys run after the WaitForEndOfFrame coroutines, so those still see objects
            // destroyed this frame, while Unity destroys them after the Update loop, before
            // rendering.
            DestroyDue();
            coroutines.RemoveAll(c => c.done || c.stopped || !Object.Alive(c.owner));
            LoadPendingLevel();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static bool RunUntil(Func<bool> done, float realSeconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(realSeconds);
            while (!done())
            {
                if (DateTime.UtcNow >= end) return false;
                Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        static void StartAll()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !mb.live || !Object.Alive(mb)) continue;
                mb.started = true;
                Call(mb, "Start", null);
            }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.live && Object.Alive(mb)) Call(mb, message, null);
            }
        }

        static void ResumeAll(Type phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && !c.stopped && Object.Alive(c.owner) && Due(c, phase)) c.Step();
            }
        }

        // phase: WaitForFixedUpdate after a fixed step, WaitForEndOfFrame at the end, null after Update.
        static bool Due(Coroutine c, Type phase)
        {
            object w = c.wait;
            if (w is WaitForFixedUpdate) return phase == typeof(WaitForFixedUpdate) && fixedSteps > c.mark;
            if (w is WaitForEndOfFrame) return phase == typeof(WaitForEndOfFrame) && endOfFrames > c.mark;
            if (phase != null || w is Coroutine || Time.frameCount <= c.mark) return false;
            if (w is WaitForSeconds) return Time.timeValue + 1e-5 >= c.resumeAt;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        // Finds a message by name whatever its access, on the script's class or its bases.
        static MethodInfo Find(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!messages.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                messages[type] = byName;
            }
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (candidate.Name != name || candidate.GetParameters().Length > 1 || candidate.IsGenericMethodDefinition) continue;
                    if (m == null || candidate.GetParameters().Length == 0) m = candidate;
                }
            }
            byName[name] = m;
            return m;
        }

        // Calls a message if the script has it; one that returns IEnumerator runs as a coroutine.
        // An exception is logged and the frame goes on.
        static void Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
            try
            {
                IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
                // Any message that returns IEnumerator becomes a coroutine here, Update included,
                // while Unity rejects Update as a coroutine.
                if (routine != null) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                LogException(e);
            }
        }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            // Exceptions go out through Debug.LogError, so the log callback gets LogType.Error and
            // the logger's own stack, not LogType.Exception and the exception's trace as in Unity.
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !Object.Alive(mb) || Find(mb.GetType(), name) == null) continue;
                any = true;
                Call(mb, name, arg);
            }
            return any;
        }

        // Awake, then OnEnable if enabled: a component added to an active object, or its object
        // becoming active in the hierarchy.
        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !Object.Alive(mb) || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabledValue && !mb.live && Object.Alive(mb) && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable", null);
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable", null);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy) return;
            if (mb.enabledValue) Wake(mb);
            else Sleep(mb);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Sleep(mb);
                mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was) Activate(go);
            else if (was && !now) Deactivate(go);
        }

        internal static void QueueDestroy(Object obj, double at)
        {
            toDestroy.Add(new KeyValuePair<Object, double>(obj, at));
        }

        static void DestroyDue()
        {
            List<KeyValuePair<Object, double>> due = toDestroy.FindAll(p => Time.timeValue + 1e-5 >= p.Value);
            toDestroy.RemoveAll(p => Time.timeValue + 1e-5 >= p.Value);
            foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                DestroyTree(go);
                Transform p = go.transform.parentValue;
                if (p != null) p.children.Remove(go.transform);
                return;
            }
            Component c = obj as Component;
            if (c == null)
            {
                obj.destroyed = true;
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Sleep(mb);
                mb.StopAllCoroutines();
                if (mb.awoken) Call(mb, "OnDestroy", null);
                behaviours.Remove(mb);
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    mb.StopAllCoroutines();
                    if (mb.awoken) Call(mb, "OnDestroy", null);
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void LoadPendingLevel()
        {
            AsyncOperation op = pendingLoad;
            string level = pendingLevel;
            if (op != null)
            {
                // Progress holds at 0.9 while activation is held back, as in Unity, but once
                // allowed the load completes at the end of this frame instead of loading in the
                // background as Unity does.
                op.progressValue = 0.9f;
                if (!op.allowSceneActivation) return;
                level = op.level;
            }
            if (level == null) return;
            pendingLevel = null;
            pendingLoad = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (Object.Alive(go) && go.transform.parentValue == null && !go.dontDestroyOnLoad) DestroyNow(go);
            }
            Application.loadedLevelNameValue = level;
            Time.timeSinceLevelLoadValue = 0;
            if (op != null)
            {
                op.progressValue = 1f;
                op.isDoneValue = true;
            }
        }
    }
}
