using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game in its own data path, driven through the host's session as a player drives it.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected Session Game;

    protected GameTest()
    {
        Directory.CreateDirectory(DataPath);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        Environment.SetEnvironmentVariable("PARSE_STORE", null);
        Environment.SetEnvironmentVariable("GAME_PLATFORM", null);
        Environment.SetEnvironmentVariable("GAME_SEED", "7");
        foreach (Type t in new[] { typeof(WrongWordData), typeof(CustomWordData), typeof(UserWordData1), typeof(UserWordData2), typeof(UserWordData3), typeof(UserWordData4) })
            foreach (var f in t.GetFields().Where(f => f.IsStatic && f.FieldType.Name.StartsWith("_")))
                f.SetValue(null, Activator.CreateInstance(f.FieldType));
        GameData.UserLanguage = "TW";
        GameData.Chapter = 1; GameData.Stage = 1; GameData.GameMode = 1; GameData.MapPostion = 1;
        GameData.ifPassStage = GameData.PassStageOverPage = GameData.ifBackFromMapGame = false;
        GameData.ifWordSceneToStore = GameData.ChanllengeToRank = GameData.InitialLoad = false;
    }

    /// <summary>Saved settings before the game starts, as a returning player has them.</summary>
    protected void Prefs(params (string key, object value)[] prefs)
    {
        PlayerPrefs.Reload();
        foreach (var (key, value) in prefs)
            if (value is string s) PlayerPrefs.SetString(key, s); else PlayerPrefs.SetInt(key, (int)value);
        PlayerPrefs.Save();
    }

    /// <summary>Starts the game at a scene (the title by default) and runs commands.</summary>
    protected void Start(string scene = "Scene_Title", params string[] commands)
    {
        PlayerPrefs.Reload();
        if (scene != "Scene_Title") GameData.DataInitialLoad();
        Game = new Session(scene);
        Run(commands);
    }

    protected void Run(params string[] commands) { foreach (string c in commands) Game.Run(c); }

    /// <summary>Runs commands and returns what the game printed (sounds, links, errors).</summary>
    protected string Printed(params string[] commands)
    {
        var w = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(w);
        try { Run(commands); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    protected static string Shown { get { return Session.Show(); } }
    protected static string Scene { get { return Engine.SceneName; } }
    protected static T Find<T>() where T : Component { return Engine.FindAll<T>().First(); }

    /// <summary>PlayerPrefs as the game saved them to the data path's file.</summary>
    protected int SavedInt(string key)
    {
        PlayerPrefs.Save();
        var json = System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(DataPath, "PlayerPrefs.json")));
        return json.RootElement.TryGetProperty(key, out var v) ? v.GetInt32() : 0;
    }

    public void Dispose()
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
