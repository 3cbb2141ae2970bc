/*
 * Drives the end-of-round panel: an E_End event fills the score, best score and coin texts, runs
 * the platform SDK checks and plays a staggered pop-in of the buttons. It also runs a free-video
 * reward timer. A deadline in Game.Timer.GameTime units is read from or written to Saver, and
 * RemainSec holds the time left. A once-per-second VideoCountDown tick lowers it until the setter
 * flips IsVideoAvailable and re-enables the button. SDK callbacks for video, comment and share
 * arrive as events that show buttons and grant coins through Utilities, and a resume after a share
 * click pays a share reward or shows a thank-you tip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIEnd : View
{
    // Button Sound
    [Range(0, 1)]
    public float maskFadeTime = 0.5f;
    private Image but_sound;
    // Transform
    public Transform transCoin;
    public Text texScore;
    public Text texHiScore;
    public Text texCoin;
    public Text texVideo;
    public Image imgBtnRestart;
    public Image imgBtnShare;
    public Image imgBtnRate;
    public Image imgBtnRank;
    public Image imgBtnNoAd;
    public Image imgBtnRole;
    public Image imgBtnVideo;
    public Image mask;
    /// <summary>
    /// Coins granted per watched free video, sent both to the gold-fly effect and to Utilities.
    /// </summary>
    private int videoAward = 30;
    /// <summary>
    /// Added to the current GameTime on each claim; claiming at GameTime 1000 sets the next
    /// deadline to 1120.
    /// </summary>
    private int videoCountDownTimer = 120;
    /// <summary>
    /// Absolute deadline in GameTime units, stored through Saver as a string and parsed back with
    /// long.Parse.
    /// </summary>
    private long videoCountDown;
    private bool m_isVideoAvailable;
    private long m_remainSec;
    private bool m_IsBackstage;
    /// <summary>
    /// Stamped from Saver.GetNowTime on pause and on resume; IsBackstage compares the two.
    /// </summary>
    private long exitAppTime;
    private long enterAppTime;

    public void OnClickRestart()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("Button");
        SendEvent(Consts.E_Restart);
    }
  
    public void OnClickVideo()
    {
        Singleton<Game>.Instance.Sound.PlayEffect("button");
        Saver.ShowVideo("end");
    }

    public void OnClickShare()
    {
        Singleton<Sound>.Instance.PlayEffect("Button");
        Debug.Log("-----share");
        // OnApplicationPause checks this flag on resume to decide whether a share tip is due, and
        // resets it to 0 there.
        Saver.SetIsClickShare(3);
        Saver.Share("吃豆人机械城堡");
    }

    //*************************//
    //*************************//
    //       最基本函数         //
    //*************************//
    //*************************//
    public override string Name
    {
        get { return Consts.V_UIEnd; }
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
            // The text is written before the zero check, so at zero CanClickVideo runs afterwards
            // and clears it again.
            texVideo.text = Saver.TimeCycle(m_remainSec);
            if (m_remainSec <= 0) { IsVideoAvailable = true; }
        }
    }

    /// <summary>
    /// 免费视频是否可领取
    ///  </summary>
    public bool IsVideoAvailable
    {
        get
        {
            if (m_isVideoAvailable) { return true; }
            // Recomputes the time left from the saved deadline; going through the setter also
            // refreshes the label and, at zero or below, marks the video available.
            RemainSec = videoCountDown - Singleton<Game>.Instance.Timer.GameTime;
            if (m_remainSec <= 0)
            {
                m_isVideoAvailable = true;
                return true;
            }
            return false;
        }
        set
        {
            m_isVideoAvailable = value;
            // Only true enables the button; for false the caller handles the button itself, as
            // ES_FreeVideoBack does.
            if (m_isVideoAvailable)
            {
                CanClickVideo();
            }
        }
    }

    public bool IsBackstage
    {
        get
        {
            // Counts as a real trip away only if the two stamps differ by at least 3; paused at
            // 100 and resumed at 102 gives false.
            if ((enterAppTime - exitAppTime) >= 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 加载SDK数据
    /// </summary>
    private void LoadingSDKInfo()
    {
        // On Android the rate, video and share buttons start hidden while the SDK is queried, and
        // the ES_HasFreeVideo, ES_ShowComment and ES_OpenShare handlers show them again.
        if (Application.platform == RuntimePlatform.Android)
        {
            imgBtnRate.gameObject.SetActive(false);
            imgBtnVideo.gameObject.SetActive(false);
            imgBtnShare.gameObject.SetActive(false);
            Saver.CheckHasAwardAds("end");
            Saver.CheckHasAwardAds("tryout");
            Saver.SwitchShare();
            if (!Saver.GetIsComment())
            {
                Saver.IsShowComment();
            }
        }
    }

    void Start()
    {
    }

    void Reset()
    {
        LoadingSDKInfo();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        float delayTime = 0.5f;
        float time = 0.2f;
        Ease ease = Ease.OutBack;
        // From() animates from the given value back to the current one, so the mask fades in from
        // transparent and each button grows from zero over 0.5 s.
        mask.DOFade(0, maskFadeTime).From();
        // Delays step by 0.2 s: Rank at 0, Rate and NoAd at 0.2, Share and Role at 0.4, Restart at
        // 0.6.
        imgBtnRestart.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 3);
        imgBtnShare.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 2);
        imgBtnRate.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 1);
        imgBtnRank.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 0);
        imgBtnNoAd.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 1);
        imgBtnRole.rectTransform.DOScale(Vector2.zero, delayTime).From().SetEase(ease).SetDelay(time * 2);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateScore(int score, int hiScore)
    {
        texScore.text = score.ToString();
        texHiScore.text = "最佳:" + hiScore.ToString();
    }

    public void UpdateCoin(int c)
    {
        texCoin.text = c.ToString();
    }

    public void upCoin()
    {
        texCoin.text = Saver.GetCoin().ToString();
    }

    void ScaleUpCoin()
    {
        // Completing any running pulse first returns the coin to its rest scale, because the two
        // yoyo loops end where they began, so rapid updates never start from an enlarged size.
        transCoin.DOComplete();
        transCoin.DOScale(new Vector2(1.15f, 1.15f), 0.12f).SetLoops(2, LoopType.Yoyo);
    }

    void CanClickVideo()
    {
        // Only the Button component is toggled; the button image stays visible either way.
        imgBtnVideo.GetComponent<Button>().enabled = true;
        texVideo.text = string.Empty;
        CancelInvoke("VideoCountDown");
    }

    void VideoCountDown()
    {
        // Reads the field, not the property, so a tick does not recompute from GameTime; it lowers
        // the value by one, and the setter ends the countdown at zero.
        if (m_isVideoAvailable) { return; }
        RemainSec--;
    }

    void OnApplicationPause(bool focus)
    {
        // Unity passes true when the app goes to the background and false when it returns, so
        // exitAppTime is stamped on leaving and enterAppTime on coming back.
        if (focus)
        {
            exitAppTime = Saver.GetNowTime();
        }
        else
        {
            enterAppTime = Saver.GetNowTime();
            // The share flag is cleared below whether or not a reward was given, so one share
            // click yields at most one tip.
            if (Saver.GetIsClickShare())
            {
                if (IsBackstage)
                {
                    // While Saver.GetFirstShare is true, the share pays Consts.ShareAward coins
                    // and SetFirstShare(1) records it; otherwise only a thank-you tip without a
                    // count is shown.
                    if (Saver.GetFirstShare())
                    {
                        Saver.SetFirstShare(1);
                        GetResAnimArgs resAnimArgs = new GetResAnimArgs();
                        resAnimArgs.resCount = Consts.ShareAward.ToString();   //传参提示加载
                        resAnimArgs.tipsInfo = "每日首次分享获得奖励";
                        SendEvent(Consts.E_TipsAnim, resAnimArgs);
                        Singleton<Utilities>.Instance.UptateCoin(Consts.ShareAward);
                    }
                    else
                    {
                        GetResAnimArgs resAnimArgs = new GetResAnimArgs();
                        resAnimArgs.tipsInfo = "感谢您的分享";   //传参提示加载
                        SendEvent(Consts.E_TipsAnim, resAnimArgs);
                    }
                }
                Saver.SetIsClickShare(0);
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                Saver.GetTime();
            }
        }
    }

    public override void RegisterEvents()
    {
        AttentionEvents.Add(Consts.EV_UpdateCoin);
        // 一局完结
        AttentionEvents.Add(Consts.E_End);
        AttentionEvents.Add(Consts.ES_HasFreeVideo);
        AttentionEvents.Add(Consts.ES_FreeVideoBack);
        AttentionEvents.Add(Consts.ES_ShowComment);
        AttentionEvents.Add(Consts.ES_CommentBack);
        AttentionEvents.Add(Consts.ES_OpenShare);
    }

    public override void UnRegisterEvents()
    {
        AttentionEvents.Remove(Consts.EV_UpdateCoin);
        AttentionEvents.Remove(Consts.E_End);
        AttentionEvents.Remove(Consts.ES_HasFreeVideo);
        AttentionEvents.Remove(Consts.ES_FreeVideoBack);
        AttentionEvents.Remove(Consts.ES_ShowComment);
        AttentionEvents.Remove(Consts.ES_CommentBack);
        AttentionEvents.Remove(Consts.ES_OpenShare);
    }

    public override void HandleEvent(string eventName, object data)
    {
        switch (eventName)
        {
            
            case Consts.E_End:
                // data must be a ScoreArgs or the cast throws; the texts and SDK checks come
                // before Show so the panel opens with current values.
                ScoreArgs arg = (ScoreArgs)data;
                UpdateCoin(arg.TotalCoins);
                UpdateScore(arg.Score, arg.HiScore);
                LoadingSDKInfo();
                Show();
                break;
            case Consts.EV_UpdateCoin:
                // The payload must be a boxed int or the unboxing cast throws.
                var newCoin = (int)data;
                UpdateCoin(newCoin);
                ScaleUpCoin();
                break;
            case Consts.ES_HasFreeVideo:
                Debug.Log("-----------------ES_Has Free Video   ");
                imgBtnVideo.gameObject.SetActive(true);
                // A deadline strictly before the current GameTime enables the button at once;
                // otherwise the tick starts from the difference, so deadline 1200 at GameTime 1150
                // shows 50. An equal deadline takes the else path, but the RemainSec setter then
                // finds zero and enables the button.
                videoCountDown = long.Parse(Saver.GetVideoCountDown());
                if (videoCountDown < Singleton<Game>.Instance.Timer.GameTime)
                {
                    m_isVideoAvailable = true;
                    CanClickVideo();
                }
                else
                {
                    imgBtnVideo.GetComponent<Button>().enabled = false;
                    RemainSec = videoCountDown - Singleton<Game>.Instance.Timer.GameTime;
                    // Cancelling first keeps a repeated ES_HasFreeVideo from stacking a second
                    // tick.
                    CancelInvoke("VideoCountDown");
                    InvokeRepeating("VideoCountDown", 0, 1f);
                }
                // The sign-in panel is opened from here when Saver reports a sign-in as due.
                if (Saver.GetSignIsTime())
                {
                    SendEvent(Consts.E_Sign);
                }
                break;

            case Consts.ES_FreeVideoBack:
                Debug.Log("-----------------free Video Back   ");
                SendEvent(Consts.E_GoldFly, videoAward);
                Singleton<Utilities>.Instance.UptateCoin(videoAward);
                // The new deadline is saved so a later ES_HasFreeVideo can read it back; RemainSec
                // then shows the full wait, 120 with these values.
                videoCountDown = Singleton<Game>.Instance.Timer.GameTime + videoCountDownTimer;
                Saver.SetVideoCountDown(videoCountDown.ToString());
                RemainSec = videoCountDown - Singleton<Game>.Instance.Timer.GameTime;
                imgBtnVideo.GetComponent<Button>().enabled = false;
                // Cleared after RemainSec is set; the setter only sets the flag to true at zero,
                // which a fresh positive wait does not reach.
                m_isVideoAvailable = false;
                // Any tick still running is cancelled first, so only one ticks each second.
                CancelInvoke("VideoCountDown");
                InvokeRepeating("VideoCountDown", 0, 1f);
                break;

            case Consts.ES_ShowComment:
                Debug.Log("-----------------ES_ShowComment end");
                imgBtnRate.gameObject.SetActive(true);
                GameModel model = GetModel<GameModel>();
                // The good-comment prompt is sent only when SuccessNum is exactly 3 and Saver
                // still allows it, and SetIsPopupComment is called after sending.
                if (model.SuccessNum == 3)
                {
                    if (Saver.GetIsPopupComment())
                    {
                        SendEvent(Consts.E_GoodComment);
                        Saver.SetIsPopupComment();
                    }
                }
                break;
            case Consts.ES_CommentBack:
                Debug.Log("---------------------ES_CommentBack");
                GetResAnimArgs resAnimArgs = new GetResAnimArgs();
                resAnimArgs.resCount = Consts.CommentAward.ToString();   //传参提示加载
                resAnimArgs.tipsInfo = "好评成功获得奖励";
                SendEvent(Consts.E_TipsAnim, resAnimArgs);
                Singleton<Utilities>.Instance.UptateCoin(Consts.CommentAward);
                // The rate button is hidden once the comment reward is paid.
                imgBtnRate.gameObject.SetActive(false);
                break;
            case Consts.ES_OpenShare:
                Debug.Log("---------------   ES_OpenShare end");
                imgBtnShare.gameObject.SetActive(true);
                break;
        }
    }

}
