/*
 * Start screen whose parts change with game flow. E_EnterScene shows the screen. E_GameWait hides
 * the background, logo and waiting image, leaving the rest visible. E_GameStart hides the guide
 * and waiting image and then deactivates the whole object right away, with no fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStart : View {

	public Image imgLogo;
	public Image imgBtnStart;
	public Image bg;
    public Image guide;
    public Image wait;

    [Range(0,1)]
    public float FadeInTime = 1;//淡入时间
    [Range(0,1)]
    public float FadeOutTime = 0.5f;//淡出时间

    public override string Name {
		get {
			return "V_UIStart";
		}
	}
	public void Show() {
        gameObject.SetActive(true);
    }
	public void Hide() {
        guide.gameObject.SetActive(false);
        wait.gameObject.SetActive(false);
        EndHide();
    }

    public void hideLogo()
    {
        // The guide image and start button stay active here; only E_GameStart removes the guide.
        bg.gameObject.SetActive(false);
        imgLogo.gameObject.SetActive(false);
        wait.gameObject.SetActive(false);
    }

	void EndHide() {
		gameObject.SetActive (false);
	}
	public override void RegisterEvents(){
		AttentionEvents.Add (Consts.E_GameStart);
        AttentionEvents.Add(Consts.E_EnterScene);
        AttentionEvents.Add(Consts.E_GameWait);
	}
	public override void UnRegisterEvents(){
		AttentionEvents.Remove (Consts.E_GameStart);
        AttentionEvents.Remove(Consts.E_EnterScene);
        AttentionEvents.Remove(Consts.E_GameWait);
    }
	public override void HandleEvent(string eventName, object data){
		switch (eventName) {
        case  Consts.E_EnterScene:
            Show();
            break;
		case Consts.E_GameStart:
			Hide ();
			break;
        case Consts.E_GameWait:
            hideLogo();
            break;
        }
    }
}
