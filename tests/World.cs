using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test, played through the example's scenes as the host would.
/// </summary>
public abstract class World : IDisposable
{
    protected World()
    {
        MVC.Models.Clear();
        MVC.Views.Clear();
        MVC.CommandMap.Clear();
        Utilities.Is_First = true;
        DataTools.ReleaseData();
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
    }

    protected static AndroidActivity Device { get { return AndroidActivity.Current; } }
    protected static Game Game { get { return Game.Instance; } }
    protected static GameModel Model { get { return MVC.GetModel<GameModel>(); } }
    protected static int SavedCoins { get { return PlayerPrefs.GetInt("S_Coins"); } }
    protected static Transform Canvas { get { return GameObject.FindGameObjectWithTag("UI").transform; } }
    protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

    protected static void Run(float seconds) { Engine.Run(seconds); }

    protected static GameObject Ui(string path) { return Canvas.Find(path).gameObject; }

    protected static bool Shown(string path) { return Ui(path).activeInHierarchy; }

    protected static string Text(string path) { return Ui(path).GetComponent<Text>().text; }

    protected static void Click(string path)
    {
        Assert.True(Engine.Click(Ui(path).GetComponent<Button>()), path + " is not clickable");
    }

    protected static void Tap(float seconds = 0.1f)
    {
        Engine.Tap();
        Run(seconds);
    }

    /// <summary>Calls to the Android side of that method's name.</summary>
    protected static object[][] Asked(string method)
    {
        return Device.Calls.Where(c => c.method == method).Select(c => c.args).ToArray();
    }

    /// <summary>The clips the game has played, in order.</summary>
    protected static string[] Played
    {
        get { return Game.GetComponents<AudioSource>().SelectMany(a => a.Played).ToArray(); }
    }

    /// <summary>The count and text of each rising tip now on the canvas.</summary>
    protected static string[] Tips()
    {
        return Canvas.Cast<Transform>().Where(t => t.GetComponent<GetResAnim>() != null)
            .Select(t => (t.Find("Res").gameObject.activeSelf ? t.Find("Res/Count").GetComponent<Text>().text : "") + "|"
                + (t.Find("Info").gameObject.activeSelf ? t.Find("Info").GetComponent<Text>().text : "")).ToArray();
    }

    /// <summary>Scene 0, then the game scene after the loading screen.</summary>
    protected static void Launch(int coins = 0)
    {
        PlayerPrefs.SetInt("S_Coins", coins);
        Engine.Start(0);
        Run(1.3f);
    }

    /// <summary>From the start screen into a running round.</summary>
    protected static void StartRound()
    {
        Click("Start/BtnStart");
        Tap();
        Tap();
    }

    /// <summary>Plays a round into the side wall; it ends 0.5 s after the hit.</summary>
    protected static void PlayRound()
    {
        StartRound();
        Run(1.6f);
        Assert.Equal(GameState.End, Game.state);
    }
}

