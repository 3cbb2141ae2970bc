/*
 * Starts from the loading scene with 42 saved coins and checks that the static data, role info and
 * role atlas are ready within 1.1 s. By 1.3 s, scene 1 should show the start screen in Meun, with
 * all views registered and the saved coins read back.
 */
using UnityEngine;
using Xunit;

public class StartUpTest : World
{
    [Fact]
    public void LoadingSceneStartsTheGameSceneOnItsStartScreen()
    {
        PlayerPrefs.SetInt("S_Coins", 42);
        Engine.Start(0);
        // At 1.1 s the loading scene is still active, and 0.2 s more reaches the game scene.
        Run(1.1f);
        Assert.Equal(0, Engine.ActiveScene);
        Assert.Equal("role3", Game.StaticData.PlayerInfo[3].name);
        Assert.Equal("lock", Game.StaticData.GetPlayerLock().name);
        Assert.Equal(7, Game.Atlas.UIRolesSprites.Count);

        Run(0.2f);
        Assert.Equal(1, Engine.ActiveScene);
        Assert.True(Shown("Start"));
        Assert.False(Shown("Run"));
        Assert.Equal(GameState.Meun, Game.state);
        Assert.Equal(new[] { "V_UICanvas", "V_UIStart", "V_UIRun", "V_UIPause", "V_UIEnd", "V_Shop", "V_UIGift", "V_UIRole",
            "V_UIUnlock", "V_UISign", "V_UISetting", "V_UIRedeemCode", "V_UIAboutUs", "V_UIGoodComment", "V_Spawner" }, MVC.Views.Keys);
        Assert.Equal(0, Model.Score);
        Assert.Equal(42, Model.Coin);
        Assert.Equal("42", Text("Coin/CoinText"));
        // Only a lower bound is checked, so any current clock value passes.
        Assert.True(Game.Timer.GameTime > 1700000000L);
    }
}
