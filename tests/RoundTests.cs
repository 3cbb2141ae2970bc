/*
 * Plays rounds through the game's UI and input, using the World helpers: button clicks on the
 * canvas, screen taps and fixed runs of the engine clock. Each test then checks GameState, which
 * panels are shown, the player's Rigidbody, PlayerPrefs, played clip names or Android calls. Every
 * test begins with Launch, so the start screen is up, and most use StartRound (the start click
 * plus two taps) to reach a running round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : World
{
    /// <summary>
    /// Looked up on each access, so it throws once the player has been destroyed.
    /// </summary>
    static Rigidbody Body { get { return Player.GetComponent<Rigidbody>(); } }

    [Fact]
    public void StartButtonThenTwoTapsStartTheRun()
    {
        Launch();
        // The start click only enters Guide, and the first tap only reaches Wait; the run and the
        // music begin on the second tap.
        Click("Start/BtnStart");
        Assert.False(Shown("Start/Logo"));
        Assert.True(Shown("Start/BtnStart"));
        Assert.Equal(GameState.Guide, Game.state);

        Tap();
        Assert.False(Shown("Start"));
        Assert.True(Shown("Run"));
        Assert.Equal(GameState.Wait, Game.state);
        Assert.DoesNotContain("BgMusic", Played);

        Tap();
        Assert.Equal(GameState.Run, Game.state);
        Assert.Contains("BgMusic", Played);
        // The run starts diagonally at 15 units per second on both x and z.
        Assert.Equal(new Vector3(15, 0, 15), Body.velocity);
    }

    [Fact]
    public void OnClickStartGoesStraightToWait()
    {
        Launch();
        // Debug/Start skips Guide and the start panel.
        Click("Debug/Start");
        Assert.Equal(GameState.Wait, Game.state);
        Assert.False(Shown("Start"));

        Run(1.1f);
        Click("Debug/End");
        Run(0.6f);
        Assert.False(Shown("Run"));
        Click("Debug/Start");
        Run(1.1f);
        // After a Debug/End and a second Debug/Start, the score and pause button must be fully
        // opaque again, so the first round's ending leaves nothing behind on them.
        Assert.Equal(1, Ui("Run/Score").GetComponent<Text>().color.a);
        Assert.Equal(1, Ui("Run/BtnPause").GetComponent<Image>().color.a);
    }

    [Fact]
    public void TapWhileRunningFlipsTheSidewaysDirection()
    {
        Launch();
        StartRound();
        // Counted before the taps because StartRound may already have played the clip, so only the
        // difference is checked.
        int turns = Played.Count(p => p == "ChangDir");
        Tap();
        // A tap negates x and keeps z: 15 becomes -15, then 15 again.
        Assert.Equal(new Vector3(-15, 0, 15), Body.velocity);
        Tap();
        Assert.Equal(new Vector3(15, 0, 15), Body.velocity);
        Assert.Equal(turns + 2, Played.Count(p => p == "ChangDir"));
    }

    [Fact]
    public void ScoreFollowsThePlayersWholeZ()
    {
        Launch();
        StartRound();
        Run(0.4f);
        // FixedUpdate scores the z reached before this step's move.
        int z = (int) (Player.transform.position.z - Body.velocity.z * Engine.FrameLength);
        // Guards against a pass where both values are 0.
        Assert.True(z >= 5);
        Assert.Equal(z, Model.Score);
        Assert.Equal(z.ToString(), Text("Run/Score"));
    }

    [Fact]
    public void TouchingACoinAddsOneSavedAndShown()
    {
        // Five saved coins plus one pickup gives 6.
        Launch(5);
        // Taken before the round so it can be seen destroyed later.
        var coin = GameObject.FindGameObjectWithTag("BlockManager").transform.GetChild(0).Find("Coin").gameObject;
        StartRound();
        Run(0.4f);
        Assert.True(coin == null);
        Assert.Equal(6, SavedCoins);
        Assert.Equal("6", Text("Run/Coin/CoinText"));
        Assert.Equal("6", Text("Coin/CoinText"));
    }

    [Fact]
    public void HittingASideWallEndsTheRoundAndShowsTheEndPanel()
    {
        Launch();
        // A best of 5 is set so this round beats it and the new best is saved.
        PlayerPrefs.SetInt("S_HiScore", 5);
        StartRound();
        Run(0.9f);
        // The wall hit alone gives GameOver, not yet End.
        Assert.Equal(GameState.GameOver, Game.state);
        Assert.False(Player != null);
        var death = GameObject.FindGameObjectWithTag("BlockManager").transform.Find("PlayerDeath(Clone)");
        Assert.NotNull(death);
        Assert.False(Shown("End"));

        // The end panel comes 0.5 s after the hit.
        Run(0.5f);
        Assert.Equal(GameState.End, Game.state);
        Assert.True(Shown("End"));
        int score = Model.Score;
        Assert.True(score > 5);
        Assert.Equal(score.ToString(), Text("End/Score"));
        Assert.Equal("最佳:" + score, Text("End/HiScore"));
        Assert.Equal(score, PlayerPrefs.GetInt("S_HiScore"));
        Assert.Equal("1", Text("End/Coin/CoinText"));
        Run(0.6f);
        Assert.False(Shown("Run"));
        // No interstitial on the first end; the restart test sees one on the second.
        Assert.DoesNotContain(Asked("ShowInterstitial"), a => (string) a[0] == "end");
    }

    [Fact]
    public void HittingATargetEndsTheRoundAndALowerScoreKeepsTheBest()
    {
        Launch();
        PlayerPrefs.SetInt("S_HiScore", 1000);
        StartRound();
        var target = GameObject.FindGameObjectsWithTag("target").First();
        // Offset (3, 0, 3) lies along the (15, 0, 15) heading, so the player runs into it.
        target.transform.position = Player.transform.position + new Vector3(3, 0, 3);
        Run(0.8f);
        Assert.Equal(GameState.End, Game.state);
        Assert.Equal("最佳:1000", Text("End/HiScore"));
        Assert.Equal(1000, PlayerPrefs.GetInt("S_HiScore"));
    }

    [Fact]
    public void RestartReloadsTheSceneStraightIntoWaitAndTheSecondEndAsksForAnInterstitial()
    {
        Launch(3);
        StartRound();
        Run(1.6f);
        // Kept to check that, after the reload, the old run view is destroyed with its
        // AttentionEvents emptied and a new view is registered.
        var oldRun = MVC.Views["V_UIRun"];
        int coins = SavedCoins;
        Click("Debug/AddBlock");
        var block = Object.FindObjectOfType<ItemManager>().transform.GetChild(0).gameObject;
        Click("End/BtnRestart");
        Run(0.1f);
        Assert.False(block.activeSelf);
        // The restart deactivates the pooled block and reparents it under Game, whose transform
        // survives the reload.
        Assert.Same(Game.transform, block.transform.parent);
        // Unity's == reports a destroyed object as null, but its managed fields can still be read.
        Assert.True(oldRun == null);
        Assert.Empty(oldRun.AttentionEvents);
        Assert.NotSame(oldRun, MVC.Views["V_UIRun"]);
        Assert.Equal(GameState.Wait, Game.state);
        Assert.True(Shown("Run"));
        Assert.Equal("0", Text("Run/Score"));
        Assert.Equal(coins.ToString(), Text("Run/Coin/CoinText"));

        // After a restart the round is already in Wait, so one tap starts it.
        Tap();
        Assert.Equal(GameState.Run, Game.state);
        Run(1.6f);
        Assert.Equal(GameState.End, Game.state);
        Assert.Contains(Asked("ShowInterstitial"), a => (string) a[0] == "end");

        // Calling OnClickRestart directly also reloads into Wait.
        Canvas.GetComponent<Notification>().OnClickRestart();
        Run(0.1f);
        Assert.Equal(GameState.Wait, Game.state);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        Launch();
        StartRound();
        Click("Run/BtnPause");
        Assert.True(Shown("Pause"));
        // With timeScale 0, the next 0.5 s moves neither the player nor the score.
        Assert.Equal(0, Time.timeScale);
        var z = Player.transform.position.z;
        int score = Model.Score;
        Run(0.5f);
        Assert.Equal(z, Player.transform.position.z);
        Assert.Equal(score, Model.Score);

        Click("Pause/BtnResume");
        Assert.False(Shown("Pause"));
        Assert.Equal(1, Time.timeScale);
        Run(0.2f);
        Assert.True(Player.transform.position.z > z);
    }

    [Fact]
    public void SoundButtonsSwitchEffectsAndTheirIcon()
    {
        Launch();
        Click("Start/BtnSetting");
        Run(0.5f);
        Assert.True(Shown("Setting"));
        // Turns effects off: 0 is saved and the icon becomes closeSound.
        Click("Setting/Plane/BtnSound");
        Assert.Equal(0, PlayerPrefs.GetInt("EFFECT_ISOPEN"));
        Assert.Equal("closeSound", Ui("Setting/Plane/BtnSound").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        int played = Played.Length;
        Click("Start/BtnShop");
        // With effects off, the shop click adds no clip.
        Assert.Equal(played, Played.Length);

        Click("Start/BtnStart");
        Tap();
        Click("Run/BtnPause");
        // The pause panel's button reflects the same saved state.
        Assert.Equal("closeSound", Ui("Pause/BtnSound").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Click("Pause/BtnSound");
        Assert.Equal(1, PlayerPrefs.GetInt("EFFECT_ISOPEN"));
        Assert.Equal("sound", Ui("Pause/BtnSound").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Click("Pause/BtnResume");
        Click("Debug/Start");
        // Exactly one clip is added from the start click through Debug/Start; a single tap leaves
        // the round in Wait, so this count holds no BgMusic.
        Assert.Equal(played + 1, Played.Length);
    }
}
