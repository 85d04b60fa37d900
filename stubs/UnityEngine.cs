// Stand-in for UnityEngine, the Unity engine. It renders nothing: it keeps one scene of
// GameObjects, calls their Awake, Start, Update, OnGUI and OnDestroy by name, runs coroutines and
// Invoke timers in game seconds, builds scenes from builders registered by name, keeps PlayerPrefs
// in a file, and prints what a device would show. Host holds the calls that the tests and the
// example make in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Gone => destroyed;

        /// <summary>
        /// Destruction happens at once here, calling OnDestroy before this returns; Unity delays it
        /// to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // This stub can only destroy GameObjects, since a component fails the cast; Unity
            // would destroy just that component.
            GameObject go = (GameObject)obj;
            if (go is object && go.activeInHierarchy && !Host.loading) Host.Shown(go, false);
            Host.Destroy(go);
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static Object Instantiate(Object original) { return Host.Clone((GameObject)original, null); }
        public static T FindObjectOfType<T>() where T : Object { return Host.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault(); }
        public static void DontDestroyOnLoad(Object target) { Host.kept.Add((GameObject)target); }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.Gone, bGone = b is null || b.Gone;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override string ToString() { return name; }
    }
#pragma warning restore 660, 661

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        internal override bool Gone => gameObject is null || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine); }
        public void Invoke(string methodName, float time) { Host.timers.Add((this, methodName, Host.gameTime + time)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform(GameObject owner) { gameObject = owner; }

        public Transform parent
        {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; transform = new Transform(this); Host.objects.Add(this); }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (value != active) Host.Shown(this, value);
            active = value;
            // Activation only runs Awake here, and this stub never calls OnEnable or OnDisable,
            // which Unity would.
            Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            // The engine's serializer leaves public arrays empty, not null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType.IsArray && f.GetValue(component) == null)
                    f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            components.Add(component);
            Host.Wake(this);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return Host.Tree(this).Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray(); }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToList()) received |= Host.Call(c, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Host.Active().FirstOrDefault(go => go.name == name); }
    }

    /// <summary>The engine's part, played by the tests and the example.</summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static List<(MonoBehaviour owner, string method, float at)> timers = new List<(MonoBehaviour, string, float)>();
        static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        static List<Action> later = new List<Action>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building;
        internal static bool loading;
        static string pendingScene;
        internal static float gameTime;
        internal static KeyCode? key;
        internal static string guiLabel;
        internal static bool guiClicked;
        public static bool Quitting { get; internal set; }

        /// <summary>A new launch on a device whose storage is dataFolder: no objects, no scenes, no SDK state.</summary>
        public static void Reset(string dataFolder)
        {
            objects.Clear(); kept.Clear(); timers.Clear(); routines.Clear(); later.Clear(); scenes.Clear();
            pendingScene = null; gameTime = 0; key = null; Quitting = false; Time.timeScale = 1;
            Directory.CreateDirectory(dataFolder);
            Application.persistentDataPath = dataFolder;
            Application.dataPath = Path.Combine(dataFolder, "Data");
            PlayerPrefs.Load();
            Advertisements.Advertisement.Reset();
            GoogleMobileAds.Api.AdRequest.NoFill = false;
            ChartboostSDK.Chartboost.Reset();
            AppLovin.Reset();
            AdColony.Ads.Reset();
            Vungle.Reset();
        }

        public static void Scene(string name, Action build) { scenes[name] = build; }

        /// <summary>Leaves the kept objects, destroys the rest and builds the named scene; then its objects awake.</summary>
        public static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            building = loading = true;
            try
            {
                foreach (GameObject go in objects.ToList()) if (!kept.Contains(Root(go))) Destroy(go);
                Console.WriteLine("[Scene] " + name + " loaded");
                build();
                building = false;
                foreach (GameObject go in objects.ToList()) Wake(go);
            }
            finally { building = loading = false; }
        }

        /// <summary>Takes an object and its children out of the scene, as an asset to instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) objects.Remove(g);
            return go;
        }

        /// <summary>Runs one frame of a tenth of a second; true when a scene was loaded at its end.</summary>
        public static bool Frame()
        {
            // Every frame advances game time by a fixed 0.1 s times timeScale, not by real elapsed
            // time as in Unity.
            gameTime += 0.1f * Time.timeScale;
            List<Component> live = Active().SelectMany(go => go.components).ToList();
            foreach (Component c in live)
                if (!c.started && !c.Gone && c.gameObject.activeInHierarchy) { c.started = true; Call(c, "Start"); }
            foreach (Component c in live)
                if (c.started && !c.Gone && c.gameObject.activeInHierarchy) Call(c, "Update");
            foreach (Component c in Active().SelectMany(go => go.components).ToList()) Call(c, "OnGUI");
            key = null; guiLabel = null;
            List<Action> due = later; later = new List<Action>();
            foreach (Action a in due) a();
            foreach (var t in timers.Where(t => t.at <= gameTime).ToList())
            {
                timers.Remove(t);
                if (!t.owner.Gone) Call(t.owner, t.method);
            }
            foreach (var r in routines.ToList())
                if (r.owner.Gone || !Step(r.routine)) routines.Remove(r);
            if (pendingScene == null) return false;
            string name = pendingScene;
            pendingScene = null;
            Load(name);
            return true;
        }

        /// <summary>Runs frames until the scenes that they load have started.</summary>
        public static void Settle() { for (int i = 0; Frame() && i < 20; i++) { } }

        public static void Advance(float seconds) { for (float t = 0; t < seconds; t += 0.1f) Frame(); }

        public static void PressKey(KeyCode k) { key = k; Settle(); }

        /// <summary>Clicks the OnGUI button of that label; false when no such button was drawn.</summary>
        public static bool ClickGUI(string label) { guiLabel = label; guiClicked = false; Settle(); return guiClicked; }

        /// <summary>Finds an object of the scene by name, hidden or not.</summary>
        public static GameObject FindAny(string name) { return objects.FirstOrDefault(go => go.name == name); }

        public static string Prefs() { return PlayerPrefs.Dump(); }

        internal static void LoadLevel(string name) { pendingScene = name; }
        internal static void Later(Action a) { later.Add(a); }
        internal static IEnumerable<GameObject> Active() { return objects.Where(go => !go.destroyed && go.activeInHierarchy).ToList(); }
        internal static IEnumerable<GameObject> Tree(GameObject go) { return new[] { go }.Concat(go.transform.children.SelectMany(t => Tree(t.gameObject))); }
        static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

        /// <summary>Prints an object of the running scene that is shown or hidden, by its path from its root.</summary>
        internal static void Shown(GameObject go, bool value)
        {
            if (building || go.destroyed || !objects.Contains(go)) return;
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
            Console.WriteLine((value ? "[Shown] " : "[Hidden] ") + path);
        }

        internal static void Wake(GameObject go)
        {
            if (building || !objects.Contains(go) || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
                if (!c.awoken && !go.destroyed) { c.awoken = true; Call(c, "Awake"); }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            if (go is null || go.destroyed) return;
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
            foreach (Component c in go.components.ToList()) if (c.awoken) Call(c, "OnDestroy");
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.active = original.active;
            copy.transform.parent = parent;
            foreach (Component c in original.components)
            {
                Component k = c.Copy();
                k.gameObject = copy;
                k.awoken = k.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            if (parent == null) Wake(copy);
            return copy;
        }

        /// <summary>
        /// Each yield resumes exactly one frame later, whatever it returns, whereas Unity honours
        /// yielded wait instructions.
        /// </summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine) { if (Step(routine)) routines.Add((owner, routine)); }

        static bool Step(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); return false; }
        }

        /// <summary>Calls a method without parameters by name, as the engine calls its messages; false when there is none.</summary>
        internal static bool Call(Component c, string method)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return false;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store = new Store();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Load() { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store(); }
        static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(store)); }
        internal static string Dump() { return string.Join(Environment.NewLine, store.Ints.Select(p => p.Key + " = " + p.Value).Concat(store.Strings.Select(p => p.Key + " = " + p.Value))); }

        public static int GetInt(string key) { int value; return store.Ints.TryGetValue(key, out value) ? value : 0; }
        /// <summary>
        /// Each Set writes the file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value) { store.Strings.Remove(key); store.Ints[key] = value; Save(); }
        public static string GetString(string key) { string value; return store.Strings.TryGetValue(key, out value) ? value : ""; }
        public static void SetString(string key, string value) { store.Ints.Remove(key); store.Strings[key] = value; Save(); }
    }

    public static class Application
    {
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }
        public static void LoadLevel(string name) { Host.LoadLevel(name); }
        /// <summary>
        /// Quit only prints and raises the flag that ends the example's input loop; Unity would
        /// close the application.
        /// </summary>
        public static void Quit() { Console.WriteLine("[Application] Quit"); Host.Quitting = true; }
        /// <summary>
        /// The URL is only printed, while Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    public static class Time { public static float timeScale = 1; }

    public enum KeyCode { Escape }

    public static class Input { public static bool GetKeyDown(KeyCode key) { return Host.key == key; } }

    public static class Screen { public static int sleepTimeout; }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            if (text != Host.guiLabel) return false;
            Host.guiClicked = true;
            return true;
        }
    }

    public class HideInInspector : Attribute { }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    /// <summary>A real HTTP GET of its URL, finished when constructed, so Dispose has nothing left to release.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string text;
        public string error;
        public string data => text;

        public WWW(string url)
        {
            try
            {
                // The request blocks here until a response or the 10 s timeout; Unity's WWW
                // downloads in the background and is awaited by yielding it or checking isDone.
                HttpResponseMessage response = client.GetAsync(url).Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
        }

        public void Dispose() { }
    }

    /// <summary>The Android device's Java side: each call is printed.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) { Console.WriteLine("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("[Android] " + className + "." + fieldName);
            // Nothing reaches Java here. A field read as AndroidJavaObject gives a new object
            // named after the path, and any other type gives its default, where Unity returns the
            // Java field's value.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
        }
        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
