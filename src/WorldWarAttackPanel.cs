/*
 * An attack popup that caches its labels and three buttons by child path and sends all three
 * buttons to one click handler. Each click plays the click sound and logs the clicked button; none
 * of them changes the panel or sends anything.
 */
using UnityEngine;

public class WorldWarAttackPanel : BaseMonoBehaviour {

	GameObject closeBtn;
	UILabel attackTxt;
	UILabel troopsTxt;
	UILabel modmaneTxt;
	GameObject okBtn;
	UILabel describeTxt;
	UILabel resourceTxt;
	UILabel aTxt;
	GameObject addBtn;
	
	private void Awake()
	{		
		InitPanel();
	}
	
	
	private void InitPanel()
	{	
		closeBtn = transform.FindChild ("closeBtn").gameObject;
		attackTxt = transform.FindChild ("attackTxt").GetComponent<UILabel> ();
		troopsTxt = transform.FindChild ("troopsTxt ").GetComponent<UILabel> ();
		modmaneTxt = transform.FindChild ("modmaneTxt").GetComponent<UILabel> ();
		okBtn = transform.FindChild ("okBtn").gameObject;
		describeTxt = transform.FindChild ("describeTxt").GetComponent<UILabel> ();
		resourceTxt = transform.FindChild ("resourceTxt").GetComponent<UILabel> ();
		aTxt = transform.FindChild ("okBtn/aTxt").GetComponent<UILabel> ();
		addBtn = transform.FindChild ("resourceTxt/addBtn").gameObject;
		
		UIEventListener.Get (closeBtn).onClick = onMouseClick;
		UIEventListener.Get (okBtn).onClick = onMouseClick;
		UIEventListener.Get (addBtn).onClick = onMouseClick;
		
	}
	/// <summary>
	/// Unlike the other panels' close buttons, this closeBtn only logs and does not deactivate the
	/// panel.
	/// </summary>
	void onMouseClick( GameObject go ){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if (go == closeBtn) {
			Debug.Log (closeBtn);
		} else if (go == okBtn) {
			Debug.Log (okBtn);
		} else if (go == addBtn) {
			Debug.Log (addBtn);
		}
	}
	public void OnEnable(){
		
	}
	public void OnDisable(){
		
	}
}
