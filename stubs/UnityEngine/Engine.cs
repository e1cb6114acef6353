// Stand-in for the Unity engine: the player loop. The host registers its scenes here, loads one,
// steps frames of 1/30 s and hears, one line each, what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<KeyValuePair<string, AsyncOperation>> additive = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<Transform, int> moving = new Dictionary<Transform, int>();
        static readonly Dictionary<Transform, int> movePrinted = new Dictionary<Transform, int>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string nextLevel;
        static bool building, buildingPrefab;

        /// <summary>One line for each change a player would see or hear.</summary>
        public static event Action<string> Reported;
        /// <summary>Exceptions that scripts threw; Unity logs them and carries on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static int frameCount { get; private set; }
        public static double time { get; private set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Builds a prefab: the objects made in build belong to no scene.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            buildingPrefab = true;
            try { return build(); } finally { buildingPrefab = false; }
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

        internal static void Created(GameObject go)
        {
            if (buildingPrefab) return;
            go.inScene = true;
            go.live = !building;
            objects.Add(go);
        }

        internal static void Report(GameObject go, string what)
        {
            if (go == null || (go.inScene && go.live)) Report((go == null ? "" : go.Path + ": ") + what);
        }
        public static void Report(string line) { Reported?.Invoke(line); }

        /// <summary>Unloads every object, even those kept on load, and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Unload(go);
            objects.Clear(); coroutines.Clear(); toDestroy.Clear(); additive.Clear();
            moving.Clear(); movePrinted.Clear(); scenes.Clear(); Errors.Clear();
            nextLevel = null; frameCount = 0; time = 0;
            Time.Reset(); Input.Reset(); Screen.Reset(); Application.Reset();
            PlayerPrefs.Reset(); Resources.Reset(); TouchScreenKeyboard.Reset(); Ping.answersHeld = false;
            WebCamTexture.devices = new WebCamDevice[0];
        }

        /// <summary>Replaces the scene at once, as the host's first load.</summary>
        public static void LoadScene(string name) { Load(name, false); }

        static void Load(string name, bool add)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not known.");
            if (!add)
                foreach (GameObject go in objects.Where(g => !g.destroyed && !g.transform.root.gameObject.keptOnLoad).ToList())
                    Unload(go);
            int first = objects.Count;
            building = true;
            try { build(); } finally { building = false; }
            List<GameObject> made = objects.Skip(first).ToList();
            foreach (GameObject go in made) go.live = true;
            Report((add ? "scene added: " : "scene loaded: ") + name);
            foreach (GameObject go in made)
                if (!go.destroyed && go.activeInHierarchy) Wake(go);
        }

        internal static void LoadLevel(string name) { nextLevel = name; }
        internal static AsyncOperation LoadAdditive(string name)
        {
            AsyncOperation op = new AsyncOperation();
            additive.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        /// <summary>One frame: Start, Update, coroutines, end of frame, destroys, scene loads.</summary>
        public static void Step()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (GameObject go in Live())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken && !mb.started && go.activeInHierarchy && !go.destroyed)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
            foreach (GameObject go in Live())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.started && go.activeInHierarchy && !go.destroyed) Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.Ready()) Advance(co);
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.wait is WaitForEndOfFrame) Advance(co);
            coroutines.RemoveAll(c => c.done);
            foreach (GameObject go in toDestroy.ToList())
            {
                if (!go.destroyed) Report(go, "removed");
                Unload(go);
            }
            toDestroy.Clear();
            ReportMotion();
            if (nextLevel != null)
            {
                string name = nextLevel;
                nextLevel = null;
                Load(name, false);
            }
            foreach (KeyValuePair<string, AsyncOperation> load in additive.ToList())
            {
                additive.Remove(load);
                Load(load.Key, true);
                load.Value.isDone = true;
            }
            Input.EndFrame();
        }

        /// <summary>Steps frames until that much game time has passed (frames alone while time is stopped).</summary>
        public static void Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
        }

        static void Call(MonoBehaviour mb, string method)
        {
            var key = (mb.GetType(), method);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m == null) return;
            try
            {
                // Any called message whose method returns an IEnumerator is started as a coroutine
                // here, Update and Awake included, whereas Unity runs Start, but not Update, as a
                // coroutine when it returns one.
                if (m.Invoke(mb, null) is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.Error.WriteLine(mb.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        /// <summary>Awake then OnEnable for each component not yet awake, while the object stays active.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy || go.destroyed) return;
                if (mb.awoken) continue;
                mb.awoken = true;
                Call(mb, "Awake");
                if (go.activeInHierarchy) Call(mb, "OnEnable");
            }
        }

        /// <summary>Applies a change and runs OnEnable, Awake or OnDisable where it changes what is active.</summary>
        internal static void ChangeActivity(GameObject go, Action change)
        {
            List<Transform> tree = go.transform.SelfAndDescendants().ToList();
            List<bool> before = tree.Select(t => t.gameObject.activeInHierarchy).ToList();
            change();
            if (!go.live) return;
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i].gameObject;
                bool now = g.activeInHierarchy;
                if (now == before[i] || g.destroyed) continue;
                if (now)
                {
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                        if (g.activeInHierarchy) Call(mb, "OnEnable");
                    Wake(g);
                }
                else Disable(g);
            }
        }

        static void Disable(GameObject g)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner.gameObject == g)) co.done = true;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList()) Call(mb, "OnDisable");
        }

        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null) { toDestroy.Add(go); return; }
            // A component is taken off its game object and counts as destroyed at once, while a
            // game object waits for the end of the frame; Unity delays the destruction of both
            // until after the current Update loop.
            if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        static void Unload(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
            {
                if (t.gameObject.live && t.gameObject.activeInHierarchy) Disable(t.gameObject);
                // Objects are only marked destroyed and no OnDestroy message is sent, whereas
                // Unity calls OnDestroy on the awoken scripts of an object that is destroyed or
                // unloaded with its scene.
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
            }
            go.transform.parent?.children.Remove(go.transform);
            objects.RemoveAll(g => g.destroyed);
        }

        /// <summary>Copies a prefab or object into the scene and wakes the copy before returning it.</summary>
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values.Where(v => v is Component && !(v is Transform)))
                foreach (FieldInfo f in Fields(o.GetType()))
                    if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(o, mapped);
            foreach (Transform t in copy.transform.SelfAndDescendants().ToList())
                if (t.gameObject.live && t.gameObject.activeInHierarchy) Wake(t.gameObject);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.CopyFrom(source.transform);
            copy.transform.parent = parent;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone leaves arrays, lists and other reference fields shared between
                // source and copy, and Clone remaps only fields typed as an engine Object, whereas
                // Unity's Instantiate gives the copy its own serialized values and also remaps
                // references held in arrays and lists.
                Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType)) yield return f;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Errors.Add(new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            try { co.done = !co.routine.MoveNext(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.Error.WriteLine(co.owner.GetType().Name + " coroutine: " + e);
                co.done = true;
            }
            if (co.done) return;
            co.wait = co.routine.Current;
            co.since = frameCount;
            co.until = time + ((co.wait as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Moved(Transform t)
        {
            if (t.gameObject.inScene && t.gameObject.live) moving[t] = frameCount;
        }

        /// <summary>Motion is told when it starts, once a second while it goes on, and where it stops.</summary>
        static void ReportMotion()
        {
            foreach (KeyValuePair<Transform, int> m in moving.ToList())
            {
                Transform t = m.Key;
                if (t.destroyed) { moving.Remove(t); continue; }
                string where = " " + t.localPosition + (t.localRotation.z != 0 ? " turned " + t.localRotation.z.ToString("0.###") : "");
                if (m.Value < frameCount)
                {
                    moving.Remove(t);
                    movePrinted.Remove(t);
                    t.Report("at rest at" + where);
                }
                else if (!movePrinted.TryGetValue(t, out int printed) || frameCount - printed >= 30)
                {
                    movePrinted[t] = frameCount;
                    t.Report("moving, at" + where);
                }
            }
        }

        internal static bool Ready(this Coroutine co)
        {
            if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return false; }
            object w = co.wait;
            if (w is WaitForSeconds) return time >= co.until - 1e-4;
            if (w is WaitForEndOfFrame) return false;
            if (w is AsyncOperation op) return op.isDone;
            // A yielded Coroutine also ends up here, so the caller resumes on the next frame,
            // whereas Unity waits until that coroutine has finished.
            return frameCount > co.since;
        }
    }
}
