/*
 * Drives the Android build of the game and checks what the device layer is asked and what the
 * player gets for shop billing, the free-video and online-gift timers, daily sign-in, device time,
 * sharing, rating, settings, redeem codes, the back key and idle ads. Most tests start with
 * Launch, move the clock with Run, press buttons by path with Click, and read back coins, shown
 * panels, texts and the recorded device calls through Asked. Device replies are faked with Answer,
 * which sends the message to the SDKInteractive object as the native side would.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AndroidTests : World
{
    static void Answer(string method, string arg) { Engine.UnitySendMessage("SDKInteractive", method, arg); }

    [Fact]
    public void ShopSellsCoinsOnlyWhenBillingPays()
    {
        Launch(100);
        Click("Start/BtnShop");
        Assert.True(Shown("Shop"));
        Assert.False(Shown("Shop/SwitchPay"));
        Assert.Equal("100", Text("Shop/Coins"));
        Assert.Equal("首冲双倍", Text("Shop/FirstTips/Text"));
        // After half a second, with Device.Paid still false, the switch tip says billing is
        // unavailable.
        Run(0.5f);
        Assert.Equal("计费暂时不可用", Text("Shop/SwitchPay/Tip"));

        Click("Shop/Box/Buy1");
        Run(0.1f);
        // DoPay is asked with the price 6, the item id, the name and the description, yet the
        // coins stay at 100 because the device did not pay.
        Assert.Equal(new object[] { 6, "1", "1200金币", "购买1200金币赠送1200金币" }, Asked("DoPay").Last());
        Assert.Equal(100, SavedCoins);

        Device.Paid = true;
        Click("Shop/Box/Buy1");
        Run(0.1f);
        // 100 + 1200 + a 1200 first-purchase bonus = 2500. StatisticsPay reports 2400, the bundle
        // with its bonus.
        Assert.Equal(2500, SavedCoins);
        Assert.Equal("2500", Text("Shop/Coins"));
        Assert.False(Shown("Shop/FirstTips"));
        Assert.Equal(new object[] { 6.0, "1", 1, 2400.0 }, Asked("StatisticsPay").Last());
        // A paid purchase also sends ten coins flying.
        Assert.Equal(10, Ui("MovingCoins").transform.childCount);
        Click("Shop/Box/Buy3");
        Run(0.1f);
        Assert.Equal(new object[] { 36, "3", "7920金币", "购买7920金币" }, Asked("DoPay").Last());
        // 2500 + 7920 = 10420: the first-purchase double is spent, so the second bundle pays only
        // its face value.
        Assert.Equal(10420, SavedCoins);

        Click("Shop/BtnBack");
        Run(0.5f);
        Assert.False(Shown("Shop"));
        Click("Start/BtnShop");
        Run(0.1f);
        // 6 + 36 yuan spent passes the six-yuan mark, so the reopened shop shows the ad-free tip
        // and no first-purchase banner.
        Assert.Equal("累计消费六元永久去除广告", Text("Shop/SwitchPay/Tip"));
        Assert.False(Shown("Shop/FirstTips"));
    }

    [Fact]
    public void FreeVideoAtTheRoundsEndPays30AndCountsDown()
    {
        Launch();
        PlayRound();
        Run(0.1f);
        Assert.True(Shown("End/BtnVideo"));
        Assert.True(Ui("End/BtnVideo").GetComponent<Button>().enabled);
        Assert.True(Shown("SignIn"));
        int coins = SavedCoins;
        Click("End/BtnVideo");
        Run(0.1f);
        // The video pays 30 coins and disables its button. The countdown starts at two minutes and
        // reads 00:01:59 after 0.1 s.
        Assert.Equal(coins + 30, SavedCoins);
        Assert.False(Ui("End/BtnVideo").GetComponent<Button>().enabled);
        Assert.Equal("00:01:59", Text("End/BtnVideo/Time"));
        Run(1f);
        Assert.Equal("00:01:58", Text("End/BtnVideo/Time"));
        // The saved countdown is an absolute game time, 118 to 120 s ahead of now.
        Assert.InRange(long.Parse(Saver.GetVideoCountDown()) - Game.Timer.GameTime, 118, 120);
        Click("Debug/End");
        Run(0.1f);
        // Re-entering the end panel through the debug button asks HasAwardAds for "end" a second
        // time.
        Assert.Equal(2, Asked("HasAwardAds").Count(a => (string) a[0] == "end"));
        Run(3f);
        // 1:58 − 3 s = 1:55, so the countdown kept running across the panel change.
        Assert.Equal("00:01:55", Text("End/BtnVideo/Time"));
    }

    [Fact]
    public void OnlineGiftPaysWhenDueAndCountsDownAgain()
    {
        Launch();
        // Makes the gift due 15 s from now by saving an absolute game time.
        long due = Game.Timer.GameTime + 15;
        Saver.SetGiftCountDown(due.ToString());
        PlayRound();
        var left = System.TimeSpan.Parse(Text("End/Gift/Time"));
        Run(5f);
        Assert.Equal(left.TotalSeconds - 5, System.TimeSpan.Parse(Text("End/Gift/Time")).TotalSeconds);
        // Running to 3 s before the due time keeps the button hidden. The next 4 s pass the due
        // time and show it.
        Run(due - Game.Timer.GameTime - 3f);
        Assert.False(Shown("End/Gift/BtnGift"));
        Run(4f);
        Assert.True(Shown("End/Gift/BtnGift"));
        Click("Debug/End");
        Run(0.1f);
        // On a fresh end panel, the button of a due gift starts at zero scale.
        Assert.Equal(0, Ui("End/Gift/BtnGift").transform.localScale.x);
        int coins = SavedCoins;
        Click("End/Gift/BtnGift");
        int paid = SavedCoins - coins;
        // The gift pays 20 to 49 coins and shows "+" and the amount in place of the timer.
        Assert.InRange(paid, 20, 49);
        Assert.Equal("+" + paid, Text("End/Gift/Time"));
        Assert.False(Shown("End/Gift/BtnGift"));
        // The next gift is due 600 s (ten minutes) on, so 1.5 s later the timer reads 00:09:5x.
        Assert.Equal(Game.Timer.GameTime + 600, long.Parse(Saver.GetGiftCountDown()));
        Run(1.5f);
        Assert.StartsWith("00:09:5", Text("End/Gift/Time"));
        Assert.False(Shown("End/Gift/BtnGift"));
    }

    [Fact]
    public void DailyRefreshMakesTheSignInDueAndAClaimPaysTheDay()
    {
        Launch();
        Run(1f);
        // One second after launch the daily refresh has run: sign-in is due and the next refresh
        // time lies ahead.
        Assert.True(Saver.GetSignIsTime());
        Assert.True(long.Parse(Saver.GetUpdateTime()) > Game.Timer.GameTime);
        Click("Start/BtnRank");
        Assert.True(Shown("SignIn"));
        Assert.Equal(7, Ui("SignIn/Box").transform.childCount);
        Assert.False(Shown("SignIn/Box/Day1/Ok"));
        Click("SignIn/BtnGet");
        // Day 1 of the seven pays 100 coins from a zero balance, advances the saved day to 1 and
        // clears the due flag.
        Assert.Equal(100, SavedCoins);
        Assert.True(Shown("SignIn/Box/Day1/Ok"));
        Assert.Equal(1, Saver.GetSignIn());
        Assert.False(Saver.GetSignIsTime());
        Run(0.1f);
        Assert.StartsWith("下一次领取：", Text("SignIn/Timer"));
        // A second claim is no longer taken by the button.
        Assert.False(Engine.Click(Ui("SignIn/BtnGet").GetComponent<Button>()));
    }

    [Fact]
    public void SignInVideoDoublesTheDaysPay()
    {
        // Two days are already claimed, so this claim is the third. The video doubles its pay to
        // 600 coins and the saved day goes from 2 to 3.
        PlayerPrefs.SetInt("SignIn", 2);
        Launch();
        Run(1f);
        Click("Start/BtnRank");
        Run(0.1f);
        Assert.Equal("当前可以领取", Text("SignIn/Timer"));
        Assert.True(Shown("SignIn/Box/Day2/Ok"));
        Click("SignIn/BtnGet");
        Assert.True(Shown("SignIn/VideoMask"));
        Click("SignIn/VideoMask/VideoPlane/BtnDouble");
        Run(0.1f);
        Assert.Equal(new object[] { "signin" }, Asked("ShowVideo").Last());
        Assert.Equal(600, SavedCoins);
        Assert.Equal(3, Saver.GetSignIn());
    }

    [Fact]
    public void TimeComesFromTheDeviceAtStartAndResumeOrFromTheClockOffline()
    {
        Launch();
        // Launch asks the device for the time and sets the game clock within two seconds of the
        // saved now.
        Assert.NotEmpty(Asked("GetTime"));
        long now = Saver.GetNowTime();
        Assert.InRange(Game.Timer.GameTime, now - 2, now + 2);

        int asked = Asked("GetTime").Length;
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.True(Asked("GetTime").Length > asked);

        // Offline, a resume asks nothing. The clock, set to 5 here, is rebuilt locally to within
        // five seconds of the launch time.
        Game.Timer.GameTime = 5;
        Application.internetReachability = NetworkReachability.NotReachable;
        asked = Asked("GetTime").Length;
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.Equal(asked, Asked("GetTime").Length);
        Assert.InRange(Game.Timer.GameTime, now - 2, now + 5);
    }

    [Fact]
    public void ShareFromTheEndPanelPaysOnTheFirstLongEnoughReturnOfTheDay()
    {
        Launch();
        PlayRound();
        int coins = SavedCoins;
        Click("End/BtnShare");
        Assert.NotEmpty(Asked("Share"));
        // An immediate return from sharing pays nothing and leaves the share not marked as
        // clicked.
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.Equal(coins, SavedCoins);
        Assert.False(Saver.GetIsClickShare());

        Click("End/BtnShare");
        Engine.Pause(true);
        // Being away 3.6 s counts as long enough, so the first such return of the day pays 100
        // with a tip.
        Thread.Sleep(3600);
        Engine.Pause(false);
        Assert.Equal(coins + 100, SavedCoins);
        Assert.Contains("100|每日首次分享获得奖励", Tips());

        Click("End/BtnShare");
        Engine.Pause(true);
        Thread.Sleep(3600);
        Engine.Pause(false);
        // A second long return on the same day only thanks the player. The tips are gone 2.1 s
        // later.
        Assert.Equal(coins + 100, SavedCoins);
        Assert.Contains("|感谢您的分享", Tips());
        Run(2.1f);
        Assert.Empty(Tips());
    }

    [Fact]
    public void RatingWithFiveStarsGoesToTheMarketAndPaysWhenTheCommentIsBack()
    {
        Launch();
        Click("Start/BtnRate");
        Assert.True(Shown("GoodComment"));
        // All five stars are lit by default, so OK goes to the market and pays 500.
        Assert.Equal(5, Enumerable.Range(1, 5).Count(i => Shown("GoodComment/Plane/Stars/Star" + i + "/Light")));
        Click("GoodComment/Plane/BtnOk");
        Run(0.3f);
        Assert.False(Shown("GoodComment"));
        Assert.NotEmpty(Asked("GotoMarket"));
        Assert.Equal(500, SavedCoins);
        Assert.Contains("500|好评成功获得奖励", Tips());
    }

    [Fact]
    public void RatingWithFewerStarsThanksAndMarksTheGameCommented()
    {
        Launch();
        Click("Start/BtnRate");
        // Clicking the third star lights stars 1 to 3. Fewer than five stars thanks the player,
        // marks the game commented and pays nothing.
        Click("GoodComment/Plane/Stars/Star3");
        Assert.Equal(3, Enumerable.Range(1, 5).Count(i => Shown("GoodComment/Plane/Stars/Star" + i + "/Light")));
        Click("GoodComment/Plane/BtnOk");
        Run(0.3f);
        Assert.Empty(Asked("GotoMarket"));
        Assert.True(Saver.GetIsComment());
        Assert.Contains("|感谢您的反馈，我们会更加努力做得更好", Tips());
        Assert.Equal(0, SavedCoins);
    }

    [Fact]
    public void TheThirdRoundsEndOpensTheRatingByItself()
    {
        Launch();
        for (int round = 1; round <= 3; round++)
        {
            // Later rounds restart from the end panel. A tap and 1.5 s of play then bring the next
            // end panel.
            if (round > 1)
            {
                Click("End/BtnRestart");
                Run(0.1f);
                Tap();
                Run(1.5f);
            }
            else
            {
                PlayRound();
            }
            Run(0.1f);
            // Only the third end opens the rating by itself. The rate button shows at every end.
            Assert.Equal(round == 3, Shown("GoodComment"));
            Assert.True(Shown("End/BtnRate"));
        }
    }

    [Fact]
    public void SettingsOpenRedeemCodeAndAboutUsAndComeBackToThem()
    {
        Launch();
        Click("Start/BtnSetting");
        // About-us appears only 0.1 s after the settings open.
        Assert.False(Shown("Setting/Plane/BtnAboutUs"));
        Run(0.1f);
        Assert.True(Shown("Setting/Plane/BtnAboutUs"));

        Click("Setting/Plane/BtnRedeemCode");
        // Two clicks in a row still leave RedeemCode shown and Setting hidden after 0.5 s.
        Click("Setting/Plane/BtnRedeemCode");
        Run(0.5f);
        Assert.False(Shown("Setting"));
        Assert.True(Shown("RedeemCode"));
        Click("RedeemCode/Plane/BtnBack");
        Run(0.3f);
        Assert.False(Shown("RedeemCode"));
        Assert.True(Shown("Setting"));

        Click("Setting/Plane/BtnAboutUs");
        Run(0.3f);
        Assert.True(Shown("AboutUs"));
        Click("AboutUs/Plane/BtnBack");
        Run(0.3f);
        Assert.True(Shown("Setting"));

        Click("Setting/Plane/BtnBack");
        Run(0.3f);
        Assert.False(Shown("Setting"));
    }

    /// <summary>
    /// Types as a player would: the field is focused for 0.04 s, then the text is set and focus
    /// drops, with another 0.04 s for the panel to react.
    /// </summary>
    static void Type(InputField input, string text)
    {
        input.isFocused = true;
        Run(0.04f);
        input.text = text;
        input.isFocused = false;
        Run(0.04f);
    }

    [Fact]
    public void RedeemCodeRefusesEmptyAndRepeatedCodesAndPaysAcceptedIds()
    {
        Launch();
        Click("Start/BtnSetting");
        Click("Setting/Plane/BtnRedeemCode");
        Run(0.3f);
        var input = Ui("RedeemCode/Plane/Input").GetComponent<InputField>();
        Click("RedeemCode/Plane/BtnOk");
        // Empty input is refused before any device call, as the single GetRedeemCode below shows.
        Assert.Contains("|输入不能为空", Tips());

        Type(input, "GIFT2026");
        Click("RedeemCode/Plane/BtnOk");
        Run(0.1f);
        Assert.Equal(new object[] { "GIFT2026" }, Asked("GetRedeemCode").Single());
        Assert.Contains("|兑换码无效", Tips());
        Click("RedeemCode/Plane/BtnOk");
        // Repeating the same code is refused without asking the device again.
        Assert.Contains("|请不要重复输入", Tips());
        Assert.Single(Asked("GetRedeemCode"));

        // The device then answers with two ids, which together pay 2520 coins with one success
        // tip.
        Answer("GetRedeemCode", "2");
        Answer("GetRedeemCode", "9");
        Run(0.1f);
        Assert.Equal(2520, SavedCoins);
        Assert.Contains("2520|兑换成功，获得", Tips());
    }

    [Fact]
    public void AboutUsShowsTheVersionWithTheChannelAndAsksForQQ()
    {
        Launch();
        Click("Start/BtnSetting");
        Run(0.1f);
        Click("Setting/Plane/BtnAboutUs");
        Run(0.3f);
        Assert.Equal("版本号：1.0", Text("AboutUs/Plane/Version"));
        // The version gains the channel in brackets once the device answers ChannelName.
        Answer("ChannelName", "store");
        Run(0.1f);
        Assert.Equal("版本号：1.0(store)", Text("AboutUs/Plane/Version"));
        Click("AboutUs/Plane/BtnQQ");
        Assert.NotEmpty(Asked("SkipQQChat"));
    }

    [Fact]
    public void BackKeyQuitsTheGameSceneAndTwiceOnTheLoadingSceneAsksTheDeviceToExit()
    {
        Launch();
        // On the game scene Escape quits directly, with no ExitSDK call.
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.True(Engine.Quit);
        Assert.Empty(Asked("ExitSDK"));
    }

    [Fact]
    public void TwoBackPressesOnTheLoadingSceneExitThroughTheDevice()
    {
        // Scene 0 is started alone. The first Escape does not quit; the second asks ExitSDK once
        // and quits while scene 0 stays active.
        Engine.Start(0);
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.False(Engine.Quit);
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.Single(Asked("ExitSDK"));
        Assert.True(Engine.Quit);
        Assert.Equal(0, Engine.ActiveScene);
    }

    [Fact]
    public void IdleThirtySecondsAsksForAnInterstitialAndTheBannerComesBack()
    {
        Launch();
        Assert.Single(Asked("ShowBanner"));
        // No interstitial at 28.5 s of run time, then one for "main" by 29 s. A second later the
        // banner is asked for again.
        Run(28.5f);
        Assert.Empty(Asked("ShowInterstitial"));
        Run(0.5f);
        Assert.Equal(new object[] { "main" }, Asked("ShowInterstitial").Single());
        Run(1f);
        Assert.Equal(2, Asked("ShowBanner").Length);
    }
}
