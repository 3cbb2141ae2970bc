/*
 * Star-rating dialog toggled by E_GoodComment. Show lights all stars and sets the rating to 5, and
 * OnClickStar lights the first num stars. On OK, a rating of 5 hides the dialog and opens the
 * market through Saver. A lower rating stores comment flag 3, shows a thank-you tip, sends
 * ES_IsComment and hides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// UIGoodComment
/// </summary>
public class UIGoodComment : View {

    public GameObject[] tog_types;
	public GameObject[] img_light;
	public GameObject plane;
	public GameObject box;

	private int selectNum;

	public override string Name
	{
		get
		{
			return "V_UIGoodComment";
		}
	}

	void Start()
	{
	}

	public void OnClickStar(int num)
	{
		selectNum = num;
		// Clears over tog_types.Length, so img_light must have at least as many entries.
		for (int i = 0; i < tog_types.Length; i++) {
			img_light [i].SetActive (false);
		}
		// num 3 lights entries 0, 1 and 2; a num above img_light's length throws.
		for (int i = 0; i < num; i++) {
			img_light [i].SetActive (true);
		}
	}

	public void OnClickOk()
	{
		if (selectNum == 5) {
			Hide ();
			Saver.GotoMarket ();
		} else {
			GetResAnimArgs get = new GetResAnimArgs ();
			get.tipsInfo = "感谢您的反馈，我们会更加努力做得更好";
			SendEvent ("E_TipsAnim", get);
			Saver.SetIsComment (3);
			SendEvent ("ES_IsComment", null);
			Hide ();
		}
	}

	public void OnClickClose()
	{        
		SendEvent ("E_GoodComment", null);
	}

    private void Show()
    {
        gameObject.SetActive(true);
        // The default is 5, so pressing OK without touching the stars leads to the market.
        selectNum = 5;
		plane.transform.DOScale (Vector2.zero, 0.4f).From().SetEase (Ease.OutBack);
		for (int i = 0; i < tog_types.Length; i++) {
			img_light [i].SetActive (true);
		}

		for (int i = 0; i < box.transform.childCount; i++) {
			// Each child pops in 0.2 seconds after the previous one: child 2 starts at 0.4
			// seconds.
			box.transform.GetChild(i).DOScale (new Vector2(0,0), 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.2f*i);
		}
    }

	private void Hide()
	{
		StartCoroutine (HideAinm());
	}

	IEnumerator HideAinm(bool IsGoTo=false,int viewType=0)
    {
		plane.transform.DOScale (Vector2.zero, 0.2f);
		yield return new WaitForSeconds(0.2f);
		// Scale is restored while hidden, because the next Show's From tween grows from zero up to
		// the current scale.
		plane.transform.localScale = Vector3.one;
		gameObject.SetActive(false);
    }

	public override void UnRegisterEvents()
	{
		AttentionEvents.Remove ("E_GoodComment");
	}

	public override void RegisterEvents()
	{
		AttentionEvents.Add ("E_GoodComment");
	}



	public override void HandleEvent(string eventName, object data)
	{
		switch (eventName)
		{
		case "E_GoodComment":
			if (gameObject.activeSelf)
				Hide();
			else
                Show();
            break;
        }
    }

}
