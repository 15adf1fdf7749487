/*
 * Shows a confirm dialog with ok, cancel and a checkbox, and reports the choice together with the
 * checkbox state through an Action<bool,bool>. show either skips the dialog when check is true, or
 * fills the labels and stores the callback. Ok and cancel hide the dialog and then pass true or
 * false along with toggle.value.
 */
using System;
using UnityEngine;

public class DiamondsDialogManager : UnitySingleton<DiamondsDialogManager> {
	public UIButton okBtn;
	public UIButton cancelBtn;
	public UIToggle toggle;
	public UIPanel panel;
	public UILabel cancelTxt;
	public UILabel okTxt;
	public UILabel title;
	public UILabel context;
	private UILabel checkBoxDefaultTxt ;
	private Action<bool,bool> dialogCallback;

	public override void Awake()
	{
		base.Awake ();
		checkBoxDefaultTxt = transform.FindChild ("bg/checkBox/Content").GetComponent<UILabel>();
		checkBoxDefaultTxt.text = Manager.Language.GetString("DiamondsDialogManager.checkBoxDefaultTxt");
		UIEventListener.Get(okBtn.gameObject).onClick = onClick;
		UIEventListener.Get(cancelBtn.gameObject).onClick = onClick;
		hide();
	}

	private void onClick(GameObject go)
	{
		if(go==okBtn.gameObject){
			selectOk();
		}else if(go==cancelBtn.gameObject){
			selectCancel();
		}
	}
	/// <summary>
	/// When check is true the callback runs at once with (true, false) and the dialog closes.
	/// </summary>
	public void show(string titleStr, string contextStr,bool check,Action<bool,bool> callBack=null,string[] btnTxt=null)
	{
		gameObject.SetActive(true);
		// The checkbox is cleared on every call, so a tick from an earlier dialog never reaches
		// the new callback.
		toggle.value = false;
		if(check){
			if(callBack != null){
				callBack(true,false);
			}
			hide();
			return;
		}
		try { 
			panel.depth=1000;
			panel.gameObject.hideFlags=HideFlags.None;
			title.text=titleStr;
			context.text=contextStr;
			dialogCallback=callBack;
			okTxt.text = Manager.Language.GetString("BtnEnsure");
			cancelTxt.text = Manager.Language.GetString("BtnCancel");
			if (btnTxt != null)
			{
				if (btnTxt.Length >= 1 && btnTxt[0] != null && btnTxt[0] != "")
					okTxt.text = btnTxt[0];
				if (btnTxt.Length >= 2 && btnTxt[1] != null && btnTxt[1] != "")
					cancelTxt.text = btnTxt[1];

			}
		}
		catch
		{
			// On any exception while filling the labels, the dialog is closed rather than left
			// open half set up.
			hide();
			return;
		}
	}

	public void selectOk(){
		hide();
		if(dialogCallback!=null){
			dialogCallback(true,toggle.value);
		}
	}

	public void selectCancel(){
		hide();
		if(dialogCallback!=null){
			dialogCallback(false,toggle.value);
		}
	}

	private void hide(){
		gameObject.SetActive(false);
		if (panel != null) {
			// show sets hideFlags back to None, so the panel is hidden from the hierarchy only
			// while the dialog is closed.
			panel.gameObject.hideFlags = HideFlags.HideInHierarchy;
		}
	}
}
