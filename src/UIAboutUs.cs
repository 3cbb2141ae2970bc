/*
 * About-us panel toggled by E_AboutUs. Showing it slides the panel in and asks Saver for the
 * version name, which arrives later as ES_VersionName and then ES_ChannelName to fill the label.
 * Hiding slides it out and sends E_Setting so the settings panel reopens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class UIAboutUs : View {

	public GameObject plane;
	public Text txt_versionName;
	/// <summary>
	/// Last version string received, kept so the channel name can be appended to it.
	/// </summary>
	private string str;

	public override string Name
	{
		get
		{
			return "V_UIAboutUs";
		}
	}

	private void Show()
	{
		gameObject.SetActive(true);
		// The result does not return here; it comes back through SDKInteractive as ES_VersionName.
		Saver.GetVersionName();
		// Starts off-screen at x -1200 and tweens to x 0 over 0.4 seconds.
		plane.transform.localPosition = new Vector3(-1200, 88, 0);
		plane.transform.DOLocalMove(new Vector3(0, 88, 0), 0.4f);
	}

	public void OnClickBack()
	{
		// Closing goes through the event so HandleEvent picks hide or show from the active state.
		SendEvent ("E_AboutUs", null);
	}

	private void Hide()
	{
		StartCoroutine(HideAinm());
	}

	IEnumerator HideAinm()
	{         
		plane.transform.DOLocalMove(new Vector3(1200f, 88f, 0f), 0.2f);
		// Waits out the 0.2 second tween before deactivating, so the slide is visible.
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
		SendEvent ("E_Setting", null);
	}

	public void OnClickQQChat()
	{
		Saver.SkipQQChat();
	}

	public override void UnRegisterEvents()
	{
		AttentionEvents.Remove ("E_AboutUs");
		AttentionEvents.Remove ("ES_VersionName");
		AttentionEvents.Remove ("ES_ChannelName");
	}

	public override void RegisterEvents()
	{
		AttentionEvents.Add ("E_AboutUs");
		AttentionEvents.Add ("ES_VersionName");
		AttentionEvents.Add ("ES_ChannelName");
	}

	public override void HandleEvent(string eventName, object data)
	{
		switch(eventName)
		{
		case "E_AboutUs":
			if (gameObject.activeSelf)
				Hide ();
			else
				Show ();
			break;
		case "ES_VersionName":
			str = data.ToString ();
			Debug.Log ("-----ES_VersionName  :" + str);
			txt_versionName.text = "版本号："+str;
			break;
		case "ES_ChannelName":
			if (data == null)
				return;
			string t = data.ToString ();
			Debug.Log ("-----ES_ChannelName  :" + t);
			// Version "X" with channel "Y" gives 版本号：X(Y); if the channel arrives first, str is
			// null and concatenates as empty text.
			txt_versionName.text = "版本号：" + str + "("+t+")";
			break;
		}
	}
}
