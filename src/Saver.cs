/*
 * Persists game progress and flags in PlayerPrefs, and bridges to Java methods on the Android
 * activity. Each Get/Set pair shares one stored key, and the getter returns a default when nothing
 * is saved. Several boolean getters read a stored 0 as true, so the setter's number has a reversed
 * meaning for them. Time values are stored as the text of Unix seconds, and TimeCycle turns a
 * second count into an hh:mm:ss string. Each bridge method builds the UnityPlayer class, takes its
 * current activity and calls a Java method by name, and it does nothing on other platforms.
 */
using System;
using UnityEngine;

public static class Saver
{
    public static int GetProgress()
    {
        return 0;
    }

    public static void SetProgress(int index)
    {

    }

    //获取最高纪录
    public static int GetHiScore()
    {
        // Keys are plain strings saved on the device. Renaming any key in this class leaves
        // earlier saves unread, and the getter falls back to its default.
        return PlayerPrefs.GetInt("S_HiScore", 0);
    }

    //设置最高纪录
    public static void SetHiScore(int num)
    {
        // Stores the number as given, with no comparison to the current record, so the caller
        // decides whether it is higher.
        PlayerPrefs.SetInt("S_HiScore", num);
    }

    //获取金币数量
    public static int GetCoin()
    {
        // The coin count defaults to 0; SetCoin overwrites it, so callers add or subtract before
        // saving.
        return PlayerPrefs.GetInt("S_Coins", 0);
    }

    //设置金币数量
    public static void SetCoin(int num)
    {
        PlayerPrefs.SetInt("S_Coins", num);
    }

    //获取当前角色
    public static int GetRole()
    {
        // Defaults to role 1 when nothing is stored, which matches GetRoleOwn reporting role 1 as
        // owned.
        return PlayerPrefs.GetInt("S_Role", 1);
    }

    //设置当前角色
    public static void SetRole(int num)
    {
        PlayerPrefs.SetInt("S_Role", num);
    }

    //获取当前角色是否拥有
    public static bool GetRoleOwn(int id,string name)
    {
        // Role 1 counts as owned without any stored flag. Other roles use a key built from both id
        // and name, e.g. id 3 and name "Cat" give "Role_3_Cat", so the same id under a different
        // name is a separate flag.
        if (id == 1)
            return true;
        // Any nonzero stored value counts as owned.
        if (PlayerPrefs.GetInt("Role_" + id + "_" + name, 0) == 0)
            return false;
        else
            return true;
    }

    //设置当前角色为拥有
    public static void SetRoleOwn(int id, string name)
    {
        PlayerPrefs.SetInt("Role_" + id + "_" + name, 1);
    }

    //获取是否拥有全部皮肤
    public static bool GetOwnAllRoles()
    {
        // No setter here clears this flag; once SetOwnAllRole stores 1, this stays true.
        if (PlayerPrefs.GetInt("S_OwnAllRoles", 0) == 0)
            return false;
        else
            return true;
    }

    //设置拥有全部皮肤
    public static void SetOwnAllRole()
    {
        PlayerPrefs.SetInt("S_OwnAllRoles", 1);
    }

    //获取试用皮肤ID
    public static int GetTryoutId()
    {
        // Returns 0 when no try-out skin was ever chosen.
        return PlayerPrefs.GetInt("TryoutId", 0);
    }

    //设置试用皮肤ID
    public static void SetTryoutId(int id)
    {
        PlayerPrefs.SetInt("TryoutId", id);
    }

    //获取试用皮肤列表状态
    public static bool GetIsTryUseOn(int index)
    {
        // Each index has its own key, e.g. index 2 reads "IsTryUseOn2".
        if (PlayerPrefs.GetInt("IsTryUseOn" + index, 0) == 0)
            return false;
        else
            return true;
    }

    //设置试用皮肤列表状态
    public static void SetIsTryUseOn(int index)
    {
        PlayerPrefs.SetInt("IsTryUseOn" + index, 1);
    }

    //获取是否为试用皮肤状态
    public static bool GetIsTryUseing()
    {
        if (PlayerPrefs.GetInt("IsTryUseing", 0) == 0)
            return false;
        else
            return true;
    }

    //设置是否为试用皮肤状态
    public static void SetIsTryUseing(int num)
    {
        // Stores the number as given; GetIsTryUseing treats any nonzero value as true, and
        // playerScripts stores 0 after using the skin once.
        PlayerPrefs.SetInt("IsTryUseing", num);
    }

    //获取遇到障碍后游戏是否继续
    public static bool GetIsGameContinue()
    {
        // Inverted: nothing stored, or 0, means true, so the game continues by default.
        // SetIsGameContinue with any nonzero number turns it off.
        if (PlayerPrefs.GetInt("IsGameContinue", 0) == 0)
            return true;
        else
            return false;
    }

    //设置遇到障碍后游戏是否继续
    public static void SetIsGameContinue(int num)
    {
        PlayerPrefs.SetInt("IsGameContinue", num);
    }


    //获取是否弹出5星好评
    public static bool GetIsPopupComment()
    {
        // Also inverted: the popup is wanted until SetIsPopupComment stores 1, and after that this
        // returns false.
        if (PlayerPrefs.GetInt("IsPopupComment", 0) == 0)
            return true;
        else
            return false;
    }

    //设置是否弹出5星好评
    public static void SetIsPopupComment()
    {
        PlayerPrefs.SetInt("IsPopupComment", 1);
    }



    //内购道具的时间格式函数
    public static string TimeCycle(long time)
    {
        // Each part is zero-padded to two digits from its decimal text, e.g. 3725 gives "1", "2",
        // "5" and so "01:02:05"; hours past 99 keep all their digits.
        string hour = (time / 3600).ToString();
        string minu = ((time % 3600) / 60).ToString();
        string seco = (time % 60).ToString();
        // With a negative time the seconds text becomes something like "-5". Its first character
        // is then passed to int.Parse, which throws FormatException; zero gives "00:00:00".
        string currentTime = string.Format("{0}{1}:{2}{3}:{4}{5}",(hour.Length>=2)? long.Parse(hour.Substring(0, hour.Length - 1)):0, int.Parse(hour.Substring(hour.Length - 1, 1)), (minu.Length == 2) ? int.Parse(minu.Substring(0, 1)) : 0, (minu.Length == 2) ? int.Parse(minu.Substring(1, 1)) : int.Parse(minu.Substring(0, 1)), (seco.Length == 2) ? int.Parse(seco.Substring(0, 1)) : 0, (seco.Length == 2) ? int.Parse(seco.Substring(1, 1)) : int.Parse(seco.Substring(0, 1)));

        return currentTime;  

    }

    //获取更新的时间
    public static string GetUpdateTime()
    {
        // When nothing is saved, the default is the text of Consts.initialTime, and the stored
        // value is returned as text, not parsed.
        return PlayerPrefs.GetString("FixedUndateTime", Consts.initialTime.ToString());
    }

    //设置更新的时间
    public static void SetUpdateTime(string time)
    {
        PlayerPrefs.SetString("FixedUndateTime", time);
    }

    //获取当前的时间
    public static int GetNowTime()
    {
        // int.Parse throws OverflowException once the second count passes int.MaxValue
        // (2147483647). GetTimeStamp itself returns the full long as text.
        return int.Parse(GetTimeStamp());
    }

    //获取现在时间
    public static string GetTimeStamp()
    {
        DateTime nowTime = DateTime.UtcNow;
        // Gives whole seconds since the Unix epoch in UTC, rounded to the nearest second by
        // Convert.ToInt64.
        return Convert.ToInt64((nowTime - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
    }



    //获取礼包时间
    public static string GetGiftCountDown()
    {
        // Same default as the update time, so a first read of any countdown gives
        // Consts.initialTime as text.
        return PlayerPrefs.GetString("GiftCountDown", Consts.initialTime.ToString());
    }

    //设置礼包时间
    public static void SetGiftCountDown(string str)
    {
        PlayerPrefs.SetString("GiftCountDown", str);
    }

    //获取视屏倒计时时间
    public static string GetVideoCountDown()
    {
        return PlayerPrefs.GetString("VideoCountDown", Consts.initialTime.ToString());
    }

    //设置视频倒计时时间
    public static void SetVideoCountDown(string str)
    {
        PlayerPrefs.SetString("VideoCountDown", str);
    }

    //获取签到次数
    public static int GetSignIn()
    {
        // Sign-in count, defaulting to 0.
        return PlayerPrefs.GetInt("SignIn", 0);
    }

    //设置签到次数
    public static void SetSignIn(int num)
    {
        PlayerPrefs.SetInt("SignIn", num);
    }

    //获取签到时间是否修改
    public static bool GetSignIsTime()
    {
        // Any nonzero value stored by SetSignIsTime reads as true.
        if (PlayerPrefs.GetInt("SignIsTime", 0) == 0)
            return false;
        else
            return true;
    }

    //设置签到时间是否修改
    public static void SetSignIsTime(int num)
    {
        PlayerPrefs.SetInt("SignIsTime", num);
    }

    //获取是否第一次分享
    public static bool GetFirstShare()
    {
        // Inverted like GetIsGameContinue: true until a nonzero value is stored.
        if (PlayerPrefs.GetInt("FirstShare", 0) == 0)
            return true;
        else
            return false;
    }

    //设置是否第一次分享
    public static void SetFirstShare(int num)
    {
        PlayerPrefs.SetInt("FirstShare", num);
    }
     
    //获取是否按退回键点击分享
    public static bool GetIsClickShare()
    {
        // Any nonzero value reads as true; the share button in Notification stores 3.
        if (PlayerPrefs.GetInt("IsClickShare", 0) == 0)
            return false;
        else
            return true;
    }

    //设置是否按退回键点击分享
    public static void SetIsClickShare(int num)
    {
        PlayerPrefs.SetInt("IsClickShare", num);
    }

    //获取是否第一次购买
    public static bool GetFirstPay(int id)
    {
        // Uses a key per product, e.g. id 5 reads "FirstPay5"; it is true until a nonzero value is
        // stored for that id.
        if (PlayerPrefs.GetInt("FirstPay"+id, 0) == 0)
            return true;
        else
            return false;
    }

    //设置是否第一次购买
    public static void SetFirstPay(int id,int num)
    {
        PlayerPrefs.SetInt("FirstPay"+id, num);
    }

    //获取在线礼包次数
    public static int GetGiftTime()
    {
        // Stored under the key "E_OnlineGift", which is also spelled like an event name.
        return PlayerPrefs.GetInt("E_OnlineGift", 0);
    }

    //设置在线礼包次数
    public static void SetGiftTime(int num)
    {
        PlayerPrefs.SetInt("E_OnlineGift", num);
    }

    //获取视频次数
    public static int GetVideoTime()
    {
        return PlayerPrefs.GetInt("VideoTime", 0);
    }

    //设置视频次数
    public static void SetVideoTime(int num)
    {
        PlayerPrefs.SetInt("VideoTime", num);
    }

    //获取是否已经评价
    public static bool GetIsComment()
    {
        // Not inverted, unlike GetIsPopupComment: nothing stored means false.
        if (PlayerPrefs.GetInt("IsComment", 0) == 0)
            return false;
        else
            return true;
    }

    //设置是否已经评价
    public static void SetIsComment(int num)
    {
        PlayerPrefs.SetInt("IsComment", num);
    }



    //设置震动
    public static void SetVibrator()
    {

        // Call throws AndroidJavaException if the activity has no method with this name and
        // matching parameters; the same holds for every bridge below.
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("SetVibrator");

        }
    }

    public static void DoRedeemCode(string key)
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The key string is handed to the Java GetRedeemCode method unchanged.
            jo.Call("GetRedeemCode", key);
        }
    }

    /// <summary>
    /// Returns nothing, and no result of the Java call is read here; the same is true of
    /// GetChannelName, IsCanPay and GetTime.
    /// </summary>
    public static void GetVersionName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GetVersionName");

        }
    }

    public static void GetChannelName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GetChannelName");
        }
    }

    public static void IsCanPay()
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("IsCanPay");

        }
    }

    public static void DoPay(int price, string productId, string productName, string productDesc)
    {
        Debug.Log("------------DoPay   :" + productId);
        if (Application.platform == RuntimePlatform.Android)
        {

            Debug.Log("------------RuntimePlatform.Android");
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The arguments travel as a Java int and three Strings, so the Java DoPay must take
            // (int, String, String, String) for Call to find it.
            jo.Call("DoPay", price, productId, productName, productDesc);

        }
    }

    public static void StatisticsPay(double money, string productId, int number, double coin)
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The arguments are passed as double, String, int and double, so the Java method's
            // parameters must match these types.
            jo.Call("StatisticsPay", money, productId, number, coin);

        }
    }

    public static void IsShowComment()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("IsShowComment");
        }
    }

    public static void GotoMarket()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GotoMarket");
        }
    }

    public static void Share(string url)
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The argument is passed on as is; Notification passes a fixed title string here.
            jo.Call("Share", url);
        }

    }



    public static void ShowBanner(string sAresAdEventStr)
    {
        Debug.Log("--------------ShowBanner");

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The event string is passed unchanged, as in ShowVideo and ShowInterstitial.
            jo.Call("ShowBanner", sAresAdEventStr);
        }
    }

    public static void CloseBanner()
    {
        Debug.Log("--------------CloseBanner");
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("CloseBanner");
        }
    }

    public static void IsShowAdTip()
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("IsShowAdTip");
        }
    }
    public static void CheckHasAwardAds(string sAresAdEventStr)
    {
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The Java method called is HasAwardAds, which differs from this C# method's name.
            jo.Call("HasAwardAds", sAresAdEventStr);
        }
    }
    public static void ShowVideo(string sAresAdEventStr)
    {
        Debug.Log("------------ShowVideo  " + sAresAdEventStr);
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowVideo", sAresAdEventStr);
        }
    }

    public static void ShowInterstitial(string sAresAdEventStr)
    {
        Debug.Log("------------ShowInterstitial   :"+ sAresAdEventStr);
        if (Application.platform == RuntimePlatform.Android)
        {


            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowInterstitial", sAresAdEventStr);
        }
    }
	

    //打开关于我们界面
    public static void SwitchAboutUs()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("SwitchAboutUs");
        }
    }
	
	//打开分享界面
    public static void SwitchShare()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("SwitchShare");
        }
    }
	
    public static void GetTime()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GetTime");
        }
    }

    public static void SkipQQChat()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("SkipQQChat");
        }
    }
}
