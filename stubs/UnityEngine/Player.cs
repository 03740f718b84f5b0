// The runtime of the engine stand-in: what the Unity player does between the game's scripts and
// the screen. It keeps the objects, runs the MonoBehaviour lifecycle frame by frame, loads scenes
// through the host's scene table, and supplies the blank objects of the unwritten scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameStep = 1f / 60f;
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static List<Component> building;
        private static string pendingScene;

        // Scene table of the host: the builder of a scene by name, null when the program lacks it.
        public static Func<string, Action> SceneTable = name => null;
        // Counts that the scene table gives to list and array fields, by "Type.field".
        public static readonly Dictionary<string, int> ListCounts = new Dictionary<string, int>();
        // Exceptions thrown by the game's code, logged as Unity logs them.
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string CurrentScene { get; private set; } = "";
        public static string ResourcesPath { get; set; } = "Resources";
        public static int FrameCount { get; private set; }
        internal static bool MouseDown;
        internal static bool MouseUp;

        // Starts anew: no objects, time at zero (for tests).
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroyQueue.Clear();
            ListCounts.Clear();
            Exceptions.Clear();
            building = null;
            pendingScene = null;
            CurrentScene = "";
            FrameCount = 0;
            Time.Reset();
            PlayerPrefs.Reset();
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            return objects.Where(g => !g.destroyed).ToList();
        }

        public static IEnumerable<GameObject> Roots()
        {
            return AllObjects().Where(g => g.transform.parent == null);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building != null)
            {
                go.sceneBuilt = true;
            }
        }

        // The mouse button goes down in the next frame and up in the one after (Input).
        public static void Touch()
        {
            MouseDown = true;
            Frame();
            MouseUp = true;
            Frame();
        }

        // Lets that much game time pass, frame by frame.
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 0.001);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            FrameCount++;
            Time.Advance(FrameStep);
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live.Where(b => b.awoken && !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine)
                {
                    StartCoroutine(b, routine, null);
                }
            }
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame here, every 1/60 s, unlike Unity, which
                // runs it zero or more times per frame on its own fixed timestep.
                ForLive(live, "FixedUpdate");
            }
            ForLive(live, "Update");
            foreach (MonoBehaviour b in live.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
            {
                RunInvocations(b);
                foreach (Coroutine c in b.coroutines.Where(c => c.LastFrame != FrameCount).ToList())
                {
                    Step(c);
                }
            }
            ForLive(live, "LateUpdate");
            FlushDestroyed();
            MouseDown = false;
            MouseUp = false;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
        }

        private static void ForLive(List<MonoBehaviour> live, string method)
        {
            foreach (MonoBehaviour b in live)
            {
                if (b.started && !b.destroyed && b.isActiveAndEnabled)
                {
                    Call(b, method);
                }
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // Scenes ---------------------------------------------------------------------------------

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        public static bool LoadSceneNow(string name)
        {
            Action build = SceneTable(name);
            if (build == null)
            {
                Console.WriteLine("[scene] " + name + " (not in this program)");
                return false;
            }
            Console.WriteLine("[scene] " + name);
            foreach (GameObject root in Roots().Where(g => !g.dontDestroy))
            {
                Destroy(root);
            }
            FlushDestroyed();
            CurrentScene = name;
            Build(build);
            return true;
        }

        // Runs a scene builder: the objects it makes get their blank fields, then Awake and OnEnable.
        public static void Build(Action build)
        {
            // Object reference fields that a build left null get blank objects named after the
            // field, and blanks made while filling are filled in turn down to three levels, unlike
            // Unity, where an unassigned reference in a loaded scene stays null.
            building = new List<Component>();
            try
            {
                build();
                Dictionary<Component, int> depth = new Dictionary<Component, int>();
                for (int i = 0; i < building.Count; i++)
                {
                    Component c = building[i];
                    int d = depth.TryGetValue(c, out int v) ? v : 0;
                    int before = building.Count;
                    if (d < 3)
                    {
                        FillBlanks(c);
                    }
                    for (int j = before; j < building.Count; j++)
                    {
                        depth[building[j]] = d + 1;
                    }
                }
            }
            finally
            {
                List<Component> made = building;
                building = null;
                foreach (MonoBehaviour b in made.OfType<MonoBehaviour>())
                {
                    Wake(b);
                }
            }
        }

        private static void FillBlanks(Component c)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    object value = f.GetValue(c);
                    Type ft = f.FieldType;
                    if (ft == typeof(string) && value == null)
                    {
                        f.SetValue(c, "");
                    }
                    else if (typeof(Object).IsAssignableFrom(ft) && (value == null || (Object)value == null))
                    {
                        f.SetValue(c, Blank(ft, f.Name, c.gameObject));
                    }
                    else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        Array a = (Array)value;
                        int n = Count(t, f, a == null ? 0 : a.Length);
                        if (a == null || a.Length < n)
                        {
                            Array filled = Array.CreateInstance(ft.GetElementType(), n);
                            a?.CopyTo(filled, 0);
                            for (int i = 0; i < n; i++)
                            {
                                if (filled.GetValue(i) == null)
                                {
                                    filled.SetValue(Blank(ft.GetElementType(), f.Name + "[" + i + "]", c.gameObject), i);
                                }
                            }
                            f.SetValue(c, filled);
                        }
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)
                        && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
                    {
                        IList list = (IList)value ?? (IList)Activator.CreateInstance(ft);
                        int n = Count(t, f, list.Count);
                        while (list.Count < n)
                        {
                            list.Add(Blank(ft.GetGenericArguments()[0], f.Name + "[" + list.Count + "]", c.gameObject));
                        }
                        f.SetValue(c, list);
                    }
                    else if (value == null && (ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                        && Serializable(ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0]))
                    {
                        f.SetValue(c, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                    }
                }
            }
        }

        // What Unity's serializer keeps: an empty list of these is made for a field left null.
        private static bool Serializable(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static int Count(Type owner, FieldInfo f, int had)
        {
            return ListCounts.TryGetValue(owner.Name + "." + f.Name, out int n) ? n : had;
        }

        // What the unwritten scene would have held in a field: a blank object named after it.
        private static object Blank(Type type, string name, GameObject owner)
        {
            if (type == typeof(GameObject) || CanBlank(type))
            {
                GameObject go = new GameObject(name);
                go.sceneBuilt = true;
                go.transform.SetParent(owner.transform, false);
                return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name);
                go.sceneBuilt = true;
                go.transform.SetParent(owner.transform, false);
                return go.transform;
            }
            if (!type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            return null;
        }

        internal static bool CanBlank(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Transform).IsAssignableFrom(type)
                && !type.ContainsGenericParameters && type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null) != null;
        }

        // Lifecycle ------------------------------------------------------------------------------

        internal static void ComponentAdded(Component c)
        {
            if (building != null)
            {
                building.Add(c);
            }
            else if (c is MonoBehaviour b)
            {
                Wake(b);
            }
        }

        private static void Wake(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed)
            {
                Call(b, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after || building != null)
            {
                return;
            }
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!b.gameObject.activeInHierarchy && after)
                {
                    continue;
                }
                if (after)
                {
                    Wake(b);
                }
                else if (b.awoken && b.enabled)
                {
                    Call(b, "OnDisable");
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour b && b.awoken && b.gameObject.activeInHierarchy && building == null)
            {
                Call(b, b.enabled ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Destroy(Object obj)
        {
            if ((object)obj != null && !obj.destroyed && !obj.destroyPending)
            {
                obj.destroyPending = true;
                destroyQueue.Add(obj);
            }
        }

        internal static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject go)
                {
                    Transform parent = go.transform.parent;
                    foreach (GameObject g in go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList())
                    {
                        foreach (Component c in g.components.ToList())
                        {
                            Finish(c);
                        }
                        g.destroyed = true;
                    }
                    parent?.children.Remove(go.transform);
                }
                else if (obj is Component c)
                {
                    Finish(c);
                    c.gameObject.components.Remove(c);
                }
                else
                {
                    obj.destroyed = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        private static void Finish(Component c)
        {
            if (c is MonoBehaviour b && b.awoken && !b.destroyed)
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, "OnDisable");
                }
                Call(b, "OnDestroy");
                b.coroutines.Clear();
            }
            c.destroyed = true;
        }

        // Instantiate: a deep copy of the hierarchy and of its components' fields.
        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An asset or other object that is neither a GameObject nor a Component comes back
                // as the same instance, unlike Unity, which returns a new copy.
                return original;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<Component> made = new List<Component>();
            GameObject copy = Clone(source, map, made);
            copy.name = source.name + "(Clone)";
            foreach (Component c in made)
            {
                CopyFields(map.First(p => ReferenceEquals(p.Value, c)).Key, c, map);
            }
            List<Component> saved = building;
            building = null;
            copy.transform.SetParent(parent, false);
            // Inside a scene build, the copy's Awake and OnEnable wait until the build ends,
            // unlike Unity, where Instantiate wakes the copy before it returns.
            if (saved != null)
            {
                saved.AddRange(made);
                building = saved;
            }
            else
            {
                foreach (MonoBehaviour b in made.OfType<MonoBehaviour>())
                {
                    Wake(b);
                }
            }
            return original is GameObject ? copy : (Object)map[original];
        }

        private static GameObject Clone(GameObject source, Dictionary<object, object> map, List<Component> made)
        {
            GameObject copy = new GameObject(source.name);
            copy.sceneBuilt = source.sceneBuilt;
            copy.tag = source.tag;
            if (!source.activeSelf)
            {
                copy.SetActive(false);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            made.Add(copy.transform);
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
                made.Add(n);
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                Clone(child.gameObject, map, made).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>
        /// Every instance field is copied, private and non-serialized ones too, unlike Unity, which
        /// copies only serialized data; UnityEvent and readonly fields are not copied at all, so
        /// the copy keeps what its own construction gave them, where Unity copies an event's
        /// persistent listeners.
        /// </summary>
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) || f.Name == "children" || f.Name == "parentTransform")
                    {
                        continue;
                    }
                    object v = f.GetValue(from);
                    if (v != null && map.TryGetValue(v, out object mapped))
                    {
                        v = mapped;
                    }
                    else if (v is IList list && (v is Array || v.GetType().IsGenericType) && list.Cast<object>().Any(o => o is Object))
                    {
                        IList n = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
                        for (int i = 0; i < list.Count; i++)
                        {
                            object e = list[i] != null && map.TryGetValue(list[i], out object m) ? m : list[i];
                            if (n is Array) n[i] = e; else n.Add(e);
                        }
                        v = n;
                    }
                    f.SetValue(to, v);
                }
            }
        }

        // Finding --------------------------------------------------------------------------------

        internal static GameObject FindPath(string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            GameObject root = null;
            if (parts.Length == 1)
            {
                root = AllObjects().FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy);
                if (root != null || AllObjects().Any(g => g.name == parts[0]))
                {
                    return root;
                }
            }
            else
            {
                root = Roots().FirstOrDefault(g => g.name == parts[0]);
            }
            if (root == null)
            {
                // The unwritten scene would have held this root.
                if (CurrentScene == "")
                {
                    return null;
                }
                // With a scene loaded, a root that nothing made is created blank here, unlike
                // Unity's GameObject.Find, which gives null.
                root = new GameObject(parts[0]);
                root.sceneBuilt = true;
            }
            GameObject found = parts.Length == 1 ? root : FindUnder(root.transform, string.Join("/", parts.Skip(1)));
            return found != null && found.activeInHierarchy ? found : null;
        }

        internal static GameObject FindUnder(Transform t, string path)
        {
            foreach (string part in path.Split('/'))
            {
                Transform next = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (next == null)
                {
                    // Under a scene-built object, a missing child is created blank, unlike Unity's
                    // Transform.Find, which gives null.
                    if (!t.gameObject.sceneBuilt)
                    {
                        return null;
                    }
                    GameObject blank = new GameObject(part);
                    blank.sceneBuilt = true;
                    blank.transform.SetParent(t, false);
                    next = blank.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        // Calls ----------------------------------------------------------------------------------

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        private static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsAbstract)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        private static object Call(MonoBehaviour b, string name)
        {
            return CallMethod(b, name, null);
        }

        // Calls a method by name as Unity's messages do; an exception is logged, and the frame goes on.
        public static object CallMethod(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null)
            {
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // Coroutines and Invoke ------------------------------------------------------------------

        internal sealed class Invocation
        {
            public readonly string MethodName;
            public float Due;

            public Invocation(string methodName, float due)
            {
                MethodName = methodName;
                Due = due;
            }
        }

        private static void RunInvocations(MonoBehaviour b)
        {
            foreach (Invocation i in b.invocations.ToList())
            {
                if (Time.time < i.Due || !b.invocations.Contains(i))
                {
                    continue;
                }
                b.invocations.Remove(i);
                Call(b, i.MethodName);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            c.Stack.Push(routine);
            owner.coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            if (c.Done || !Ready(c.Waiting))
            {
                return;
            }
            c.LastFrame = FrameCount;
            c.Waiting = null;
            while (c.Stack.Count > 0 && !c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Exceptions.Add(e);
                    Debug.LogException(e);
                    c.Stop();
                    return;
                }
                if (!more)
                {
                    c.Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.Waiting = current is WaitForSeconds w ? (object)(Time.time + w.Seconds - 0.0001f)
                    : current is WaitForSecondsRealtime r ? (object)-(Time.unscaledTime + r.Seconds - 0.0001f)
                    : current;
                return;
            }
            if (!c.Done)
            {
                c.Stop();
            }
        }

        private static bool Ready(object waiting)
        {
            switch (waiting)
            {
                case null:
                    return true;
                case float due:
                    return due >= 0 ? Time.time >= due : Time.unscaledTime >= -due;
                case Coroutine other:
                    return other.Done;
                case WaitUntil u:
                    return u.Predicate();
                case WaitWhile w:
                    return !w.Predicate();
                case CustomYieldInstruction y:
                    return !y.keepWaiting;
                // WaitForEndOfFrame and any other yielded value not matched above resume at the
                // next frame's coroutine step, unlike Unity, which resumes WaitForEndOfFrame at
                // the end of the same frame.
                default:
                    return true;
            }
        }
    }
}
