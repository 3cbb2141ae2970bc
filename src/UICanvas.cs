using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICanvas : View 
{
    public GameObject tipsAnimPre;
    public GameObject shareAwardTipsPlane;
    public GameObject guidePlane;//guide
	public GameObject FlyImg;//gold fly pic
	public Transform targetTran;//fly terminal
	public Transform gird_movingCoin;
    public Transform transCoin;
	public Text texCoin;

	private bool IsShowEnergyTime= false;
	private float touchTime = 0;
	private int coins;
	private float updateBanner = 0;
	private float delay = 0.1f;

    public void CloseAwardTips()
    {
        shareAwardTipsPlane.SetActive(false);
        GetResAnimArgs get = new GetResAnimArgs();
        get.img_resIcon = Resources.Load("Res/img_coin", typeof(Sprite)) as Sprite; 
        get.resCount = Consts.ShareAward.ToString();
        SendEvent("E_TipsAnim", get);
        Singleton<Utilities>.Instance.UptateCoin(Consts.ShareAward);
    }

    public override string Name
    {
        get
        {
            return "V_UICanvas";
        }
    }

	// Use this for initialization
	void Start () 
	{
		Saver.ShowBanner("main");
        coins = Saver.GetCoin();
        texCoin.text = coins.ToString();
    }
	
	// Update is called once per frame
	void Update () 
	{
		updateBanner += Time.deltaTime;
		if (updateBanner >= 30) {
			updateBanner = 0;
			Saver.ShowBanner("main");
		}
#if UNITY_EDITOR || UNITY_ANDROID
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
#endif
    }

	private void UpdateCoins_Anim(int cionsNum)
	{
		int count = cionsNum;
		if (cionsNum > 10)
			count = 10;
		for (int i = 0; i < count; i++) {
			GameObject go = Instantiate (FlyImg);
			go.transform.SetParent (gird_movingCoin);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale=Vector3.one;
			Vector3 newVector3=new Vector3(UnityEngine.Random.Range(-50,50),UnityEngine.Random.Range(-50,50),UnityEngine.Random.Range(0,0));
			go.transform.rotation = Quaternion.Euler(0,0,0);
			go.transform.DOLocalMove(newVector3,0.6f).SetDelay(delay*i);
			go.transform.DOScale(Vector3.zero,0.6f).From().SetDelay(delay*i);
			go.transform.DOMove(targetTran.position, 0.6f).SetDelay(1.1f+i*delay);
			Destroy (go, 1.6f+i*delay);
		}
	}

    IEnumerator OnEndMoveToGem(int value)
	{
        yield return new WaitForSeconds(1.5f);

		if (value <= 5)
		{
			for (int i = 0; i < value; i++)
			{
				coins += 1;
				texCoin.text = coins.ToString();
                Singleton<Sound>.Instance.PlayEffect("coin");
                yield return new WaitForSeconds (0.1f);
			}
		}

		else if (value % 5 == 0)
		{
			int eachNum = value / 5;
			for (int i = 0; i < 5; i++)
			{
				coins += eachNum;
				texCoin.text = coins.ToString();
                Singleton<Sound>.Instance.PlayEffect("coin");
                yield return new WaitForSeconds (0.1f);
			}
		}

		else
		{
			int remainder = value % 4;
			int eachNum = (value-remainder)/4;
			for (int i = 0; i < 4; i++)
			{
				coins += eachNum;
				texCoin.text = coins.ToString();
                Singleton<Sound>.Instance.PlayEffect("coin");
                yield return new WaitForSeconds (0.1f);
            }
			coins += remainder;
			texCoin.text = coins.ToString();
        }
	}

    public override void UnRegisterEvents()
	{
        AttentionEvents.Remove("E_TipsAnim");
        AttentionEvents.Remove("E_ShareAwardPlane");
        AttentionEvents.Remove("E_ShowGuide");
        AttentionEvents.Remove("E_CloseGuide");
        AttentionEvents.Remove ("E_GoldFly");
		AttentionEvents.Remove ("EV_UpdateCoin");
	}

	public override void RegisterEvents()
	{
        AttentionEvents.Add("E_TipsAnim");
        AttentionEvents.Add("E_ShareAwardPlane");
        AttentionEvents.Add("E_ShowGuide");
        AttentionEvents.Add("E_CloseGuide");
        AttentionEvents.Add ("E_GoldFly");
		AttentionEvents.Add ("EV_UpdateCoin");
	}

	public override void HandleEvent(string eventName,object data)
	{
		switch (eventName)
		{
            case "E_TipsAnim":
                GetResAnimArgs args = (GetResAnimArgs)data;
                GameObject go = Instantiate(tipsAnimPre);
                go.GetComponent<GetResAnim>().Init(args);
                go.transform.SetParent(transform);
                go.transform.localPosition = new Vector3(0, 200, 0);
                go.transform.localScale = Vector3.one;
                Destroy(go, 2f);
                break;
            case "E_ShareAwardPlane":
                shareAwardTipsPlane.SetActive(true);
                break;
            case "E_ShowGuide":
                guidePlane.SetActive(true);
                break;
            case "E_CloseGuide":
                guidePlane.SetActive(false);
                break;
            case "E_GoldFly":
                Debug.Log("获得金币特效");
                int coinnum = (int)data;
                UpdateCoins_Anim(coinnum);
                break;
			case "EV_UpdateCoin":
				int coin = (int)data;
				texCoin.text =  coin.ToString();
				break;
		}
	}
}
