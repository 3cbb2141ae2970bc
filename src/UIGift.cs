/*
 * Runs a timed free-gift button. A deadline in Game.Timer.GameTime units, saved through Saver, is
 * counted down by a once-per-second GiftCountDown tick through RemainSec, whose setter updates the
 * countdown text and flips IsGiftAvailable at zero. While the player waits, texGift shows the
 * countdown; once the gift is available, ShowGift swaps it for a pulsing button. An EB_Gift event
 * claims the gift: it pays random coins, sets the next deadline GiftNeedMin ahead, floats a
 * "+amount" text and then restores the countdown. E_End reloads the saved deadline before
 * refreshing the view.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class UIGift : View
{
    public Text texGift;
    public Image imgBtnGift;
    public GameObject image_coin;
    private bool m_isGiftAvailable;
    private long m_remainSec;
    /// <summary>
    /// Added to GameTime on each claim; claiming at GameTime 1000 sets the deadline to 1600.
    /// </summary>
    private int m_giftNeedMin = 600;
    private int addAmount;
    private long giftCountDown;
    public Image noGift;

    public override string Name
    {
        get { return "V_UIGift"; }
    }

    /// <summary>
    /// 多少秒后可领取
    /// </summary>
    public long RemainSec
    {
        get
        {
            return m_remainSec;
        }
        set
        {
            m_remainSec = value;
            texGift.text = Saver.TimeCycle(m_remainSec);
            // At zero or below the setter marks the gift available, which runs ShowGift.
            if (m_remainSec <= 0) { IsGiftAvailable = true; }
        }
    }

    public int GiftNeedMin
    {
        get
        {
            return m_giftNeedMin;
        }
        set
        {
            m_giftNeedMin = value;
        }
    }

    public bool IsGiftAvailable
    {
        get
        {
            if (m_isGiftAvailable) { return true; }
            // Recomputes from the saved deadline through the setter, which may already have run
            // ShowGift.
            RemainSec = giftCountDown - Singleton<Game>.Instance.Timer.GameTime;
            if (m_remainSec <= 0)
            {
                m_isGiftAvailable = true;
                return true;
            }
            return false;
        }
        set
        {
            m_isGiftAvailable = value;
            if (m_isGiftAvailable)
            {
                ShowGift();
            }
        }
    }

    void Reset()
    {
        // When the gift is ready the getter may already have called ShowGift through RemainSec, so
        // ShowGift can run twice here.
        if (IsGiftAvailable)
        {
            ShowGift();
            texGift.gameObject.SetActive(false);
        }
        else
        {
            // While waiting, the button is hidden and the countdown text grows from zero to full
            // size over 0.3 s.
            imgBtnGift.gameObject.SetActive(false);
            texGift.rectTransform.localScale = Vector2.zero;
            texGift.rectTransform.DOScale(Vector2.one, 0.3f);
            texGift.gameObject.SetActive(true);
        }
    }

    void ShowGift()
    {
        // A pulse left from an earlier show is stopped, so only one loops.
        imgBtnGift.transform.DOKill();
        imgBtnGift.gameObject.SetActive(true);
        texGift.rectTransform.DOScale(Vector2.zero, 0.3f).SetEase(Ease.InBack);
        imgBtnGift.rectTransform.localScale = new Vector2(1, 1);
        imgBtnGift.rectTransform.DOScale(Vector2.zero, 0.3f).From().SetEase(Ease.OutBack).SetDelay(0.3f);
        // The endless 1 to 1.2 pulse starts at 0.6 s, once the button's 0.3 s delayed pop-in has
        // finished.
        imgBtnGift.transform.DOScale(new Vector2(1.2f, 1.2f), 1.2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(0.6f);
    }

    void GetGfit()
    {
        Singleton<Sound>.Instance.PlayEffect("button");
        giftCountDown = Singleton<Game>.Instance.Timer.GameTime + GiftNeedMin;
        Saver.SetGiftCountDown(giftCountDown.ToString());
        // The tick is stopped while the reward text plays; HideTextGift starts it again.
        CancelInvoke("GiftCountDown");
        // The int overload of UnityEngine.Random.Range excludes the upper bound, so the award is
        // 20 to 49 coins.
        addAmount = Random.Range(20, 50);
        Singleton<Utilities>.Instance.UptateCoin(addAmount);
        // Setting false skips ShowGift and only clears the flag.
        IsGiftAvailable = false;
        ShowReward(addAmount);
    }

    void ShowReward(int amount)
    {
        imgBtnGift.gameObject.SetActive(false);
        texGift.rectTransform.localScale = Vector2.zero;
        texGift.rectTransform.DOScale(new Vector3(1.5f, 1.5f, 0), 0.5f).SetEase(Ease.OutBack);
        // The text rises 100 units over 1 s, and on completion HideTextGift puts it back and
        // resets the view.
        texGift.rectTransform.DOMoveY(texGift.rectTransform.position.y + 100f, 1f).SetEase(Ease.OutQuart).OnComplete(HideTextGift);
        texGift.gameObject.SetActive(true);
        image_coin.SetActive(true);
        texGift.text = "+" + amount;
    }

    void HideTextGift()
    {
       // A zero-length tween snaps the text back down the 100 units it rose, ready for the next
       // reward.
       texGift.rectTransform.DOMoveY(texGift.rectTransform.position.y -100f, 0f);
       image_coin.SetActive(false);
        Reset();
        // The tick stops on claim and restarts here after the reward animation; Start and E_End
        // also start it, each cancelling the one before so that only one tick runs.
        CancelInvoke("GiftCountDown");
        InvokeRepeating("GiftCountDown", 0, 1f);
    }

    void Start()
    {
        Reset();
        CancelInvoke("GiftCountDown");
        InvokeRepeating("GiftCountDown", 0, 1f);
    }

    void GiftCountDown()
    {
        if (m_isGiftAvailable) { return; }
        RemainSec--;
    }

    public override void RegisterEvents()
    {
        AttentionEvents.Add(Consts.E_End);
        AttentionEvents.Add(Consts.EB_Gift);
    }

    public override void UnRegisterEvents()
    {
        AttentionEvents.Remove(Consts.E_End);
        AttentionEvents.Remove(Consts.EB_Gift);
    }

    public override void HandleEvent(string eventName, object data)
    {
        switch (eventName)
        {
            case Consts.E_End:
                // The saved deadline must parse as a long; only a deadline strictly in the past
                // sets the flag here, and an equal one is caught by Reset through the getter.
                giftCountDown = long.Parse(Saver.GetGiftCountDown());
                if (giftCountDown < Singleton<Game>.Instance.Timer.GameTime)
                {
                    m_isGiftAvailable = true;
                }
                Reset();
                CancelInvoke("GiftCountDown");
                InvokeRepeating("GiftCountDown", 0, 1f);
                break;
            case Consts.EB_Gift:
                GetGfit();
                break;
        }
    }
}
