/*
 * Gathers the string keys that name saved values, models, views, events and pages, plus two award
 * amounts, one long time value and a scene index enum, so the rest of the program refers to them
 * from one place. Each key is a const, so its value is copied into calling code at compile time.
 * Renaming a constant is harmless, but changing a value changes what is stored or matched. Most
 * keys equal their own names, which keeps them distinct; code comparing keys sees only the value,
 * never the constant's name.
 */
using UnityEngine;

public static class Consts
{
    public const long initialTime = 1514736000L;

    /// <summary>
    /// Two award amounts kept as plain ints; the E_ShareAward key further down is a separate string
    /// constant with no link to this number.
    /// </summary>
    public const int ShareAward = 100;
    public const int CommentAward = 500;
    
    public const string FixedUndateTime = "FixedUndateTime";

    public const string E_OnlineGift = "E_OnlineGift";

    //Save
    public const string S_GameProgress = "S_GameProgress";
    /// <summary>
    /// These keys are plain strings, so changing one later means a value stored under the old
    /// string no longer matches the new key.
    /// </summary>
    public const string S_HiScore = "S_HiScore";
    public const string S_Coins = "S_Coins";
    public const string S_Role = "S_Role";
    public const string S_OwnAllRoles = "S_OwnAllRoles";
    //Model
    public const string M_GameModel = "M_GameModel";
    /// <summary>
    /// Model keys follow the same pattern as the save keys: each value is identical to its
    /// constant's name.
    /// </summary>
    public const string M_RoundModel = "M_RoundModel";

    //View
    public const string V_UIStart = "V_UIStart";
    /// <summary>
    /// View keys are all distinct strings, which matters wherever one key must pick out exactly one
    /// view.
    /// </summary>
    public const string V_UIEnd = "V_UIEnd";
    public const string V_UIRun = "V_UIRun";
    public const string V_UIPause = "V_UIPause";
    public const string V_UIGift = "V_UIGift";
    public const string V_UIRole = "V_UIRole";
    public const string V_UIUnlock = "V_UIUnlock";
    public const string V_Spawner = "V_Spawner";
    public const string V_Shop = "V_Shop";
    public const string V_UISign = "V_UISign";
    public const string V_UISetting = "V_UISetting";
    public const string V_UILoading = "V_UILoading";
    public const string V_UICanvas = "V_UICanvas";
    public const string V_UIRedeemCode = "V_UIRedeemCode";
    public const string V_UIGoodComment = "V_UIGoodComment";
    public const string V_UIAboutUs = "V_UIAboutUs";
    public const string V_SDKInteractive = "V_SDKInteractive";
    
    //Event
    public const string E_StartUp = "E_StartUp";
    public const string E_GameWait = "E_GameWait";
    public const string E_GameStart = "E_GameStart";
    public const string E_GameOver = "E_GameOver";
    public const string E_End = "E_End";
    public const string E_Restart = "E_Restart";
    public const string E_Pause = "E_Pause";
    public const string E_Shop = "E_Shop";
    public const string E_GetRole = "E_GetRole";
    public const string E_Unlock = "E_Unlock";
    public const string E_Wait = "E_Wait";
    public const string E_Sign = "E_Sign";
    public const string E_Setting = "E_Setting";
    public const string E_RedeemCode = "E_RedeemCode";
    public const string E_AboutUs = "E_AboutUs";
    public const string E_GoodComment = "E_GoodComment";
    
    /// <summary>
    /// The EB_ keys form their own group, and their values share no text with the E_ keys, so the
    /// two groups can never collide.
    /// </summary>
    public const string EB_Share = "EB_Share";
    public const string EB_Rank = "EB_Rank";
    public const string EB_NoAd = "EB_NoAd";
    public const string EB_Rate = "EB_Rate";   
    public const string EB_Gift = "EB_Gift";   
    public const string EB_Video = "EB_Video";   
    public const string EB_Restore = "EB_Restore";

    public const string E_UpdateScore = "E_UpdateScore";
    public const string E_UpdateCoin = "E_UpdateCoin";

    public const string E_TipsAnim = "E_TipsAnim";
    public const string E_SignTipsClose = "E_SignTipsClose";
    public const string E_Perfect = "E_Perfect";
    public const string E_ShowTrialBtn = "E_ShowTrialBtn";
    public const string E_ShareAward = "E_ShareAward";
    public const string E_ShareAwardPlane = "E_ShareAwardPlane";
    public const string E_FreeTrial = "E_FreeTrial";
    public const string E_GoldFly = "E_GoldFly";

    /// <summary>
    /// EV_UpdateScore and E_UpdateScore hold different values, so they are two separate keys;
    /// anything using one will not match the other.
    /// </summary>
    public const string EV_UpdateScore = "EV_UpdateScore";
    public const string EV_UpdateCoin = "EV_UpdateCoin";

    public const string EV_UpdataRole= "EV_UpdataRole";
    public const string EV_Unlock = "EV_Unlock";

    public const string EV_UnlockGet = "EV_UnlockGet";

    public const string E_EnterScene = "E_EnterScene";
    public const string E_ExitScene = "E_ExitScene";
    public const string E_ShowGuide = "E_ShowGuide"; //new guide
    public const string E_CloseGuide = "E_CloseGuide"; //close guide

    public const string E_ShowStart = "E_ShowStart";

    /// <summary>
    /// Here the value differs from the constant's name. Code must use E_SpawnBlock or the literal
    /// "E_SpawnAddBlock", because a literal "E_SpawnBlock" matches nothing. E_SpawnCoin works the
    /// same way with "E_SpawnAddCoin".
    /// </summary>
    public const string E_SpawnBlock = "E_SpawnAddBlock";
    public const string E_SpawnCoin = "E_SpawnAddCoin";


    // sdk stuff
    public const string ES_VersionName = "ES_VersionName";
    /// <summary>
    /// ES_RedeemCode and E_RedeemCode are different strings, so the ES_ and E_ groups cannot be
    /// mixed up.
    /// </summary>
    public const string ES_ChannelName = "ES_ChannelName";
    public const string ES_PayClose = "ES_PayClose";
    public const string ES_RemoveadAds = "ES_RemoveadAds";
    public const string ES_BuyDiams = "ES_BuyDiams";
    public const string ES_PayError = "ES_PayError";
    public const string ES_RedeemCode = "ES_RedeemCode";
    public const string ES_RedeemCodeErr = "ES_RedeemCodeErr";
    public const string ES_ShowComment = "ES_ShowComment";
    public const string ES_CommentBack = "ES_CommentBack";
    public const string ES_IsComment = "ES_IsComment";
    public const string ES_HasSignVideo = "ES_HasSignVideo";
    public const string ES_HasFreeVideo = "ES_HasFreeVideo";
    public const string ES_HasTryoutVideo = "ES_HasTryoutVideo";
    public const string ES_NoAwardAds = "ES_NoAwardAds";
    public const string ES_SignVideoBack = "ES_SignVideoBack";
    public const string ES_FreeVideoBack = "ES_FreeVideoBack";
    public const string ES_TryoutVideoBack = "ES_TryoutVideoBack";
    public const string ES_OpenAboutUs = "ES_OpenAboutUs";
    public const string ES_OpenShare = "ES_OpenShare";
    public const string ES_TimeBack = "ES_TimeBack";


    /// <summary>
    /// Page keys use short lowercase values instead of their names. PAGE_FAIL is "failed", not
    /// "fail", so a literal must match the value exactly.
    /// </summary>
    public const string PAGE_HOME = "home";
    public const string PAGE_MAIN = "main";
    public const string PAGE_PAUSE = "pause";
    public const string PAGE_EXIT = "exit";
    public const string PAGE_SUCCESS = "success";
    public const string PAGE_FAIL = "failed";
    public const string PAGE_GIFT = "gift";
    public const string PAGE_SIGNIN = "signin";
    public const string PAGE_RESTART = "restart";
    public const string PAGE_FREE = "free";
    public const string PAGE_NOACTION = "noaction";
    public const string PAGE_END = "end";
    public const string PAGE_TRYOUT = "tryout";
    public const string PAGE_RELIVE = "relive";

    /// <summary>
    /// Build indices of the scenes.
    /// </summary>
    public enum E_SceneIndex
    {
        /// <summary>
        /// Casting a member to int gives the number written here, so these numbers must follow the
        /// scene order; for example, UISceneStart is 2, the third entry.
        /// </summary>
        UISceneLoading = 0,
        UISceneGame = 1,
        UISceneStart = 2
    }

}
