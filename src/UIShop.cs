/*
 * Coin shop panel that opens and closes itself on E_Shop and starts a payment for one of four coin
 * packs. A button click builds the product data and hands it to Saver.DoPay. Coins are credited
 * only when an ES_BuyDiams event later returns the pack key, which runs BuyGoldsDiams. The first
 * purchase of pack 1 is doubled and then marked as used. On Android, pay availability is queried
 * and the ES_PayClose and ES_RemoveadAds events show a tip panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UIShop : View {

	public Transform box;
	public Image imgBtnBack;
	public Text totalCoin;
    public GameObject switchPay;
	public Text txt_AdTip;
    public Button[] buyItems;//充值
    public GameObject firstTips;
    public Text txt_firstTips;
    public Transform[] starPos;
    public Transform[] formPos;

	int buyDiamsNum;
	int buyDiamsPrice; 

	/// <summary>
	/// Pack keys are 1-based and index both arrays: key 2 means 2520 coins for price 12. Any key
	/// outside 1 to 4 throws.
	/// </summary>
	int[] coinsNum = new int[] { 1200, 2520, 7920, 15640};
    int[] coinsPrice = new int[] {6, 12, 36, 68};
    private string productId = string.Empty;
    private string productName = string.Empty;
    private string productDesc = string.Empty;
    public void OnClickBuy(int num){
		Singleton<Sound>.Instance.PlayEffect ("button");
		buyDiamsNum = coinsNum[num-1];
		buyDiamsPrice= coinsPrice[num-1];
		productId = num.ToString();

        productName = buyDiamsNum + "金币";
        productDesc = "购买" + buyDiamsNum + "金币";
        // Only pack 1 has a first-purchase bonus, and only the description changes here; the extra
        // coins are added in BuyGoldsDiams.
        if (num == 1 && Saver.GetFirstPay(num))
        {
            productDesc = "购买" + buyDiamsNum + "金币" + "赠送" + buyDiamsNum + "金币";
        }

        Saver.DoPay(buyDiamsPrice, productId, productName, productDesc);
    }
    public void OnClickShopClose() {
		Singleton<Game>.Instance.Sound.PlayEffect ("Button");
		SendEvent (Consts.E_Shop);
	}
	public override string Name {
		get {
			return "V_Shop";
		}
	}
    void Reset()
    {
        UpdateCoin();
        if (Application.platform == RuntimePlatform.Android)
        {
            switchPay.SetActive(false);
            Saver.IsShowAdTip();
            Saver.IsCanPay();
        }
        for (int i = 0; i < buyItems.Length; i++) {
            // The for loop's i is a single variable shared across iterations, so each lambda
            // captures its own copy; otherwise every button would pass 5.
            var payKey = i + 1;
            // Reset runs each time the shop opens, and E_Shop actually runs it twice, so old
            // listeners are removed to keep one purchase per click.
            buyItems[i].onClick.RemoveAllListeners ();
			buyItems [i].onClick.AddListener (delegate() {
				OnClickBuy(payKey);
			});
            if (i == 0)
            {
                if (Saver.GetFirstPay(payKey))
                {
                    firstTips.SetActive(true);
                    txt_firstTips.text = "首冲双倍";
                }
                else
                {
                    firstTips.SetActive(false);
                    txt_firstTips.text = string.Empty;
                }
            }
		}		
    }

	void Show(){
        for (int i = 0; i < box.childCount; i++)
        {
            // Hide leaves the children at scale zero, so they are put back to one first; From()
            // then tweens from zero up to that scale.
            box.GetChild(i).localScale = Vector2.one;
        }
        imgBtnBack.transform.localScale = Vector2.one;

        gameObject.SetActive (true);
		for (int i = 0; i < box.childCount; ++i) {
            // Each child starts 0.1 seconds after the previous one, giving a staggered pop-in.
            box.GetChild(i).DOScale(new Vector2(0, 0), 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.1f * i);    
        }
        imgBtnBack.rectTransform.DOScale(Vector2.zero, 0.3f).From().SetEase(Ease.OutBack);
		Reset ();
	}
	void Hide(){
        float dur = 0;
        for (int i = 0; i < box.childCount; ++i)
        {
            // dur adds up the delays: with four children it is 0 + 0.04 + 0.08 + 0.12 = 0.24, and
            // IEEndHide waits 0.44 seconds before deactivating.
            var time = 0.04f*i;
            dur += time;
            box.GetChild(i).DOScale(new Vector2(0, 0), 0.4f).SetEase(Ease.InBack).SetDelay(time);
        }
        imgBtnBack.rectTransform.DOScale(Vector2.zero, 0.3f).SetEase(Ease.OutBack);
        StartCoroutine(IEEndHide(dur));
    }
    IEnumerator IEEndHide(float dur)
    {
        yield return new WaitForSeconds(dur + 0.2f);
        gameObject.SetActive(false);
    }
    public void UpdateCoin(){
		totalCoin.text = Saver.GetCoin().ToString();
	}

    /// <summary>
    /// 购买金币
    /// </summary>
    /// <param name="payKey"></param>
    public void BuyGoldsDiams(int payKey)
    {
        buyDiamsNum = coinsNum[payKey - 1];
        buyDiamsPrice = coinsPrice[payKey - 1];

        if (payKey == 1 && Saver.GetFirstPay(payKey))
        {
            // This doubles the coins, so the first pack-1 purchase gives 2400, and the flag is
            // cleared so it happens only once.
            buyDiamsNum += buyDiamsNum;
            Saver.SetFirstPay(payKey, 1);
            firstTips.SetActive(false);
            txt_firstTips.text = string.Empty;
        }
        Debug.Log("---------------fahuo  :" + buyDiamsNum);
        // The same amount goes to the gold-fly animation event and to the stored total, and then
        // the label is reloaded from Saver.
        SendEvent(Consts.E_GoldFly, buyDiamsNum);
        Singleton<Utilities>.Instance.UptateCoin(buyDiamsNum);
        UpdateCoin();
        //统计支付信息
        Saver.StatisticsPay(buyDiamsPrice, payKey.ToString(), 1, buyDiamsNum);
      
    }
	public override void RegisterEvents(){
		
		AttentionEvents.Add (Consts.E_Shop);
		AttentionEvents.Add (Consts.ES_PayClose);
        AttentionEvents.Add (Consts.ES_RemoveadAds);
        AttentionEvents.Add(Consts.ES_BuyDiams);
        
	}
	public override void UnRegisterEvents(){	
		
		AttentionEvents.Remove (Consts.E_Shop);
		AttentionEvents.Remove (Consts.ES_PayClose);
        AttentionEvents.Remove (Consts.ES_RemoveadAds);
        AttentionEvents.Remove(Consts.ES_BuyDiams);
    }

    public override void HandleEvent(string eventName, object data){

		switch (eventName) {
		case Consts.E_Shop:
			if (gameObject.activeSelf) {				
				Hide ();
			} else {
				Reset ();
				Show ();
			}
			break;
        case Consts.ES_BuyDiams:
                int payKey = (int)data;
            Debug.Log("----------------------------BuyDiams back    :" + payKey);
            BuyGoldsDiams(payKey);         
            break;
		case Consts.ES_PayClose:
			switchPay.SetActive (true);
            txt_AdTip.text = "计费暂时不可用";
            break;
         case Consts.ES_RemoveadAds:
            switchPay.SetActive (true);
            txt_AdTip.text = "累计消费六元永久去除广告";
            break;
        }
    }
}
