/*
 * Gives every test a fresh start of the app. The constructor resets the engine, registers the
 * scenes, clears two static flags that Engine.Reset leaves alone and captures console output.
 * Dispose restores the console and fails the test if any script threw. The helpers set prefs
 * before loading a scene, run command strings and find objects by name. Tests run one at a time
 * because all of this state is static and shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the app for each test, on the example's scenes and commands.</summary>
public abstract class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Game()
    {
        Engine.Reset();
        Scenes.Register();
        MainMenuScript.LoginBool = false;
        palletController.PalletDropTriggerBool = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Equal(0, Engine.Errors);
    }

    protected string Log
    {
        get
        {
            Engine.FlushLog();
            return output.ToString();
        }
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
    }

    protected static void Load(int scene, params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(scene);
        // LoadScene only queues the load, so this frame builds the scene and runs Start on its
        // scripts.
        Engine.Frame();
    }

    /// <summary>Scene 1 with its level loaded beside it, the player placed and the play panel shown.</summary>
    protected static LevelSelector Level(int levelNo, params (string key, int value)[] prefs)
    {
        Load(1, prefs.Append(("LevelNo", levelNo)).ToArray());
        Play("wait 1.5");
        return Get<LevelSelector>("GameController");
    }

    /// <summary>
    /// Unlike GameObject.Find, this searches inactive objects too, and it throws when no object has
    /// the name.
    /// </summary>
    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
