/*
 * Button handlers for the game UI. Most of them play the "Button" effect and then raise a named
 * event through SendEvent, leaving the work to whatever handles that event. A few act directly:
 * the score and coin buttons go through the Utilities singleton, and the share button stores a
 * flag in Saver before calling the Android share bridge. The unlock button reads the current role
 * from a UIRole in the scene. The view has an empty Name and ignores every event it receives.
 */
using UnityEngine;

public class Notification : View
{
    public override string Name
    {
        get
        {
            return string.Empty;
        }
    }

    public override void HandleEvent(string eventName, object data)
    {
    }

    public void OnClickWait()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("E_GameWait", null);
        // The state becomes Guide only after E_GameWait has been sent, so handlers of that event
        // still see the earlier state.
        Singleton<Game>.Instance.state = GameState.Guide;
    }

    public void OnClickStart()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("E_GameStart", null);
    }

    public void OnClickEnd()
    {
        SendEvent("E_GameOver", null);
    }

    public void OnClickPause()
    {
        SendEvent("E_Pause", null);
    }

    public void OnClickAddScore()
    {
        Singleton<Utilities>.Instance.UpdateScore(1);
    }

    public void OnClickAddCoin()
    {
        Singleton<Utilities>.Instance.UptateCoin(1);
    }

    public void OnClickAddBlock()
    {
        // Integer Random.Range excludes its upper bound, so blockId is 0 to 4.
        int blockId = Random.Range(0, 5);
        SpawnItemArgs e = new SpawnItemArgs() { BlockID = blockId };
        Singleton<Utilities>.Instance.AddGameObject("E_SpawnAddBlock", e);
    }

    public void OnClickSound()
    {
        SendEvent("E_Setting", null);
    }

    public void OnClickRestart()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("E_Restart", null);
    }

    public void OnClickShare()
    {
        Singleton<Sound>.Instance.PlayEffect("Button");
        // The flag is written before Share, so it is already stored when the platform call runs.
        Saver.SetIsClickShare(3);
        Saver.Share("吃豆人机械城堡");
    }

    public void OnClickRank()
    {
        Singleton<Sound>.Instance.PlayEffect("Button");
        SendEvent("E_Sign", null);
    }

    public void OnClickRate()
    {
        Singleton<Sound>.Instance.PlayEffect("Button");
        SendEvent("E_GoodComment", null);
    }

    public void OnClickRole()
    {
        Singleton<Sound>.Instance.PlayEffect("Button");
        SendEvent("E_Shop", null);
    }

    public void OnClickNoAd()
    {
        SendEvent("EB_NoAd", null);
    }

    public void OnClickShop()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("E_Shop", null);
    }

    public void OnClickVideo()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("EB_Video", null);
    }

    public void OnClickGift()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent("EB_Gift", null);
    }

    public void OnClickShopBack()
    {
    }

    public void OnClickRestore()
    {
        SendEvent("EB_Restore", null);
    }

    public void OnClickUnlock()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        // The object tagged UI must have a child End with a child Role holding a UIRole. If any
        // step is missing, a NullReferenceException is thrown before any event is sent.
        UIRole uiRole = GameObject.FindGameObjectWithTag("UI").transform.Find("End").Find("Role").GetComponent<UIRole>();
        int roleIndex = uiRole.CurRoleIndex;
        bool isRandom = uiRole.IsRandom;
        UnlockArgs args = new UnlockArgs() { id = roleIndex, isRandom = isRandom };
        SendEvent("E_Unlock", args);
    }

    public void OnClickUnlockGet()
    {
        SendEvent("EV_UnlockGet", null);
    }
}
