/*
 * Horizontal role carousel that keeps seven boxes in a loop and swaps a box from one end to the
 * other whenever a drag passes half a gap. Reset and Init lay out the boxes around the saved role.
 * Each frame, Update compares the content position with prePosX and calls Arrange, which shifts
 * the box and role indices. When the drag ends, LerpToBtn snaps the content to the centre box.
 * After every layout change, CheckIsOwn saves the centred role if it is owned; otherwise it shows
 * the buy and try buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class UIRole : View {

	[Range (0, 1)]
	public float scale =1;
	[Range (0, 1)]
	public float scaleUp = 0.3f;
	[Range (0, 1)]
	public float scaleTime = 0.3f;
	public Ease scaleEase =Ease.OutBack;
	public bool isRandom =false;
	public GameObject m_role;
	public RectTransform transContent;
	public RectTransform transCenter;
	public GameObject btnBuy;
	public GameObject btnTry;
	public Text texName;

	public Image mask;
	public Color m_colMask;

	/// <summary>
	/// Box 3 of the seven is the centred, enlarged one, so three neighbours show on each side.
	/// </summary>
	int m_centerIndex=3;
	List<Button> m_listBtn;
	int m_totalBoxes =7;
	int m_curBoxIndex;
	int m_curRoleIndex;
	int m_totalRoles;
	int m_initRoleIndex;

	bool m_dragging = false;
	bool m_isStop=true;

	int gap = 140;
	int btnDistance;
	int offsetX;
	float curPosX = 600;
	float prePosX;
	bool m_isCal;
	bool IsHasTyrOutVideo;

	public void OnClickTryoutVideo(){
		Singleton<Sound>.Instance.PlayEffect("Button");
        Saver.ShowVideo("tryout");
	}
	public override string Name {
		get {			
			return "V_UIRole";
		}
	}
	public bool Dragging {
		get {
			return m_dragging;
		}
		set {
			m_dragging = value;
		}
	}
	public bool IsStop{
		get {
			return m_isStop;
		}
		set {
			m_isStop = value;
		}
	}
	public bool IsCal{
		get {
			return m_isCal;
		}
		set {
			m_isCal = value;
		}
	}
	public int CurBoxIndex{
		get{ 
			return m_curBoxIndex;
		}
		set{ 
			m_curBoxIndex = value;
		}
	}
	public int CurRoleIndex{
		get{ 
			return m_curRoleIndex;
		}
		set{ 
			m_curRoleIndex = value;
			// Role indices are 1-based and wrap around: with 10 roles, 0 becomes 10 and 11 becomes
			// 1.
			if (m_curRoleIndex < 1) {
				m_curRoleIndex = m_totalRoles;
			} else if (m_curRoleIndex > m_totalRoles) {
				m_curRoleIndex = 1;
			}
		}
	}
	public int InitRoleIndex{
		get{ 
			return m_initRoleIndex;
		}
		set{ 
			m_initRoleIndex = value;
		}
	}
	public bool IsRandom{
		get{ 
			return isRandom;
		}
	}
	void Start () {
		Reset ();
	}	
	void Reset(){
		transContent.anchoredPosition = Vector2.zero;
		m_totalRoles = Singleton<Game>.Instance.StaticData.PlayerInfo.Count;
		CurBoxIndex = m_centerIndex;	
		InitRoleIndex = Saver.GetRole();
		Debug.Log ("Current Role Indes: " + InitRoleIndex);
		mask.color = m_colMask;
		Init ();
	}
	void Init(){
		m_listBtn = new List<Button>();
		// Starts three roles before the saved one so the centre box lands on it. Example with 10
		// roles: saved role 2 gives -1, which becomes 9, so the boxes get 9,10,1,2,3,4,5. Saved
		// role 3 gives 0, which the setter wraps to 10.
		int temp =InitRoleIndex - m_centerIndex;
		if (temp < 0) {
			temp = m_totalRoles + temp;
		}
		CurRoleIndex = temp; 
		for (int i = 0; i < m_totalBoxes; i++) {                     
			GameObject obj = Instantiate (m_role, Vector3.zero, Quaternion.identity);
			obj.transform.SetParent (transContent);
			m_listBtn.Add (obj.GetComponent<Button> ());
			// With gap 140, the boxes sit at -700, -560 and so on up to 140; the centre box, index
			// 3, sits at -280.
			offsetX =-gap*5;
			obj.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (i * gap+offsetX, 0);

			obj.transform.GetComponent<RectTransform>().localScale = new Vector2(scale, scale)*0.5f;

			SetImage (obj, 0);
			CurRoleIndex++;
			obj.GetComponent<Image>().SetNativeSize();
		}
		CurRoleIndex = InitRoleIndex;
		m_listBtn [m_centerIndex].transform.DOScale (new Vector2 (scale+0.3f, scale+0.3f)*0.5f, scaleTime).SetEase (scaleEase);
		SetName ();
		CheckIsOwn ();
		// This is the box spacing, 140, which LerpToBtn uses to turn CurBoxIndex into a content
		// offset.
		btnDistance = (int)Mathf.Abs (m_listBtn [1].GetComponent<RectTransform> ().anchoredPosition.x - m_listBtn [0].GetComponent<RectTransform> ().anchoredPosition.x);
	}
	/// <summary>
	/// A false argument means the content moved right: the last box jumps in front of the first and
	/// gets the role three before the new centre. True does the mirror image. Moving prePosX by one
	/// gap resets the drag threshold, so one drag can step over several boxes.
	/// </summary>
	void Arrange(bool isLeft){
		m_listBtn [m_centerIndex].transform.DOScale (new Vector2 (scale, scale)*0.5f, scaleTime).SetEase (scaleEase);
		if (!isLeft) {
			CurBoxIndex--;
			CurRoleIndex--;
			Vector2 pos = new Vector2 (m_listBtn[0].GetComponent<RectTransform>().anchoredPosition.x - gap, 0);
			m_listBtn[m_listBtn.Count - 1].GetComponent<RectTransform> ().anchoredPosition = pos;

			m_listBtn.Insert(0, m_listBtn[m_listBtn.Count - 1]);
			m_listBtn.RemoveAt (m_listBtn.Count - 1);
			prePosX +=gap;
			SetImage (m_listBtn [0].gameObject, -m_centerIndex);
		} else {
			CurBoxIndex++;
			CurRoleIndex++;
			Vector2 pos = new Vector2 (m_listBtn[m_listBtn.Count - 1].GetComponent<RectTransform>().anchoredPosition.x + gap, 0);
			m_listBtn[0].GetComponent<RectTransform> ().anchoredPosition = pos;

			m_listBtn.Add (m_listBtn[0]);
			m_listBtn.RemoveAt (0);
			prePosX -=gap;
			SetImage (m_listBtn [m_listBtn.Count-1].gameObject, m_centerIndex);
		}
		m_listBtn [m_centerIndex].transform.DOScale (new Vector2 (scale+0.3f, scale+0.3f)*0.5f, scaleTime).SetEase (scaleEase);
		SetName ();
		CheckIsOwn ();
	}
	void SetName(){
	}
	void SetImage(GameObject obj,int offset=0){    
		PlayerInfo info = Singleton<Game>.Instance.StaticData.PlayerInfo[GetNewImgIndex(offset)];
		int id =info.id;
		string roleName = info.name;
		var isOwn = Saver.GetRoleOwn(id, roleName);
		if (isOwn) {
			string name =Singleton<Game>.Instance.StaticData.PlayerInfo [GetNewImgIndex(offset)].name;
			obj.GetComponent<Image>().sprite = Singleton<Game>.Instance.Atlas.UIRolesSprites[name];
			obj.transform.Find("lock").gameObject.SetActive(false);
		} else {
			string name = Singleton<Game>.Instance.StaticData.PlayerInfo[GetNewImgIndex(offset)].name;
			obj.GetComponent<Image>().sprite =Singleton<Game>.Instance.Atlas.UIRolesSprites[name];		
			obj.transform.Find("lock").gameObject.SetActive(true);
		}
	}
	void CheckIsOwn(){
		PlayerInfo info =Singleton<Game>.Instance.StaticData.PlayerInfo [CurRoleIndex];
		int id =info.id;
		string roleName = info.name;
		var isOwn = Saver.GetRoleOwn(id, roleName);
		if (isOwn) {
			btnBuy.SetActive (false);
			btnTry.SetActive (false);
			// An owned role becomes the selected role as soon as it is centred, with no separate
			// confirm step.
			Saver.SetRole (CurRoleIndex);
		} else {
			btnBuy.SetActive (true);
			// The try button appears only once an ES_HasTryoutVideo event has arrived.
			if (IsHasTyrOutVideo) {
				btnTry.SetActive (true);
			}
		}
	}
	void UpdateRole(int coins){
		btnBuy.SetActive (false);
		btnTry.SetActive (false);
	}
	int GetNewImgIndex(int offset){
		int newIndex = CurRoleIndex+offset;
		if (newIndex < 1) {
			newIndex += m_totalRoles;
		} else if (newIndex > m_totalRoles) {
			newIndex -= m_totalRoles;
		}
		return newIndex;
	}

	void LerpToBtn(int positionX){	
		// The content moves a fixed fraction of the remaining distance each frame (about 0.2 at 60
		// fps), so it eases in toward the target.
		float newX = Mathf.Lerp (transContent.anchoredPosition.x, positionX, Time.deltaTime * 12);
		var newPos= new Vector2(newX ,transContent.anchoredPosition.y);
		if (!IsStop) {
			// IsStop only turns true once the content is within 5 units, so a new press is ignored
			// until the snap has nearly finished.
			if (Mathf.Abs (transContent.anchoredPosition.x - positionX) < 5) {
				IsStop = true;
			}
		}
		transContent.anchoredPosition = newPos;
	}	
	public void StartDrag(){
		
		Dragging = true;
	}
	public void EndDrag(){
		Dragging = false;
	}
	void Update () {
		// A press counts only after the previous snap has settled; it records the starting content
		// x for the half-gap threshold test.
		if (Input.GetMouseButtonDown (0)) {
			if (!IsStop) {
				return;
			}
			Dragging = true;
			prePosX = transContent.anchoredPosition.x;
			IsCal = true;
		}
		// On release the snap begins, and IsStop stays false until LerpToBtn brings the content
		// close to its target.
		if (Input.GetMouseButtonUp (0)) {
			Dragging = false;
			IsStop = false;
		}

		if (IsCal) {
			curPosX = transContent.anchoredPosition.x;
			if (curPosX - prePosX > gap * 0.5f) {
				Arrange (false);
			} else if (curPosX - prePosX < -gap * 0.5f) {
				Arrange (true);
			}

		}
		if (!Dragging) {		
			// Target x = 700 - 140 * CurBoxIndex; for CurBoxIndex 3 that is 280, which brings the
			// centre box at -280 to 0.
			LerpToBtn (CurBoxIndex * -btnDistance-offsetX);
			IsCal = false;
		}      

	}
	public override void UnRegisterEvents() {
		AttentionEvents.Remove (Consts.EV_UpdataRole);
		AttentionEvents.Remove (Consts.ES_HasTryoutVideo);
		AttentionEvents.Remove (Consts.ES_TryoutVideoBack);
	}

	public override void RegisterEvents(){
		AttentionEvents.Add (Consts.EV_UpdataRole);
		AttentionEvents.Add (Consts.ES_HasTryoutVideo);
		AttentionEvents.Add (Consts.ES_TryoutVideoBack);
	}

	public override void HandleEvent(string eventName, object data){
		switch (eventName) {
		case Consts.EV_UpdataRole:
			ScoreArgs ev_RoleArgs = (ScoreArgs)data; 
			UpdateRole(ev_RoleArgs.TotalCoins);
			break;
		case Consts.ES_HasTryoutVideo:
			IsHasTyrOutVideo = true;
			break;
		case Consts.ES_TryoutVideoBack:			
			// When the video reward comes back, the centred role is stored as a tryout and a
			// restart is requested.
			Saver.SetTryoutId (CurRoleIndex);
            Saver.SetIsTryUseing(1);
			SendEvent (Consts.E_Restart);
			break;
		default:
			break;
		}
	}
}
