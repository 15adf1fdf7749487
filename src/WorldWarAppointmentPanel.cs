/*
 * A popup with a title, an orange button and five content labels under Grid/checkBox. Awake caches
 * every child by path and sends both buttons to one click handler. Each click plays the click
 * sound. The orange button only logs itself, and the close button hides the panel.
 */
using UnityEngine;

public class WorldWarAppointmentPanel : BaseMonoBehaviour {

	GameObject OrangeBtn;
	GameObject closeBtn;
	UILabel titleTxt;
	UILabel OrangeTxt;
	UILabel Content1;
	UILabel Content2;
	UILabel Content3;
	UILabel Content4;
	UILabel Content5;

	
	private void Awake()
	{		
		InitPanel();
	}
	
	
	private void InitPanel()
	{	
		OrangeBtn = transform.FindChild ("OrangeBtn").gameObject;
		closeBtn = transform.FindChild ("closeBtn").gameObject;
		titleTxt = transform.FindChild ("titleTxt").GetComponent<UILabel> ();
		OrangeTxt = transform.FindChild ("OrangeBtn/OrangeTxt").GetComponent<UILabel> ();
		Content1 = transform.FindChild ("Grid/checkBox/Content1").GetComponent<UILabel> ();
		Content2 = transform.FindChild ("Grid/checkBox/Content2").GetComponent<UILabel> ();
		Content3 = transform.FindChild ("Grid/checkBox/Content3").GetComponent<UILabel> ();
		Content4 = transform.FindChild ("Grid/checkBox/Content4").GetComponent<UILabel> ();
		Content5 = transform.FindChild ("Grid/checkBox/Content5").GetComponent<UILabel> ();

		// Both buttons share onMouseClick, which tells them apart by comparing the sender with the
		// cached objects.
		UIEventListener.Get (OrangeBtn).onClick = onMouseClick;
		UIEventListener.Get (closeBtn).onClick = onMouseClick;

	}
	void onMouseClick( GameObject go ){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if (go == OrangeBtn) {
			Debug.Log (OrangeBtn);
		} else if (go == closeBtn) {

			gameObject.SetActive (false);
		}
	}
	public void OnEnable(){

	}
	public void OnDisable(){
		
	}

}
