/*
 * Receives callbacks from the native SDK layer as public methods, each taking a string or nothing,
 * and turns them into ES_ events for the views. It registers for no events and handles none; it
 * only sends them. Purchase and redeem results arrive as numeric strings and are parsed to int
 * before forwarding. The ad callbacks switch on a placement key ("signin", "end", "tryout"); any
 * other key is logged and nothing is sent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// SDKInteractive
/// interactive method
/// </summary>
public class SDKInteractive : View
{
    public override string Name
    {
        get
        {
            return "V_SDKInteractive";
        }
    }

	void Start()
	{
		// Kept alive across scene loads so callbacks that arrive after a scene change still find
		// this object.
		DontDestroyOnLoad (this.gameObject);
	}

	public void BuyDiams(string TempPayKey)
	{
		Debug.Log ("----------------------------BuyDiams back    :"+TempPayKey);
		// int.Parse throws FormatException on non-numeric text, in which case no event is sent;
		// "100" is forwarded as ES_BuyDiams with 100.
		int ResNumInt = int.Parse(TempPayKey);
		SendEvent ("ES_BuyDiams",ResNumInt);
	}

	public void PayError()
	{
		Debug.Log ("----------------------------PayError   :");
		SendEvent ("ES_PayError", null);
	}

	public void GetRedeemCode(string resId)
	{
		Debug.Log("----------------------------GetResId   :"+resId);
		// UIRedeemCode pays out only for ids 1 to 5 parsed here.
		int resIdInt = int.Parse(resId);
		SendEvent("ES_RedeemCode",resIdInt);
	}

	public void GetRedeemCodeErr (string str)
	{
		Debug.Log("----------------------------GetResIdErr  :"+str);
		// The error text is forwarded unchanged and UIRedeemCode shows it as a tip.
		SendEvent("ES_RedeemCodeErr",str);
	}

	public void OpenQuit()
	{
		Debug.Log ("---------- OpenQuit");
		// Application.Quit has no effect when running in the Unity editor.
		Application.Quit ();
	}

	public void ShowAdTip()
	{
		SendEvent ("ES_RemoveadAds", null);
		Debug.Log ("-----------ShowAdTip");
	}
	public void ShowComment()
	{
		SendEvent ("ES_ShowComment", null);
		Debug.Log ("-----------Show good Comment");
	}

	public void CommentBack()
	{
		Debug.Log ("-----------Comment Back ,good Comment Award  :");
		SendEvent ("ES_CommentBack", null);
	}

	public void PayClose()
	{
		Debug.Log ("-------------Can not Pay");
		SendEvent ("ES_PayClose", null);
	}

	public void OpenAboutUs()
	{
		Debug.Log ("-------------Open About Us");
		SendEvent ("ES_OpenAboutUs", null);
	}

	public void OpenShare()
	{
		Debug.Log ("-------------ES_Open  Share");
		SendEvent ("ES_OpenShare", null);
	}

	/// <summary>
	/// Only logs; no event is sent.
	/// </summary>
	public void ShowQQQun()
	{
		Debug.Log ("------------------------show QQ qun");
	}

	public void HasVideo (string sAresAdEventStr)
	{
		Debug.Log("----------------------------Has Video"+sAresAdEventStr);
        switch (sAresAdEventStr)
        {
            case "signin":
                SendEvent("ES_HasSignVideo", null);
                break;
            case "end":
                SendEvent("ES_HasFreeVideo", null);
                break;
            case "tryout":
                SendEvent("ES_HasTryoutVideo", null);
                break;
        }
	}

    public void NoAwardAds(string sAresAdEventStr)
    {
        // Sent for any key; the key is only logged.
        SendEvent("ES_NoAwardAds", null);
        Debug.Log("----------------------------No AwardAds" + sAresAdEventStr);
    }

	public void VideoBack (string sAresAdEventStr)
	{
		Debug.Log ("----------------------------Video  Back   :"+sAresAdEventStr);
        // Uses the same keys as HasVideo, mapping each to its completion event.
        switch (sAresAdEventStr)
        {
            case "signin":
                SendEvent("ES_SignVideoBack", null);
                break;
            case "end":
                SendEvent("ES_FreeVideoBack", null);
                break;
            case "tryout":
                SendEvent("ES_TryoutVideoBack", null);
                break;                      
        }
	}

	public void TimeBack (string time)
	{
		// Only logs the time; nothing is forwarded.
		Debug.Log("-----TimeBack  :"+time);
	}

	public void VersionName(string version)
	{
		Debug.Log("-----VersionName  :"+version);
		// UIAboutUs shows this string as the version label.
		SendEvent("ES_VersionName",version);
	}

	public void ChannelName(string channel)
	{
		Debug.Log("-----ChannelName  :"+channel);
		SendEvent("ES_ChannelName",channel);
	}

	/// <summary>
	/// Empty because this view only relays SDK callbacks and listens to nothing.
	/// </summary>
	public override void RegisterEvents()
	{				
	}

	public override void UnRegisterEvents()
	{
	}

	public override void HandleEvent(string eventName, object data)
	{
	}
}
