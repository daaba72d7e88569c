// Stand-in for Unity's player loop: scenes, frames, messages, coroutines and end-of-frame
// destruction. The program that plays the game (player/) registers scenes and prefabs here and
// drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's player loop with no engine behind it: the player registers scenes and
    /// prefabs, then calls Frame, and each call advances time by one fixed step. Each frame runs
    /// next-frame answers, then Start, Update, coroutines and Invoke, then the destruction and
    /// scene load queued for the end of the frame. Trigger contacts come only from TriggerEnter and
    /// TriggerExit calls, since no physics runs.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Unlike Unity, where frame lengths vary, time grows by exactly this much per Frame call.
        /// For example, WaitForSeconds(0.1) yielded at time 1.0 sets resumeAt to 1.1, which the
        /// frame at 1.05 misses and the frame at 1.1 meets, since the check allows 1e-4 of slack.
        /// </summary>
        public const float FrameTime = 0.05f;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Collider2D trigger, Collider2D other)> contacts = new List<(Collider2D, Collider2D)>();
        static readonly List<Action> nextFrame = new List<Action>();
        static int building;
        static int pendingScene = -1;

        public static float time { get; private set; }
        public static int activeScene { get; private set; }
        public static bool quit { get; private set; }

        /// <summary>
        /// Where the game's log goes; the player prints it.
        /// </summary>
        public static Action<string> log = Console.WriteLine;

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// Builds a prefab with the given maker and keeps it out of the scene, for Resources.Load.
        /// </summary>
        public static GameObject RegisterPrefab(string path, Func<GameObject> make)
        {
            building++;
            GameObject prefab = make();
            building--;
            RemoveRoot(prefab);
            MarkAsset(prefab.transform);
            prefabs[path] = prefab;
            return prefab;
        }

        static void MarkAsset(Transform t)
        {
            t.gameObject.isAsset = true;
            foreach (Transform c in t.children)
            {
                MarkAsset(c);
            }
        }

        /// <summary>
        /// Forgets every object, prefab and pending event, as a fresh start of the program would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in roots)
            {
                MarkDestroyed(go);
            }
            roots.Clear();
            kept.Clear();
            prefabs.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            contacts.Clear();
            nextFrame.Clear();
            pendingScene = -1;
            quit = false;
        }

        public static void Start(int buildIndex)
        {
            LoadNow(buildIndex);
        }

        public static void Quit()
        {
            quit = true;
            log("Application quit");
        }

        /// <summary>
        /// Runs one frame: native answers, Start, Update, coroutines, Invoke, then the end of frame.
        /// </summary>
        public static void Frame()
        {
            time += FrameTime;
            List<Action> answers = new List<Action>(nextFrame);
            nextFrame.Clear();
            foreach (Action a in answers)
            {
                Guard(a);
            }
            List<MonoBehaviour> scripts = ActiveScripts();
            foreach (MonoBehaviour s in scripts)
            {
                if (!s.started && s.isActiveAndEnabled)
                {
                    s.started = true;
                    Call(s, "Start", null, false);
                }
            }
            // Unlike Unity, no FixedUpdate or LateUpdate is ever called; Update is the only
            // per-frame message.
            foreach (MonoBehaviour s in scripts)
            {
                if (s.started && s.isActiveAndEnabled && !s.destroyed)
                {
                    Call(s, "Update", null, false);
                }
            }
            foreach (Coroutine c in new List<Coroutine>(coroutines))
            {
                if (!c.done && time + 1e-4f >= c.resumeAt)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in new List<(MonoBehaviour owner, string method, float at)>(invokes))
            {
                if (time + 1e-4f >= inv.at)
                {
                    invokes.Remove(inv);
                    if (!Object.IsNull(inv.owner))
                    {
                        Call(inv.owner, inv.method, null, false);
                    }
                }
            }
            EndOfFrame();
        }

        /// <summary>
        /// Runs on the next frame, before any Update; the Android side answers this way.
        /// </summary>
        public static void OnNextFrame(Action action)
        {
            nextFrame.Add(action);
        }

        static void EndOfFrame()
        {
            Input.EndFrame();
            while (toDestroy.Count > 0)
            {
                List<Object> batch = new List<Object>(toDestroy);
                toDestroy.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadNow(index);
            }
        }

        internal static void LoadScene(int buildIndex)
        {
            pendingScene = buildIndex;
        }

        static void LoadNow(int buildIndex)
        {
            if (!scenes.ContainsKey(buildIndex))
            {
                log("Error: scene " + buildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in new List<GameObject>(roots))
            {
                if (!kept.Contains(go))
                {
                    MarkDestroyed(go);
                    roots.Remove(go);
                }
            }
            contacts.RemoveAll(p => p.trigger.destroyed || p.other.destroyed);
            activeScene = buildIndex;
            log("Scene loaded: " + buildIndex);
            int first = roots.Count;
            building++;
            Guard(scenes[buildIndex]);
            building--;
            List<GameObject> built = roots.GetRange(first, roots.Count - first);
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in built)
            {
                CollectScripts(go.transform, scripts);
            }
            foreach (MonoBehaviour s in scripts)
            {
                Awake(s);
            }
            foreach (MonoBehaviour s in scripts)
            {
                if (s.isActiveAndEnabled && !s.started && !s.destroyed)
                {
                    s.started = true;
                    Call(s, "Start", null, false);
                }
            }
        }

        static void Awake(MonoBehaviour s)
        {
            if (!s.awoken && !s.destroyed && s.gameObject.activeInHierarchy)
            {
                s.awoken = true;
                Call(s, "Awake", null, false);
            }
        }

        static void CollectScripts(Transform t, List<MonoBehaviour> into)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.gameObject.components)
            {
                if (c is MonoBehaviour m)
                {
                    into.Add(m);
                }
            }
            foreach (Transform child in t.children)
            {
                CollectScripts(child, into);
            }
        }

        static List<MonoBehaviour> ActiveScripts()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in new List<GameObject>(roots))
            {
                CollectScripts(go.transform, all);
            }
            return all;
        }

        /// <summary>
        /// GameObject.Find's path rule over every object, inactive ones too.
        /// </summary>
        public static GameObject FindAny(string path)
        {
            return Objects(false).Find(go => GameObject.Matches(go, path));
        }

        public static void Send(GameObject go, string method, object value)
        {
            SendMessage(go, method, value, false);
        }

        internal static List<GameObject> ActiveObjects()
        {
            return Objects(true);
        }

        /// <summary>
        /// Every object in hierarchy order; with activeOnly, an inactive object hides its subtree.
        /// </summary>
        static List<GameObject> Objects(bool activeOnly)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject go in roots)
            {
                Collect(go.transform, all, activeOnly);
            }
            return all;
        }

        static void Collect(Transform t, List<GameObject> into, bool activeOnly)
        {
            if (activeOnly && (!t.gameObject.activeSelf || t.gameObject.destroyed))
            {
                return;
            }
            into.Add(t.gameObject);
            foreach (Transform child in t.children)
            {
                Collect(child, into, activeOnly);
            }
        }

        internal static void AddRoot(GameObject go)
        {
            roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static int RootIndex(GameObject go)
        {
            return roots.IndexOf(go);
        }

        internal static void Keep(GameObject root)
        {
            kept.Add(root);
        }

        internal static void Added(Component c)
        {
            if (building == 0 && c is MonoBehaviour m && !c.gameObject.isAsset)
            {
                Awake(m);
            }
        }

        internal static void Activated(GameObject go)
        {
            if (building > 0 || go.isAsset)
            {
                return;
            }
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            CollectScripts(go.transform, scripts);
            foreach (MonoBehaviour s in scripts)
            {
                Awake(s);
            }
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (Collider2D c in AllColliders(go.transform))
            {
                Left(c);
            }
        }

        internal static void Disabled(Behaviour b)
        {
            if (b is Collider2D c)
            {
                Left(c);
            }
        }

        static List<Collider2D> AllColliders(Transform t)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Component c in t.gameObject.components)
            {
                if (c is Collider2D col)
                {
                    found.Add(col);
                }
            }
            foreach (Transform child in t.children)
            {
                found.AddRange(AllColliders(child));
            }
            return found;
        }

        /// <summary>
        /// A collider that is gone or disabled leaves every trigger it had entered.
        /// </summary>
        static void Left(Collider2D gone)
        {
            foreach (var pair in contacts.FindAll(p => p.other == (object)gone || p.trigger == (object)gone))
            {
                contacts.Remove(pair);
                if (pair.other == (object)gone && !pair.trigger.destroyed)
                {
                    SendMessage(pair.trigger.gameObject, "OnTriggerExit2D", gone, false);
                }
            }
        }

        public static void TriggerEnter(Collider2D trigger, Collider2D other)
        {
            // Unity raises trigger messages from its physics step, but this stub has no physics,
            // so a contact exists only when the player reports it here.
            contacts.Add((trigger, other));
            SendMessage(trigger.gameObject, "OnTriggerEnter2D", other, false);
        }

        public static void TriggerExit(Collider2D trigger, Collider2D other)
        {
            contacts.Remove((trigger, other));
            SendMessage(trigger.gameObject, "OnTriggerExit2D", other, false);
        }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, no OnDestroy message is sent to the scripts of a destroyed object or to a
        /// destroyed script.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<Collider2D> colliders = AllColliders(go.transform);
                MarkDestroyed(go);
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                kept.Remove(go);
                foreach (Collider2D c in colliders)
                {
                    Left(c);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is Collider2D col)
                {
                    Left(col);
                }
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            building++;
            GameObject copy = Clone(source, null, map);
            building--;
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (object o in map.Values)
            {
                if (o is MonoBehaviour m)
                {
                    Remap(m, map);
                }
            }
            Activated(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = source.tag;
            go.SetActive(source.activeSelf);
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            if (source.transform is RectTransform rect)
            {
                ((RectTransform)go.transform).sizeDelta = rect.sizeDelta;
            }
            map[source] = go;
            map[source.transform] = go.transform;
            for (int i = 1; i < source.components.Count; i++)
            {
                Component copy = source.components[i].CloneComponent();
                go.Attach(copy);
                map[source.components[i]] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>
        /// Script fields that point inside the copied prefab point at the copy, as in Unity.
        /// </summary>
        static void Remap(MonoBehaviour m, Dictionary<object, object> map)
        {
            // Only a field whose own value is in the map is redirected. A list or array that holds
            // objects from inside the prefab keeps pointing at the prefab, whereas Unity also
            // remaps such references inside serialized arrays and lists.
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(m);
                    if (value != null && map.TryGetValue(value, out object copy))
                    {
                        f.SetValue(m, copy);
                    }
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (Object.IsNull(c.owner) || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            // Any yield other than WaitForSeconds, including a nested IEnumerator, a Coroutine or
            // WaitForEndOfFrame, just waits until the next frame. Half a frame step is enough for
            // the next Frame to pass the check. Unity would instead wait for a nested routine to
            // finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time + FrameTime / 2;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        internal static void SendMessage(GameObject go, string method, object value, bool requireReceiver)
        {
            bool received = false;
            foreach (Component c in new List<Component>(go.components))
            {
                if (c is MonoBehaviour m && !c.destroyed)
                {
                    received |= Call(m, method, value, true);
                }
            }
            if (requireReceiver && !received)
            {
                log("SendMessage " + method + " has no receiver!");
            }
        }

        /// <summary>
        /// Calls a script's message by name; one that throws is logged and the frame goes on.
        /// </summary>
        static bool Call(MonoBehaviour target, string method, object value, bool withValue)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    object[] args;
                    if (ps.Length == 0)
                    {
                        args = null;
                    }
                    else if (ps.Length == 1 && withValue && (value == null || ps[0].ParameterType.IsInstanceOfType(value)))
                    {
                        args = new[] { value };
                    }
                    else
                    {
                        continue;
                    }
                    try
                    {
                        object result = m.Invoke(target, args);
                        if (result is IEnumerator routine)
                        {
                            StartCoroutine(target, routine);
                        }
                    }
                    catch (TargetInvocationException e)
                    {
                        LogException(e.InnerException);
                    }
                    return true;
                }
            }
            return false;
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            log("Exception: " + e.GetType().Name + ": " + e.Message + " " + where);
        }
    }
}
