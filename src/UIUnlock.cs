/*
 * Unlock popup for a new role. EV_Unlock shows it with the mask fading in and stores the role
 * index from UnlockArgs. A later EV_UnlockGet shakes the role button; when the shake ends,
 * EndShake swaps in that role's sprite and pops in the play button. EV_Unlock must come first, or
 * EndShake uses a stale index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIUnlock : View {

	public Image m_mask;
	public Transform transBtnNewRole;
	public Transform transBtnPlay;
	int m_unlockIndex;
	public Color m_colMask;
	public override string Name {
		get {
			return "V_UIUnlock";
		}
	}
	public void Show() {
		m_mask.DOFade(0, 0.3f).From();
		gameObject.SetActive(true);
		transBtnPlay.gameObject.SetActive(false);
	}
	public void Hide() {
		gameObject.SetActive(false);
	}
	public void Unlock(){
		// The shake lasts 2 seconds with strength 20, vibrato 20 and randomness 90, and the sprite
		// swap waits for it to finish.
		transBtnNewRole.DOShakePosition (2, 20, 20, 90).OnComplete(EndShake);
	}
	void EndShake(){
		Debug.Log ("Unlock: " + m_unlockIndex);
		string name = Singleton<Game>.Instance.StaticData.PlayerInfo [m_unlockIndex].name;
		transBtnNewRole.GetComponent<Image> ().sprite = Singleton<Game>.Instance.Atlas.UIRolesSprites [name];
		transBtnPlay.gameObject.SetActive (true);
		transBtnPlay.DOScale (Vector2.zero, 0.3f).From ();
	}
	public override void RegisterEvents(){
		AttentionEvents.Add (Consts.EV_Unlock);
		AttentionEvents.Add (Consts.EV_UnlockGet);
	}
	public override void UnRegisterEvents(){
		AttentionEvents.Remove (Consts.EV_Unlock);
		AttentionEvents.Remove (Consts.EV_UnlockGet);
	}
	public override void HandleEvent(string eventName, object data){
		switch (eventName) {
		case Consts.EV_Unlock:
			Show ();
			UnlockArgs ev_unlockArgs = (UnlockArgs)data; 
			m_unlockIndex = ev_unlockArgs.id;
			break;
		case Consts.EV_UnlockGet:
			Unlock ();
			break;
		}
	}
}
