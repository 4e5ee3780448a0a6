// Stand-in for the game engine's services and plain components (UnityEngine, .SceneManagement,
// .AI, .Analytics, .PostProcessing, .Advertisements): PlayerPrefs kept in a file, Time, Input set
// by the host, scenes by build index, the camera, renderers, materials, particles, audio and
// colliders. Looks, sound and outside services only keep or print what they are told.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)EngineHost.Now; } }
    }

    public enum KeyCode { None, Space, UpArrow, DownArrow }

    /// <summary>The host sets the mouse, buttons and keys; the Down and Up flags last one frame.</summary>
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && held.Add(button)) down.Add(button);
            if (!pressed && held.Remove(button)) up.Add(button);
        }
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && keys.Add(key)) keysDown.Add(key);
            if (!pressed) keys.Remove(key);
        }
        public static bool GetMouseButton(int button) { return held.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(button); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void EndFrame() { down.Clear(); up.Clear(); keysDown.Clear(); }
        internal static void ResetAll() { held.Clear(); keys.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    /// <summary>The save store: ints, floats and strings, with the engine's defaults for a missing
    /// key. Kept in memory, and in a file once the host names one (UseFile).</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store = new Store();
        static string file;
        static bool dirty;

        /// <summary>Loads the store from the file (null: an empty store in memory only).</summary>
        public static void UseFile(string path)
        {
            file = path;
            store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
            dirty = false;
        }

        static void Put<T>(Dictionary<string, T> into, string key, T value)
        {
            store.Ints.Remove(key); store.Floats.Remove(key); store.Strings.Remove(key);
            into[key] = value;
            dirty = true;
        }
        public static void SetInt(string key, int value) { Put(store.Ints, key, value); }
        public static void SetFloat(string key, float value) { Put(store.Floats, key, value); }
        public static void SetString(string key, string value) { Put(store.Strings, key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return store.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return store.Floats.TryGetValue(key, out float v) ? v : 0f; }
        public static string GetString(string key) { return store.Strings.TryGetValue(key, out string v) ? v : ""; }
        public static bool HasKey(string key)
        {
            return store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);
        }
        public static void DeleteAll() { store = new Store(); dirty = true; }
        public static void Save() { dirty = true; Flush(); }

        internal static void Flush()
        {
            if (!dirty || file == null) return;
            File.WriteAllText(file, JsonSerializer.Serialize(store));
            dirty = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1920 whatever the host, where Unity reports the current screen height in pixels.
        /// </summary>
        public static int height { get { return 1920; } }
    }

    public static class Application
    {
        public static void OpenURL(string url) { EngineHost.Print("url: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Print("log: " + message); }
    }

    public class Sprite : Object { }
    public class Shader : Object
    {
        /// <summary>
        /// Built from string.GetHashCode, so two names can share an ID, where Unity gives each
        /// property name its own ID.
        /// </summary>
        public static int PropertyToID(string name) { return name.GetHashCode(); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal Material() { }
        /// <summary>
        /// The shader is ignored and the material starts with no properties, where Unity builds the
        /// material from the shader and its defaults.
        /// </summary>
        public Material(Shader shader) { }
        public Material(Material source) { name = source.name; values = new Dictionary<string, object>(source.values); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetFloat(string name, float value) { values[name] = value; }
        /// <summary>
        /// A value set by ID is stored apart from its name, so GetFloat(name) does not see it,
        /// where Unity treats the ID and its name as one property.
        /// </summary>
        public void SetFloat(int nameID, float value) { values["#" + nameID] = value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetColor(string name, Color value) { values[name] = value; }
        public Color GetColor(string name) { return values.TryGetValue(name, out object v) ? (Color)v : new Color(1, 1, 1, 1); }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { values[name + "_ST_offset"] = value; }
        public void SetTextureScale(string name, Vector2 value) { values[name + "_ST_scale"] = value; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material shared;
        Material own;
        [SerializeField] bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public Material sharedMaterial { get { return shared ?? (shared = new Material()); } set { shared = value; own = null; } }
        /// <summary>The renderer's own copy of its material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (own == null) shared = own = new Material(sharedMaterial);
                return own;
            }
            set { shared = own = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        [SerializeField] Color tint = Color.white;
        public Color color { get { return tint; } set { tint = value; } }
    }
    public class LineRenderer : Renderer
    {
        readonly Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public class Camera : Behaviour
    {
        [SerializeField] float fov = 60f;
        [SerializeField] float ortho = 5f;
        public float fieldOfView { get { return fov; } set { fov = value; } }
        public float orthographicSize { get { return ortho; } set { ortho = value; } }
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in EngineHost.Objects())
                    if (g.CompareTag("MainCamera") && g.activeInHierarchy && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }
        /// <summary>
        /// Ignores pos and always returns the camera's forward ray, where Unity casts through the
        /// given screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position, transform.forward); }
        /// <summary>Where a world point shows through this perspective camera on a 1080 x 1920
        /// screen: 0..1 across and up, z the distance in front.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = p.z * (float)Math.Tan(fov * Math.PI / 360.0);
            return new Vector3(0.5f + p.x / (2f * h * 1080f / Screen.height), 0.5f + p.y / (2f * h), p.z);
        }
    }

    public class Canvas : Behaviour { }
    public class CanvasGroup : Behaviour
    {
        [SerializeField] float groupAlpha = 1f;
        public float alpha { get { return groupAlpha; } set { groupAlpha = value; } }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Ignores cam, treats the screen point as a world point and always returns true. Unity
            // projects through the camera and returns false when the rectangle's plane is not hit.
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public struct Particle { public Vector3 position { get; set; } }
        public struct MainModule { internal ParticleSystem ps; public int maxParticles { get { return ps.max; } set { ps.max = value; } } }
        public MainModule main { get { return new MainModule { ps = this }; } }
        int max;
        Particle[] live = new Particle[0];
        public bool isPlaying { get; private set; }
        public float startDelay { get; set; }
        /// <summary>
        /// Play emits nothing and startDelay is unused. Particles exist only through SetParticles,
        /// where Unity emits them from its modules.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public int GetParticles(Particle[] particles) { int n = Math.Min(live.Length, particles.Length); Array.Copy(live, particles, n); return n; }
        public void SetParticles(Particle[] particles, int size) { live = new Particle[size]; Array.Copy(particles, live, size); }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; EngineHost.Print("sound: " + name + " plays " + (clip == null ? "" : clip.name)); }
        public void PlayOneShot(AudioClip sound) { EngineHost.Print("sound: " + name + " plays " + (sound == null ? "" : sound.name)); }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public class Rigidbody : Component
    {
        public float maxAngularVelocity { get; set; }
        public Vector3 angularVelocity { get; private set; }
        /// <summary>
        /// Does nothing here, where Unity changes the body's velocity by force and mass.
        /// </summary>
        public void AddForce(Vector3 force) { }
        /// <summary>
        /// Ignores mode, mass and the body's rotation and never clamps to maxAngularVelocity, which
        /// Unity does.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { angularVelocity += torque * Time.deltaTime; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>Scenes are not written: the host gives their names by build index and builds their
    /// objects when sceneLoaded is raised.</summary>
    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() { return GetSceneByName(EngineHost.ActiveScene); }
        internal static Scene GetSceneByName(string name)
        {
            return new Scene { name = name, buildIndex = Array.IndexOf(EngineHost.Scenes, name) };
        }
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName, -1, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.LoadScene(null, sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return EngineHost.LoadAsync(sceneBuildIndex, mode); }
        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }
        public static void ClearHandlers() { sceneLoaded = null; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight toward the destination at its speed: there is no mesh to
    /// path on.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        Vector3 target;
        bool hasTarget;
        public Vector3 destination { get { return hasTarget ? target : transform.position; } set { target = value; hasTarget = true; } }
        public Vector3 steeringTarget { get { return destination; } }
        public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; hasTarget = false; return true; }
        [Obsolete] public void Resume() { isStopped = false; }
        void Update()
        {
            if (isStopped || !hasTarget || remainingDistance <= stoppingDistance) return;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            EngineHost.Print("analytics: " + customEventName);
            return AnalyticsResult.Ok;
        }
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var parts = new List<string>();
            foreach (var pair in eventData) parts.Add(pair.Key + "=" + pair.Value);
            EngineHost.Print("analytics: " + customEventName + " " + string.Join(", ", parts));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : Behaviour { }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The namespace is imported by the game but none of its members are used.</summary>
    internal static class Imported { }
}
