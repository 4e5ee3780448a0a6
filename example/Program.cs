// Starts the game: does the engine's part for the boot scene, where Loading is the first script
// the engine calls, and prints what happens until Loading opens the next scene. The save store is
// kept in example.prefs.json in the current folder, so a second run sees what the first saved.
// With "chess" it starts the auto-chess game instead: its menu scene, where MenuData shows the
// sweets kept in chess.prefs.json and GoToGame opens the board when Play is tapped.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "chess") { Chess(); return; }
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

    static void Chess()
    {
        EngineHost.Reset("Menu");
        EngineHost.Scenes = new[] { "Menu", "Chess" };
        PlayerPrefs.UseFile("chess.prefs.json");
        Console.WriteLine(PlayerPrefs.HasKey("Sweets") ? "saved from an earlier run: Sweets " + PlayerPrefs.GetInt("Sweets") : "no save yet");
        EngineHost.Echo = true;

        var menu = new GameObject("MenuData").AddComponent<MenuData>();
        menu.SweetsT = new GameObject("Sweets", typeof(RectTransform)).AddComponent<TextMeshProUGUI>();
        var play = new GameObject("Play", typeof(RectTransform)).AddComponent<GoToGame>();
        play.Fader = new GameObject("Fader", typeof(RectTransform)).AddComponent<Image>();

        const float dt = 1f / 30f;
        EngineHost.Run(1f, dt);
        Console.WriteLine($"{EngineHost.Now:F1}s sweets shown: {menu.SweetsT.text}");
        play.DownState();
        EngineHost.Run(0.1f, dt);
        play.UpState();
        Console.WriteLine($"{EngineHost.Now:F1}s tapped Play");
        while (SceneManager.GetActiveScene().name == "Menu" && EngineHost.Now < 20) EngineHost.Step(dt);
        Console.WriteLine($"{EngineHost.Now:F1}s opened scene '{SceneManager.GetActiveScene().name}'");
        PlayerPrefs.Save();
    }
}
