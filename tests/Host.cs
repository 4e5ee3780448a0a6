using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's part for a test: an empty store, the scene list, objects built as a scene
/// would hold them, and frames.</summary>
public abstract class HostTest
{
    public static readonly string[] Scenes =
        { "Loading", "Beach", "Map", "IslandA", "IslandB", "Darkwood", "Darkwood2", "ArenaFire", "ArenaPoison", "ArenaDark", "Chess" };
    /// <summary>The chess game's own scene list: its menu, then the board.</summary>
    public static readonly string[] ChessScenes = { "Menu", "Chess" };

    protected HostTest() : this("Loading") { }
    protected HostTest(string scene)
    {
        SceneManager.ClearHandlers();
        EngineHost.Reset(scene);
        EngineHost.Scenes = Scenes;
    }

    /// <summary>A new object holding T (a UI object when ui is set), under parent if given.</summary>
    protected static T Make<T>(string name = null, Component parent = null, bool ui = false) where T : Component
    {
        var go = ui ? new GameObject(name ?? typeof(T).Name, typeof(RectTransform)) : new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.parent = parent.transform;
        return typeof(T) == typeof(Transform) || typeof(T) == typeof(RectTransform) ? go.GetComponent<T>() : go.AddComponent<T>();
    }

    protected static T Add<T>(Component on) where T : Component { return on.gameObject.AddComponent<T>(); }

    /// <summary>Sets what a scene would hold in the inspector fields of c: each unset engine object
    /// (a component, object or sprite) becomes a new one under c, an unset or empty array of them gets
    /// n of them, and a field of a game type takes the first of known that fits.</summary>
    protected static T Fill<T>(T c, int n, params Component[] known) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            object v = f.GetValue(c);
            if (t.IsArray && IsEngine(t.GetElementType()))
            {
                var a = v as Array;
                if (a == null || a.Length == 0) a = Array.CreateInstance(t.GetElementType(), n);
                for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(New(t.GetElementType(), c, f.Name + i), i);
                f.SetValue(c, a);
            }
            else if (v is UnityEngine.Object o ? o == null : v == null)
            {
                if (IsEngine(t)) f.SetValue(c, New(t, c, f.Name));
                else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(c, known.FirstOrDefault(k => t.IsInstanceOfType(k)));
            }
        }
        return c;
    }

    static bool IsEngine(Type t)
    {
        return t == typeof(Sprite) || t == typeof(Material) || t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Component).Assembly);
    }

    static object New(Type t, Component parent, string name)
    {
        if (t == typeof(Sprite)) return new Sprite { name = name };
        if (t == typeof(Material)) return new Material((Shader)null);
        bool ui = typeof(UnityEngine.UI.Graphic).IsAssignableFrom(t) || t == typeof(RectTransform) || t == typeof(CanvasGroup);
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.parent = parent.transform;
        if (t == typeof(GameObject)) return go;
        return typeof(Transform).IsAssignableFrom(t) ? (object)go.transform : go.AddComponent(t);
    }

    protected static Camera MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        Add<SuperBlur.SuperBlurFast>(cam);
        Add<AmplifyColorEffect>(cam);
        Add<UnityEngine.PostProcessing.PostProcessingBehaviour>(cam);
        Add<UnityStandardAssets.ImageEffects.BlurOptimized>(cam);
        return cam;
    }

    protected static void Frames(float seconds, float dt = 0.02f) { EngineHost.Run(seconds, dt); }

    protected static void NoErrors()
    {
        Assert.True(EngineHost.Errors.Count == 0, EngineHost.Errors.Count == 0 ? "" : EngineHost.Errors[0].ToString());
    }

    protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }
}
