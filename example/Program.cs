// Starts the game: does the engine's part for the boot scene, where Loading is the first script
// the engine calls, and prints what happens until Loading opens the next scene. The save store is
// kept in example.prefs.json in the current folder, so a second run sees what the first saved.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        EngineHost.Reset("Loading");
        EngineHost.Scenes = new[] { "Loading", "Beach", "Map", "IslandA", "IslandB", "Darkwood", "Darkwood2", "ArenaFire", "ArenaPoison", "ArenaDark", "Chess" };
        PlayerPrefs.UseFile("example.prefs.json");
        Console.WriteLine(PlayerPrefs.HasKey("VipeIndex")
            ? "saved from an earlier run: VipeIndex " + PlayerPrefs.GetInt("VipeIndex") + (PlayerPrefs.HasKey("LastSceneName") ? ", last scene " + PlayerPrefs.GetString("LastSceneName") : "")
            : "no save yet");
        EngineHost.Echo = true;

        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        var boot = new GameObject("Loading");
        boot.SetActive(false);
        var loading = boot.AddComponent<Loading>();
        loading.VipeIndex = 1;
        loading.Fader = new GameObject("Fader").AddComponent<MeshRenderer>();
        boot.SetActive(true);

        float lastSize = camera.orthographicSize;
        const float dt = 1f / 30f;
        while (SceneManager.GetActiveScene().name == "Loading" && EngineHost.Now < 20)
        {
            EngineHost.Step(dt);
            if (camera != null && Math.Abs(camera.orthographicSize - lastSize) >= 1f)
            {
                lastSize = camera.orthographicSize;
                Console.WriteLine($"{EngineHost.Now:F1}s zoom: camera size {lastSize:F1}");
            }
        }
        Console.WriteLine($"{EngineHost.Now:F1}s opened scene '{SceneManager.GetActiveScene().name}'");
        PlayerPrefs.Save();
    }
}
