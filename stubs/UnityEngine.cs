// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement), the host program that loads
// the game's scripts. Unity is not on these machines and is not rebuilt: this runs MonoBehaviours the way
// the engine does (life cycle, Invoke, coroutines, scaled time, scene loading, in-memory PlayerPrefs) with
// no rendering, physics or sound device. Host is the engine's own side, which the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destruction happens at once here: OnDisable and OnDestroy run and the object reads as
        /// null within the same call, where Unity defers it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Only a flag on the root is set and the object stays listed with the scene's roots,
            // where Unity moves it into a separate scene.
            if (go != null)
                go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.SceneObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed)
                        return t;
            }
            return null;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned: a component passed as original fails this cast,
            // where Unity clones its whole object and returns the matching component.
            GameObject clone = Host.Clone((GameObject)(Object)original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Host.Clone((GameObject)(Object)original);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Host.building)
            {
                if (value)
                    Host.Enable(this);
                else
                    Host.Disable(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed)
                    return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            Host.FillSerializedFields(c);
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Host.behaviours.Add(mb);
                if (!Host.building && activeInHierarchy)
                    Host.Wake(mb);
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            Host.Send(this, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; name = value.name; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        internal Component CloneFor(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Position and rotation are plain values with no parent math, so moving a parent leaves
        /// its children where they are, unlike Unity's world-space transform.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Host.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else
                Host.roots.Add(gameObject);
            if (was != gameObject.activeInHierarchy && !Host.building)
            {
                if (was)
                    Host.Disable(gameObject);
                else
                    Host.Enable(gameObject);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            // When due, a name with no parameterless method of that name is skipped silently,
            // where Unity logs that the method couldn't be called.
            Host.invokes.Add(new Host.Scheduled { owner = this, method = methodName, at = Time.time + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Host.Error("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            Host.routines.Add(c);
            Host.Step(c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Host.routines.RemoveAll(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(c => c.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class ScriptableObject : Object
    {
    }

    /// <summary>
    /// The engine's side: scenes by name and build index, frames, and the calls a button makes.
    /// </summary>
    public static class Host
    {
        internal class Scheduled
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        /// <summary>
        /// Every frame moves the clocks by exactly this step, so Wait(1) runs 60 frames, where
        /// Unity's frame time varies with the device.
        /// </summary>
        const float FrameTime = 1 / 60f;
        public static readonly List<string> Errors = new List<string>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Scheduled> invokes = new List<Scheduled>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static bool building;
        internal static int activeScene = -1, pendingScene = -1;

        /// <summary>Forgets every object, scene, saved pref and clock, as a fresh start of the app.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
                Destroy(go);
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            routines.Clear();
            loads.Clear();
            scenes.Clear();
            Errors.Clear();
            PlayerPrefs.DeleteAll();
            activeScene = pendingScene = -1;
            Time.timeScale = 1;
            Time.time = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Advertisements.Advertisement.isReady = true;
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            Store.AppStore.pays = false;
        }

        public static void RegisterScene(string sceneName, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
        }

        internal static int SceneIndex(string sceneName)
        {
            int index = scenes.FindIndex(s => s.Key == sceneName);
            if (index < 0)
                throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            return index;
        }

        internal static string SceneName(int index)
        {
            return index < 0 ? "" : scenes[index].Key;
        }

        /// <summary>Keeps an object out of every scene, as a prefab or asset is.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<Transform>(roots.Select(r => r.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--)
                    stack.Push(t.children[i]);
            }
        }

        /// <summary>The named object, active ones first, as a button's persistent call reaches it.</summary>
        public static GameObject Find(string objectName)
        {
            return GameObject.Find(objectName) ?? SceneObjects().FirstOrDefault(go => go.name == objectName);
        }

        /// <summary>
        /// A button's click: the method on the object's scripts, or GameObject.SetActive, or (as a toggle
        /// or slider is set) a component's public field.
        /// </summary>
        public static void Click(string objectName, string method, params string[] args)
        {
            GameObject go = Find(objectName);
            FieldInfo field = null;
            Component owner = go?.components.FirstOrDefault(c => (field = c.GetType().GetField(method)) != null);
            if (go == null)
                Error("No object named '" + objectName + "'");
            else if (method == "SetActive" && args.Length == 1)
                go.SetActive(bool.Parse(args[0]));
            else if (owner != null && args.Length == 1)
                field.SetValue(owner, System.Convert.ChangeType(args[0], field.FieldType, CultureInfo.InvariantCulture));
            else
                Send(go, method, args);
        }

        internal static void Send(GameObject go, string method, object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object[] values = m.Name == method ? Convert(m.GetParameters(), args) : null;
                    if (values == null)
                        continue;
                    found = true;
                    Run(mb, m, values);
                    break;
                }
            }
            if (!found)
                Error("No method " + method + " taking " + args.Length + " argument(s) on '" + go.name + "'");
        }

        static object[] Convert(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
                return null;
            var values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                object arg = args[i];
                if (arg == null || type.IsInstanceOfType(arg))
                    values[i] = arg;
                else if (type == typeof(GameObject) && arg is string s)
                    values[i] = Find(s);
                else
                {
                    try
                    {
                        values[i] = System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return values;
        }

        public static void Error(string message)
        {
            Errors.Add(message);
            Console.WriteLine("Error: " + message);
        }

        static void Run(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                // As in the editor, a script's exception is logged and the frame goes on.
                Exception inner = e.InnerException;
                Error(inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace.Split('\n')[0].Trim());
            }
        }

        internal static void Call(MonoBehaviour mb, string method)
        {
            if (mb.destroyed)
                return;
            string key = mb.GetType().FullName + "." + method;
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m != null)
                Run(mb, m, new object[0]);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable");
        }

        internal static void Enable(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy)
                    return;
                Wake(mb);
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy)
                    Enable(child.gameObject);
        }

        internal static void Disable(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                routines.RemoveAll(c => c.owner == mb);
                if (mb.awoken && mb.enabled)
                    Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Disable(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null || go.destroyed)
            {
                if (obj != null)
                    obj.destroyed = true;
                return;
            }
            if (go.activeInHierarchy)
                Disable(go);
            foreach (Transform child in go.transform.children.ToList())
                Destroy(child.gameObject);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                    Call(mb, "OnDestroy");
                c.destroyed = true;
                behaviours.Remove(c as MonoBehaviour);
            }
            go.destroyed = true;
            roots.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        internal static GameObject Clone(GameObject original)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(original, null);
            building = wasBuilding;
            if (!building && copy.activeSelf)
                Enable(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent)
        {
            var go = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
            go.SetActive(original.activeSelf);
            go.transform.position = original.transform.position;
            go.transform.rotation = original.transform.rotation;
            if (parent != null)
                go.transform.SetParent(parent);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies fields shallowly: a list or array is shared with the
                // original, and references to objects in the copied tree still point at the
                // original's, where Unity copies serialized data and remaps such references to the
                // clone.
                Component copy = c.CloneFor(go);
                if (copy is MonoBehaviour mb)
                {
                    mb.awoken = mb.started = false;
                    behaviours.Add(mb);
                }
                go.components.Add(copy);
            }
            foreach (Transform child in original.transform.children)
                CloneTree(child.gameObject, go.transform);
            return go;
        }

        /// <summary>As the serializer does, null serialized arrays, lists and strings become empty.</summary>
        internal static void FillSerializedFields(Component c)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.GetValue(c) != null)
                        continue;
                    // Only arrays, List<T> and strings are filled: a null field of another
                    // serializable class stays null, where Unity's serializer creates an instance.
                    if (f.FieldType.IsArray)
                        f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType == typeof(string))
                        f.SetValue(c, "");
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Error(e.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                routines.Remove(c);
                return;
            }
            // Any other yielded value, including a Coroutine or an AsyncOperation, resumes on the
            // next frame, where Unity waits for that coroutine or load to finish.
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            c.frame = Time.frameCount;
        }

        internal static void LoadScene(int index)
        {
            foreach (GameObject go in roots.Where(r => !r.keptOnLoad).ToList())
                Destroy(go);
            activeScene = index;
            List<GameObject> before = roots.ToList();
            building = true;
            scenes[index].Value();
            building = false;
            foreach (GameObject go in roots.Except(before).ToList())
                if (go.activeSelf && !go.destroyed)
                    Enable(go);
        }

        /// <summary>Loads a scene at once, as the app's first scene is.</summary>
        public static void Start(string sceneName)
        {
            LoadScene(SceneIndex(sceneName));
            Frame();
        }

        /// <summary>One frame: pending scene load, Start, Update, Invoke, coroutines, async loads.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += FrameTime;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
            List<MonoBehaviour> starting;
            while ((starting = behaviours.Where(Running).Where(mb => !mb.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in starting)
                {
                    mb.started = true;
                    if (Running(mb))
                        Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Running(mb) && mb.started)
                    Call(mb, "Update");
            foreach (Scheduled s in invokes.Where(s => s.at <= Time.time).ToList())
            {
                invokes.Remove(s);
                Call(s.owner, s.method);
            }
            foreach (Coroutine c in routines.ToList())
                if (routines.Contains(c) && c.frame < Time.frameCount && c.resumeAt <= Time.time)
                    Step(c);
            if (loads.Count > 0)
            {
                AsyncOperation op = loads[0];
                // Progress climbs 0.25 a frame to a cap of 0.9 (0.25, 0.5, 0.75, 0.9), so a load
                // activates on its fifth frame at the earliest, and only the first queued load
                // moves; in Unity, progress follows the actual loading.
                if (op.progress < 0.9f)
                    op.progress = Math.Min(op.progress + 0.25f, 0.9f);
                else if (op.allowSceneActivation)
                {
                    loads.RemoveAt(0);
                    LoadScene(op.scene);
                    op.isDone = true;
                }
            }
        }

        static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
        }

        /// <summary>Lets frames pass for the given seconds of real time.</summary>
        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
                Frame();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and Host.Reset clears them, where Unity keeps them on disk
        /// between runs of the app.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out object v) ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return values.TryGetValue(key, out object v) ? (float)v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object v) ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Vibrate");
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Max(0f, Math.Min(1f, value));
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity = new Quaternion { w = 1 };
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Any camera on an active object is returned, enabled or not and whatever its tag,
            // where Unity returns the first enabled camera tagged MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Notes the calls only: there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true once set, since nothing here ends playback; in Unity it turns
            // false when the clip finishes or the source stops.
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip?.name);
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>As in the engine, the scene is replaced at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unregistered name throws ArgumentException from SceneIndex, where Unity logs an
            // error that the scene can't be loaded and carries on.
            Host.pendingScene = Host.SceneIndex(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(Host.SceneIndex(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { scene = sceneBuildIndex };
            Host.loads.Add(op);
            return op;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene, name = Host.SceneName(Host.activeScene) };
        }
    }
}
