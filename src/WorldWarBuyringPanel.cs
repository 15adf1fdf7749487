/*
 * A confirmation dialog whose four texts come from Manager.Language in Awake. The close and cancel
 * buttons hide the dialog, while the ok button only logs itself. Every click plays the click sound
 * first.
 */
using UnityEngine;

public class WorldWarBuyringPanel : BaseMonoBehaviour {

	GameObject closeBtn;
	GameObject okBtn;
	GameObject cancelBtn;
	UILabel Text1;
	UILabel Text2;
	UILabel okTxt;
	UILabel cancelTxt;
	
	private void Awake()
	{		
		InitPanel();
	}
	
	
	private void InitPanel()
	{	
		closeBtn = transform.FindChild ("closeBtn").gameObject;
		okBtn = transform.FindChild ("okBtn").gameObject;
		cancelBtn = transform.FindChild ("cancelBtn").gameObject;
		Text1 = transform.FindChild ("Text1").GetComponent<UILabel> ();
		Text2 = transform.FindChild ("Text2").GetComponent<UILabel> ();
		okTxt = transform.FindChild ("okBtn/okTxt").GetComponent<UILabel> ();
		cancelTxt = transform.FindChild ("cancelBtn/cancelTxt").GetComponent<UILabel> ();
		// The texts are set only once in InitPanel. Re-enabling the panel does not look them up
		// again.
		Text1.text = Manager.Language.GetString("WorldWarBuyringPanel.Text1", "");
		Text2.text = Manager.Language.GetString("WorldWarBuyringPanel.Text2", "");
		okTxt.text = Manager.Language.GetString("BtnEnsure", "");
		cancelTxt.text = Manager.Language.GetString("BtnCancel", "");


		UIEventListener.Get (closeBtn).onClick = onMouseClick;
		UIEventListener.Get (okBtn).onClick = onMouseClick;
		UIEventListener.Get (cancelBtn).onClick = onMouseClick;
		
	}
	void onMouseClick( GameObject go ){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if (go == closeBtn) {
			gameObject.SetActive (false);
		} else if (go == okBtn) {
			Debug.Log (okBtn);
		} else if (go == cancelBtn) {
			gameObject.SetActive (false);
		}
	}
	public void OnEnable(){
		
	}
	public void OnDisable(){
		
	}

}
