using System;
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

    protected static Camera MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        return cam;
    }

    protected static void Frames(float seconds, float dt = 0.02f) { EngineHost.Run(seconds, dt); }

    protected static void NoErrors()
    {
        Assert.True(EngineHost.Errors.Count == 0, EngineHost.Errors.Count == 0 ? "" : EngineHost.Errors[0].ToString());
    }

    protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }
}
