// Stand-in of the Unity engine (the player loop): the frame loop, scene loading, behaviour messages
// (Awake, OnEnable, Start, Update, OnDisable), coroutines, object creation/destruction, pointer
// events, plus the host-facing API (class Engine), which is the stand-in's own and not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        // ---------------- host-facing API ----------------

        /// <summary>Scene table: a builder per scene name, run when the scene loads.</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static bool QuitRequested;
        public static List<string> OpenedUrls = new List<string>();
        /// <summary>What Advertisement.IsReady returns (false unless a test sets it).</summary>
        public static bool AdReady;
        /// <summary>Exceptions caught in messages, coroutines and events (also printed to stderr).</summary>
        public static List<Exception> Exceptions = new List<Exception>();
        /// <summary>Input.mousePosition.</summary>
        public static Vector3 MousePosition;

        /// <summary>Loads the first scene at once (its builder runs now).</summary>
        public static void Start(string scene)
        {
            clock.Restart();
            lastReal = 0;
            LoadNow(scene);
        }

        /// <summary>One frame.</summary>
        public static void Step()
        {
            float dt;
            if (Time.captureFramerate > 0)
            {
                WaitForRequests();
                dt = 1f / Time.captureFramerate;
            }
            else
            {
                double now = clock.Elapsed.TotalSeconds;
                dt = (float)Math.Min(now - lastReal, 1.0 / 3);   // Unity's Time.maximumDeltaTime
                lastReal = now;
                inFlight.RemoveAll(w => w.isDone);
            }
            frame++;
            totalTime += dt;
            Time.time = (float)totalTime;
            Time.deltaTime = dt;

            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.live && !b.removed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in all)
                if (b.started && b.live && !b.removed)
                    Send(b, "Update");

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Due(c)) Advance(c);
            coroutines.RemoveAll(c => c.done);

            FlushDestroys();
            if (pendingScene != null) LoadNow(pendingScene);

            mouseDown.Clear();
            keysDown.Clear();
        }

        /// <summary>Steps until Time.time has advanced by the given seconds.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end)
            {
                Step();
                if (Time.captureFramerate <= 0) Thread.Sleep(10);
            }
        }

        /// <summary>Steps until cond() holds (true) or maxSeconds of game time pass (false).</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            float end = Time.time + maxSeconds;
            while (!cond())
            {
                if (Time.time >= end) return false;
                Step();
                if (Time.captureFramerate <= 0) Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>False when the object is inactive or under a disabled Canvas (Unity would not hit it).</summary>
        public static bool Clickable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            for (Transform t = go.transform; t != null; t = t.parentT)
                foreach (Canvas c in t.gameObject.components.OfType<Canvas>())
                    if (!c.enabled) return false;
            return true;
        }

        /// <summary>A click: OnPointerDown, OnPointerUp, OnPointerClick (Button.onClick included); mouse button 0 down next frame.</summary>
        public static void Click(GameObject go)
        {
            mouseDown.Add(0);
            if (!Clickable(go))
            {
                Console.Error.WriteLine("Click: " + (go == null ? "null" : go.name) + " is not shown; nothing receives it");
                return;
            }
            var ev = new PointerEventData { position = MousePosition };
            GameObject downTarget = HandlerObject<IPointerDownHandler>(go);
            GameObject clickTarget = HandlerObject<IPointerClickHandler>(go);
            GameObject press = downTarget ?? clickTarget;
            if (press == null) return;
            ev.pointerPress = press;
            Execute<IPointerDownHandler>(downTarget, h => h.OnPointerDown(ev));
            ev.pointerPress = press;
            Execute<IPointerUpHandler>(press, h => h.OnPointerUp(ev));
            ev.pointerPress = press;
            if (clickTarget == press) Execute<IPointerClickHandler>(press, h => h.OnPointerClick(ev));
        }

        /// <summary>A drag of one object onto another: the pointer goes down on the dragged object's
        /// position (OnBeginDrag), moves to the target's (OnDrag, then one frame), and is released there
        /// (OnDrop on the target, OnEndDrag). As in Unity, an object with no enabled drag handler is
        /// not dragged and nothing is dropped.</summary>
        public static void Drag(GameObject from, GameObject to)
        {
            GameObject dragged = HandlerObject<IDragHandler>(from);
            if (dragged == null) return;
            MousePosition = dragged.transform.position;
            var ev = new PointerEventData { position = MousePosition, pointerDrag = dragged, pointerPress = dragged };
            Execute<IBeginDragHandler>(dragged, h => h.OnBeginDrag(ev));
            if (to != null) MousePosition = to.transform.position;
            ev.position = MousePosition;
            Execute<IDragHandler>(dragged, h => h.OnDrag(ev));
            Step();
            if (to != null) Execute<IDropHandler>(HandlerObject<IDropHandler>(to), h => h.OnDrop(ev));
            Execute<IEndDragHandler>(dragged, h => h.OnEndDrag(ev));
        }

        static GameObject hovered;

        /// <summary>The pointer moves onto an object (null: off every object): OnPointerExit on the
        /// one it leaves, OnPointerEnter on the one it enters.</summary>
        public static void Hover(GameObject go)
        {
            if (go == hovered) return;
            GameObject left = hovered;
            hovered = go;
            var ev = new PointerEventData { position = MousePosition };
            Execute<IPointerExitHandler>(HandlerObject<IPointerExitHandler>(left), h => h.OnPointerExit(ev));
            Execute<IPointerEnterHandler>(HandlerObject<IPointerEnterHandler>(go), h => h.OnPointerEnter(ev));
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>Every live object: roots (scene and DontDestroyOnLoad), depth first, inactive ones included.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Subtree(root))
                    yield return go;
        }

        /// <summary>Back to nothing: all objects (also DontDestroyOnLoad ones), coroutines, time, flags.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects().ToList()) go.destroyed = true;
            roots.Clear();
            byName.Clear();
            behaviours.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            inFlight.Clear();
            pendingScene = null;
            activeScene = "";
            frame = 0;
            totalTime = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            clock.Restart();
            lastReal = 0;
            QuitRequested = false;
            OpenedUrls.Clear();
            AdReady = false;
            Advertisement.initialized = false;
            Exceptions.Clear();
            MousePosition = Vector3.zero;
            hovered = null;
            mouseDown.Clear();
            keysDown.Clear();
            Resources.cache.Clear();
            PlayerPrefs.loadedFrom = null;
        }

        // ---------------- internals ----------------

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<WWW> inFlight = new List<WWW>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static int frame;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastReal, totalTime;

        const int PlaceholderChildren = 20;

        static void LoadNow(string scene)
        {
            pendingScene = null;
            // Roots are destroyed before the scene table is checked, so an unknown name still
            // empties the scene and becomes the active scene name; Unity logs an error and keeps
            // the loaded scene.
            foreach (GameObject root in roots.ToArray())
                if (!root.dontDestroy) DestroyNow(root);
            activeScene = scene;
            if (Scenes.TryGetValue(scene, out Action build))
            {
                try { build(); }
                catch (Exception e) { Debug.LogException(e); }
            }
            else
                Console.Error.WriteLine("Scene '" + scene + "' couldn't be loaded because it is not in the scene table; an empty scene stands for it");
        }

        static void WaitForRequests()
        {
            WWW[] pending = inFlight.ToArray();
            inFlight.Clear();
            foreach (WWW w in pending) w.Wait();
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Subtree(child.gameObject))
                    yield return g;
        }

        // Objects by name, for Find.
        internal static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();

        internal static void Index(GameObject go, string oldName)
        {
            if (go.isAsset) return;
            if (oldName != null && byName.TryGetValue(oldName, out List<GameObject> old)) old.Remove(go);
            if (!byName.TryGetValue(go.objName, out List<GameObject> list)) byName[go.objName] = list = new List<GameObject>();
            list.Add(go);
        }

        internal static GameObject FindPath(string path, out bool inactiveMatch)
        {
            inactiveMatch = false;
            string[] parts = path.Trim('/').Split('/');
            if (!byName.TryGetValue(parts[parts.Length - 1], out List<GameObject> candidates)) return null;
            candidates.RemoveAll(g => g.destroyed);
            GameObject best = null;
            foreach (GameObject go in candidates)
            {
                if (!Matches(go, parts)) continue;
                if (!go.activeInHierarchy) inactiveMatch = true;
                else if (best == null || DepthFirstBefore(go, best)) best = go;
            }
            return best;
        }

        static bool DepthFirstBefore(GameObject a, GameObject b)
        {
            List<int> pa = TreePosition(a), pb = TreePosition(b);
            for (int i = 0; i < Math.Min(pa.Count, pb.Count); i++)
                if (pa[i] != pb[i]) return pa[i] < pb[i];
            return pa.Count < pb.Count;
        }

        static List<int> TreePosition(GameObject go)
        {
            var pos = new List<int>();
            for (Transform t = go.transform; t != null; t = t.parentT) pos.Insert(0, t.GetSiblingIndex());
            return pos;
        }

        static bool Matches(GameObject go, string[] parts)
        {
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i]) return false;
                t = t.parentT;
            }
            return true;
        }

        // Placeholder children for a childless object, on its first GetComponent(s)InChildren call.
        internal static void Populate(GameObject go)
        {
            if (go.populated) return;
            go.populated = true;
            if (go.transform.children.Count > 0) return;
            go.autoAdd = true;
            for (int i = 0; i < PlaceholderChildren; i++)
            {
                var child = new GameObject(go.name + "[" + i + "]", go.isAsset) { autoAdd = true, populated = true };
                if (!go.isAsset) roots.Remove(child);
                child.transform.parentT = go.transform;
                go.transform.children.Add(child.transform);
            }
        }

        internal static bool CanAdd(Type t) =>
            typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !typeof(Transform).IsAssignableFrom(t)
            && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);

        internal static Component Add(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is MonoBehaviour) SerializedDefaults(c);
            Attach(go, c);
            if (go.activeInHierarchy && c is MonoBehaviour mb) Wake(mb);
            return c;
        }

        static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        // Unity's serialized defaults for a script made by the scene: public strings "", public arrays empty.
        static void SerializedDefaults(Component c)
        {
            // Only public string and array fields get defaults here; Unity also fills
            // [SerializeField] non-public fields and List<T> fields.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                Send(b, "Awake");
                b.awoken = true;
            }
            Refresh(b);
        }

        internal static void Refresh(MonoBehaviour b)
        {
            bool should = b.awoken && !b.removed && b.enabledFlag && b.go.activeInHierarchy;
            if (should == b.live) return;
            b.live = should;
            Send(b, should ? "OnEnable" : "OnDisable");
        }

        // Runs a change of activity/parenting and sends the messages it implies.
        internal static void HierarchyChange(GameObject top, Action change)
        {
            GameObject[] nodes = Subtree(top).ToArray();
            bool[] before = nodes.Select(n => n.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < nodes.Length; i++)
            {
                bool after = nodes[i].activeInHierarchy;
                if (after == before[i]) continue;
                foreach (MonoBehaviour b in nodes[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    if (after) Wake(b);
                    else
                    {
                        Refresh(b);
                        StopRoutine(b, null, null);
                    }
                }
            }
        }

        internal static void DestroyLater(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            Object[] list = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in list)
            {
                // A Transform is skipped without a message, where Unity logs an error for
                // destroying one.
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && !(c is Transform) && c.go != null)
                {
                    c.go.components.Remove(c);
                    if (c is MonoBehaviour b) Remove(b);
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            GameObject[] nodes = Subtree(go).ToArray();
            HierarchyChange(go, () => { foreach (GameObject n in nodes) n.destroyed = true; });
            // Only OnDisable reaches these behaviours (sent when HierarchyChange sees them go
            // inactive); OnDestroy, which Unity sends next, is never sent here.
            foreach (GameObject n in nodes)
                foreach (MonoBehaviour b in n.components.OfType<MonoBehaviour>())
                    Remove(b);
            if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
            else roots.Remove(go);
        }

        static void Remove(MonoBehaviour b)
        {
            if (b.removed) return;
            b.removed = true;
            Refresh(b);
            StopRoutine(b, null, null);
            behaviours.Remove(b);
        }

        // Instantiate: a copy of the object (and its children), its scripts then woken.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = CloneTree(src, parent, src.name + "(Clone)");
            foreach (GameObject n in Subtree(copy).ToArray())
                if (n.activeInHierarchy)
                    foreach (MonoBehaviour b in n.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
            if (original is Component oc) return copy.components[src.components.IndexOf(oc)];
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, string name)
        {
            var copy = new GameObject(name, false)
            {
                activeFlag = src.activeFlag, autoAdd = src.autoAdd, populated = src.populated
            };
            if (parent != null)
            {
                roots.Remove(copy);
                copy.transform.parentT = parent;
                parent.children.Add(copy.transform);
            }
            var rt = (RectTransform)copy.transform;
            rt.localPosition = src.transform.localPosition;
            rt.localScale = src.transform.localScale;
            rt.sizeDelta = ((RectTransform)src.transform).sizeDelta;
            foreach (Component c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                // Every instance field is copied, private and non-serialized ones included, and
                // object references keep pointing at what the original held; Unity copies only
                // serialized fields and redirects references into the original's tree to the
                // matching objects of the copy.
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Events.UnityEvent ue) v = ue.Copy();
                        f.SetValue(n, v);
                    }
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                Attach(copy, n);
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, copy.transform, child.gameObject.name);
            return copy;
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutine(MonoBehaviour owner, Coroutine one, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner && (one == null || c == one) && (routine == null || c.routine == routine))
                    c.done = true;
        }

        static bool Due(Coroutine c)
        {
            if (frame <= c.yieldFrame) return false;
            switch (c.waitingFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WWW w: return w.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
                return;
            }
            object y = c.routine.Current;
            c.yieldFrame = frame;
            c.waitingFor = y;
            if (y is WaitForSeconds ws) c.resumeAt = Time.time + ws.seconds;
            else if (y is IEnumerator nested) c.waitingFor = StartRoutine(c.owner, nested);
        }

        // ---- messages and events ----

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                object r = m.Invoke(b, null);
                // A message method that returns an IEnumerator is run as a coroutine whatever the
                // message; Unity allows this for Start, but not for Awake, OnEnable or Update.
                if (r is IEnumerator routine) StartRoutine(b, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        static IEnumerable<T> Handlers<T>(GameObject go) =>
            go.components.Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).OfType<T>();

        static GameObject HandlerObject<T>(GameObject go)
        {
            for (Transform t = go?.transform; t != null; t = t.parentT)
                if (t.gameObject.activeInHierarchy && Handlers<T>(t.gameObject).Any()) return t.gameObject;
            return null;
        }

        static void Execute<T>(GameObject go, Action<T> call)
        {
            if (go == null) return;
            foreach (T h in Handlers<T>(go).ToArray())
            {
                try { call(h); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
