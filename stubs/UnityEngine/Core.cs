// Stand-in of the Unity engine (UnityEngine core): Object, GameObject, Component, Transform,
// RectTransform, Behaviour, MonoBehaviour, coroutines and their yield instructions, scenes
// (UnityEngine.SceneManagement). Written from the calls the game's scripts make; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal string objName = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string value) => objName = value;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) => Engine.DestroyLater(obj);

        /// <summary>
        /// Unity only warns for an object that is not at the root and keeps nothing; this stub
        /// walks up to the root and marks it, so the whole tree survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform t = go.transform;
            while (t.parentT != null) t = t.parentT;
            t.gameObject.dontDestroy = true;
        }

        public static Object Instantiate(Object original) => Engine.Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            Object copy = Engine.Clone(original, parent);
            GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
            // The rotation argument is ignored here, whereas Unity applies it to the copy.
            go.transform.position = position;
            return (T)copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool destroyed;
        internal bool dontDestroy;
        internal bool isAsset;      // a Resources prefab: not in any scene
        internal bool autoAdd;      // placeholder node: GetComponentsInChildren<T> adds a missing T here
        internal bool populated;    // placeholder children made (or must not be made)

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            objName = name;
            isAsset = asset;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects made this way.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            if (!asset)
            {
                Engine.roots.Add(this);
                Engine.Index(this, null);
            }
        }

        internal override void SetName(string value)
        {
            string old = objName;
            objName = value;
            Engine.Index(this, old);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy =>
            !destroyed && !isAsset && activeFlag && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeFlag) return;
            Engine.HierarchyChange(this, () => activeFlag = value);
        }

        // The active object of that name (or "A/B" path); made at the root of the active scene when
        // no object holds the name; null when only inactive objects hold it.
        public static GameObject Find(string name)
        {
            GameObject found = Engine.FindPath(name, out bool inactiveMatch);
            if (found != null) return found;
            if (inactiveMatch) return null;
            // Unity's Find returns null for a name no object holds; this stub builds the path
            // instead, making each absent parent by the same rule.
            string path = name.Trim('/');
            int slash = path.LastIndexOf('/');
            if (slash < 0) return new GameObject(path);
            GameObject parent = Find(path.Substring(0, slash));
            if (parent == null) return null;
            var go = new GameObject(path.Substring(slash + 1));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        public T AddComponent<T>() where T : Component => (T)Engine.Add(this, typeof(T));
        public Component AddComponent(Type componentType) => Engine.Add(this, componentType);

        // Unity's scene would hold the component: a missing one is added (abstract types excepted).
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            // Unity would return null for a missing component; this stub adds one instead.
            if (Engine.CanAdd(typeof(T))) return (T)(object)Engine.Add(this, typeof(T));
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            // Unlike Unity, a childless object first gets placeholder children (see
            // Engine.Populate), and those may gain a missing component on lookup, so the result is
            // seldom empty.
            Engine.Populate(this);
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject node, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !node.activeInHierarchy && !node.isAsset) return;
            bool any = false;
            foreach (Component c in node.components)
                if (c is T t) { list.Add(t); any = true; }
            if (!any && node.autoAdd && Engine.CanAdd(typeof(T)))
                list.Add((T)(object)Engine.Add(node, typeof(T)));
            foreach (Transform child in node.transform.children.ToArray())
                Collect(child.gameObject, list, includeInactive);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;

        internal override string GetName() => go.name;
        internal override void SetName(string value) => go.name = value;

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Only local positions are summed up the parent chain; unlike Unity, parent rotation
            // and scale are not applied.
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        public Transform parent => parentT;

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentT) return;
            Vector3 world = position;
            Engine.HierarchyChange(go, () =>
            {
                if (parentT != null) parentT.children.Remove(this);
                else Engine.roots.Remove(go);
                parentT = parent;
                if (parent != null) parent.children.Add(this);
                else if (!go.isAsset) Engine.roots.Add(go);
            });
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) => children[index];

        public int GetSiblingIndex() => parentT == null ? Engine.roots.IndexOf(go) : parentT.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = parentT?.children;
            // For a root object this stub does nothing, whereas Unity reorders it among the
            // scene's roots.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb) Engine.Refresh(mb);
            }
        }

        public bool isActiveAndEnabled => enabledFlag && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started, removed;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void StopCoroutine(Coroutine routine) => Engine.StopRoutine(this, routine, null);
        public void StopCoroutine(IEnumerator routine) => Engine.StopRoutine(this, null, routine);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string sceneName;
        public string name => sceneName;
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame, as in Unity.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { sceneName = Engine.activeScene };
    }
}
