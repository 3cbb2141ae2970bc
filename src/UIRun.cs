/*
 * Run-time HUD that shows the score and coin count while a game is running. On E_GameStart it
 * fades its texts and buttons in; on E_GameOver it fades them out and then deactivates itself.
 * Score and coin events update the texts, and each coin update can also pulse the coin icon when
 * the inspector flag is on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIRun : View {

    [Header("是否启动收集到金币的放大效果")]
    public bool m_isGetCoinScaleUp = false;
	public Transform transCoin;
	public Text texScore;
	public Text texCoin;
    public Image imgBtnCoin;
    public Image imgBtnPause;

	int m_score;
	int m_coin;
	int count = 3;
    [Range(0,1)]
    public float FadeInTime = 1;//淡入时间
    [Range(0,1)]
    public float FadeOutTime = 0.5f;//淡出时间
    public override string Name {
        get {
            return "V_UIRun";
        }
    }
    public bool IsGetCoinScaleUp
    {
        get
        {
            return m_isGetCoinScaleUp;
        }
    }
    public void Show() {
        gameObject.SetActive(true);
        // From() animates from alpha 0 up to the current alpha, which EndHide has set back to 1.
        texScore.DOFade(0,FadeInTime).From();
        texCoin.DOFade(0,FadeInTime).From();
        imgBtnCoin.DOFade(0,FadeInTime).From();
        imgBtnPause.DOFade(0,FadeInTime).From();
    }
    public void Hide() {
        texScore.DOFade(0,FadeOutTime);
        texCoin.DOFade(0,FadeOutTime);
        imgBtnCoin.DOFade(0,FadeOutTime);
        // Only the last fade triggers EndHide, and all four fades share the same duration.
        imgBtnPause.DOFade(0,FadeOutTime).OnComplete(EndHide);
    }
    void EndHide()
    {
        gameObject.SetActive(false);
        // Back at full alpha while hidden, so the next Show fades in from transparent again.
        texScore.DOFade(1, 0f);
        texCoin.DOFade(1, 0f);
        imgBtnCoin.DOFade(1, 0f);
        imgBtnPause.DOFade(1, 0f);
    }

    void ScaleUpCoin()
    {
        // Completing any tween already running on the icon first restores its original scale, so
        // quick repeated pickups do not stack the enlargement.
        DOTween.Complete(transCoin);
        // Two yoyo loops grow the icon to 1.15 and return it over 0.24 seconds.
        transCoin.DOScale(new Vector2(1.15f,1.15f), .12f).SetLoops (2, LoopType.Yoyo);
    }

    void Awake()
    {
        texCoin.text = Saver.GetCoin().ToString();
    }

    public override void RegisterEvents(){
		AttentionEvents.Add (Consts.E_GameStart);
		AttentionEvents.Add (Consts.EV_UpdateScore);
        AttentionEvents.Add (Consts.EV_UpdateCoin);
        AttentionEvents.Add (Consts.E_GameOver);
	}
	public override void UnRegisterEvents(){
		AttentionEvents.Remove (Consts.E_GameStart);
		AttentionEvents.Remove (Consts.EV_UpdateScore);
        AttentionEvents.Remove (Consts.EV_UpdateCoin);
        AttentionEvents.Remove (Consts.E_GameOver);	
	}
	public override void HandleEvent(string eventName, object data){

		switch (eventName) {
		case Consts.EV_UpdateScore:
			ScoreArgs args = (ScoreArgs)data;
			texScore.text = args.Score.ToString ();
			break;
		case Consts.EV_UpdateCoin:
			// The coin event carries a plain boxed int, unlike the score event, which carries
			// ScoreArgs.
			int coin = (int)data;
			texCoin.text = coin.ToString ();
            if(IsGetCoinScaleUp)
                ScaleUpCoin();
			break;
        case Consts.E_GameStart:
            Show();
            break;
         case Consts.E_GameOver:
            Hide();
            break;
		}
            
	}
}
