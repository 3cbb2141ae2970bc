/*
 * Settings panel toggled by E_Setting. Show pops the panel in, and Loading sets the sound icon
 * from the EFFECT_ISOPEN preference (1, the default, means on). On Android, Loading also hides the
 * about-us button until the SDK sends ES_OpenAboutUs. The redeem and about buttons first hide this
 * panel and, after 0.2 seconds, send E_RedeemCode or E_AboutUs; those panels send E_Setting when
 * they close, which brings this one back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class UISetting : View {

	public GameObject aboutUsBtn;
	public GameObject plane;
	public GameObject but_sound;

	public override string Name
	{
		get
		{
			return "V_UISetting";
		}
	}

	private void Loading()
	{
		if(Application.platform==RuntimePlatform.Android)
		{
			aboutUsBtn.SetActive (false);
			// Hides the button and then calls Saver.SwitchAboutUs; an ES_OpenAboutUs event
			// re-shows it.
			Saver.SwitchAboutUs ();
		}
		if (PlayerPrefs.GetInt ("EFFECT_ISOPEN", 1) == 1) {
			but_sound.GetComponent<Image> ().overrideSprite = Resources.Load ("Texture/sound", typeof(Sprite)) as Sprite;
			// A zero-duration tween sets the scale to 1 at once.
			but_sound.transform.DOScale (1f, 0f);
		} else {
			but_sound.GetComponent<Image> ().overrideSprite = Resources.Load ("Texture/closeSound", typeof(Sprite)) as Sprite;
			but_sound.transform.DOScale (1f, 0f);
		}
	}

	private void Show()
	{
		gameObject.SetActive(true);
		plane.transform.DOScale(Vector2.zero,0.4f).From().SetEase(Ease.OutBack).SetDelay(.1f);
		Loading ();
	}

	public void OnClickBack()
	{
		SendEvent ("E_Setting", null);
	}

	public void OnClickSound()
	{
		Singleton<Sound>.Instance.PlayEffect ("button");
		// The preference is read before SetEffect changes it, so the branch acts on the old state:
		// 1 turns effects off. The click sound plays before the toggle.
		if (PlayerPrefs.GetInt ("EFFECT_ISOPEN", 1) == 1) {
			Singleton<Sound>.Instance.SetEffect (0);
			but_sound.GetComponent<Image> ().overrideSprite = Resources.Load ("Texture/closeSound", typeof(Sprite)) as Sprite;
			but_sound.transform.DOScale (1f, 0f);
		} else {
			Singleton<Sound>.Instance.SetEffect (1);
			but_sound.GetComponent<Image> ().overrideSprite = Resources.Load ("Texture/sound", typeof(Sprite)) as Sprite;
			but_sound.transform.DOScale (1f, 0f);
		}
	}

	public void OnClickShare()
	{
		Debug.Log("-----share");
		Saver.SetIsClickShare (3);
		Saver.Share ("小动物大逃亡");
	}

	public void OnClickRedeemCode()
	{
		// viewType 1 opens the redeem-code panel after the hide; 2 opens about-us.
		StartCoroutine(HideAinm(true,1));
	}

    public void OnClickAboutUs()
	{
		StartCoroutine(HideAinm(true,2));
    }

	private void Hide()
	{
		StartCoroutine(HideAinm());
	}

	IEnumerator HideAinm(bool IsGoTo=false,int viewType=0)
	{
		plane.transform.DOScale (Vector2.zero, 0.2f);
		yield return new WaitForSeconds(0.2f);
		// Restores the scale so the next Show's From tween ends at full size.
		plane.transform.localScale = Vector3.one;
		gameObject.SetActive(false);
		// A plain Hide passes false, so no other panel is opened.
		if (IsGoTo) {
			switch (viewType) {
			case (1):
				SendEvent ("E_RedeemCode", null);
				break;
			case (2):
				SendEvent ("E_AboutUs", null);
				break;
			}
		}
	}
	public override void UnRegisterEvents()
	{
		AttentionEvents.Remove ("E_Setting");
		AttentionEvents.Remove ("ES_VersionName");
		AttentionEvents.Remove ("ES_OpenAboutUs");
	}

	public override void RegisterEvents()
	{
		AttentionEvents.Add ("E_Setting");
		AttentionEvents.Add ("ES_VersionName");
		AttentionEvents.Add ("ES_OpenAboutUs");
	}

	public override void HandleEvent(string eventName, object data)
	{
		switch(eventName)
		{
		case "E_Setting":
			if (gameObject.activeSelf)
				Hide ();
			else
				Show ();
			break;
		case "ES_OpenAboutUs":
			Debug.Log ("------------ES_OpenAboutUs  :");
			aboutUsBtn.SetActive (true);
			break;
		}
	}
}
