/*
 * Redeem-code panel toggled by E_RedeemCode. OnClickOk checks the captured code and passes it to
 * Saver.DoRedeemCode. The result returns through SDKInteractive either as ES_RedeemCode with a
 * reward id from 1 to 5, which grants coins from coinsNum through Utilities.UptateCoin, or as
 * ES_RedeemCodeErr with a message shown as a tip. Hiding sends E_Setting so the settings panel
 * returns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class UIRedeemCode : View {

	public InputField input;
	public GameObject plane;
    private bool focus;
    private string redeemCode;
    /// <summary>
    /// Indexed by resId - 1, so id 2 pays 2520 coins.
    /// </summary>
    private int[] coinsNum = { 1200, 2520, 7920, 15640, 400 };

	public override string Name
	{
		get
		{
			return "V_UIRedeemCode";
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// The text is captured only when focus changes, whether gained or lost, so redeemCode
		// holds the field's text as of the last focus change.
		if(focus != input.isFocused&& input.isFocused == false)
		{
			redeemCode = input.text;
		}
		if(focus != input.isFocused && input.isFocused == true)
		{
			redeemCode = input.text;
		}
		// Remembers this frame's focus so the next frame can detect a change.
		focus = input.isFocused;
	}

	private void Show()
	{
		gameObject.SetActive(true);
		// Clears only the field; redeemCode keeps its old value until focus next changes.
		input.text = string.Empty;
		plane.transform.localPosition = new Vector3(-1200, 88, 0);
		plane.transform.DOLocalMove(new Vector3(0, 88, 0), 0.4f);
	}

	public void OnClickBack()
	{
		SendEvent ("E_RedeemCode", null);
	}

	public void OnClickOk()
	{
        if (redeemCode == null || redeemCode == string.Empty)
        {
            GetResAnimArgs get = new GetResAnimArgs();
            get.tipsInfo = "输入不能为空";
            SendEvent("E_TipsAnim", get);
            return;
        }

        // Compared against the last submitted code saved in PlayerPrefs, so the same code twice in
        // a row is refused even across sessions, while a different code in between allows it
        // again.
        if (PlayerPrefs.GetString("TempRedeemCode") == redeemCode)
        {
            GetResAnimArgs get = new GetResAnimArgs();
            get.tipsInfo = "请不要重复输入";
            SendEvent("E_TipsAnim", get);
            return;
        }

        Debug.Log("redeemCode  :" + redeemCode);
        // Saved before the SDK answers, so a code that fails still counts as the last one entered.
        PlayerPrefs.SetString("TempRedeemCode", redeemCode);
        Saver.DoRedeemCode(redeemCode);
    }

	private void Hide()
	{
		StartCoroutine(HideAinm());
	}

	IEnumerator HideAinm()
	{         
		plane.transform.DOLocalMove(new Vector3(1200f, 88f, 0f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
		SendEvent ("E_Setting", null);
	}

	public override void UnRegisterEvents()
	{
		AttentionEvents.Remove ("E_RedeemCode");
		AttentionEvents.Remove ("ES_RedeemCode");
		AttentionEvents.Remove ("ES_RedeemCodeErr");
	}

	public override void RegisterEvents()
	{
		AttentionEvents.Add ("E_RedeemCode");
		AttentionEvents.Add ("ES_RedeemCode");
		AttentionEvents.Add ("ES_RedeemCodeErr");
	}

	public override void HandleEvent(string eventName, object data)
	{
		switch(eventName)
		{
		case "E_RedeemCode":
			if (gameObject.activeSelf)
				Hide ();
			else
				Show ();
			break;
		case "ES_RedeemCode":
			int resId = (int)data;
			Debug.Log ("-----------------ES_RedeemCode  :" + resId);
                switch (resId)
                {
                    // Ids outside 1 to 5 match no case and grant nothing.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        int coins = coinsNum[resId - 1];
                        GetResAnimArgs get = new GetResAnimArgs();
                        get.tipsInfo = "兑换成功，获得";
                        get.resCount = coins.ToString();
                        SendEvent("E_TipsAnim", get);
                        Singleton<Utilities>.Instance.UptateCoin(coins);
                        break;
                }
                break;
		case "ES_RedeemCodeErr":
            string t0 = data.ToString ();
			Debug.Log ("-----------------ES_RedeemCodeErr  :" + t0);
			GetResAnimArgs get0 = new GetResAnimArgs ();
			get0.tipsInfo = t0;
			SendEvent ("E_TipsAnim", get0);
			break;
		}
	}
}
