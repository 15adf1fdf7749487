/*
 * Drives a single modal dialog with a title, a message, and either an ok/cancel pair or a single
 * yes button. show fills the labels, picks the buttons by type and stores one callback. A click
 * goes through onClick to a select method, which hides the dialog and then reports true for ok or
 * yes and false for cancel.
 */
using UnityEngine;

public class DialogManager : UnitySingleton<DialogManager>
{
	/// <summary>
	/// Dialog types for show: YESNO has ok and cancel.
	/// </summary>
	public class DialogCount
	{
		public const short YESNO = 0;
	}
    public UIButton okBtn;
	public UIButton cancelBtn;
    public UIButton yesBtn;
	public UILabel  yesTxt;
	public UILabel cancelTxt;
	public UILabel okTxt;
	public UILabel title;
	public UILabel context;
	public UIPanel panel;
	public delegate void DialogCallback(bool yes);
	private DialogCallback dialogCallback;
    /// <summary>
    /// Registers one handler for all three buttons and starts hidden, so the dialog appears only
    /// after show.
    /// </summary>
    public override void Awake()
    {
		base.Awake();
		UIEventListener.Get(okBtn.gameObject).onClick = onClick;
        UIEventListener.Get(cancelBtn.gameObject).onClick = onClick;
        UIEventListener.Get(yesBtn.gameObject).onClick = onClick;
		hide();
	}

	/// <summary>
	/// Any click not from ok or cancel is taken as yes; only the three buttons are wired to this
	/// handler.
	/// </summary>
	private void onClick(GameObject go)
	{
		if(go==okBtn.gameObject){
			selectOk();
		}else if(go==cancelBtn.gameObject){
			selectCancel();
		}
        else
        {
            selectYes();
        }
	}
	/// <summary>
	/// YESNO shows ok and cancel; any other type shows only yes. Null or empty entries in btnTxt
	/// keep the localized default label.
	/// </summary>
	public void show(string titleStr, string contextStr,DialogCallback callBack=null,short type=DialogCount.YESNO,string[] btnTxt=null)
	{
        try { 
		gameObject.SetActive(true);
		// Depth 1000 and cleared hideFlags bring the panel to the front and back into the
		// hierarchy each time it opens.
		panel.depth=1000;
		panel.gameObject.hideFlags=HideFlags.None;
		title.text=titleStr;
		context.text=contextStr;
		dialogCallback=callBack;
		okBtn.gameObject.SetActive(type==DialogCount.YESNO);    
		cancelBtn.gameObject.SetActive(type==DialogCount.YESNO);    
		yesBtn.gameObject.SetActive(type!=DialogCount.YESNO);
        // Labels are reset to localized defaults on every call, so custom texts from an earlier
        // show don't carry over.
        okTxt.text = Manager.Language.GetString("BtnEnsure");
        yesTxt.text = Manager.Language.GetString("BtnEnsure");
        cancelTxt.text = Manager.Language.GetString("BtnCancel");
		if (btnTxt != null)
        {
			if (type == DialogCount.YESNO)
            {
				if (btnTxt.Length >= 1 && btnTxt[0] != null && btnTxt[0] != "")
					okTxt.text = btnTxt[0];
				if (btnTxt.Length >= 2 && btnTxt[1] != null && btnTxt[1] != "")
					cancelTxt.text = btnTxt[1];
			}
            else
            {
				if (btnTxt.Length >= 1 && btnTxt[0] != null && btnTxt[0] != "")
					yesTxt.text = btnTxt[0];
			}
		}
        }
        catch
        {

        }
    }

	public void selectOk(){
		// Hiding before the callback lets the callback open a new dialog through show without it
		// being hidden again afterwards.
		hide();
		if(dialogCallback!=null){
			dialogCallback(true);
		}
	}
	
	public void selectCancel(){
		hide();
		if(dialogCallback!=null){
			dialogCallback(false);
		}
	}

    public void selectYes()
    {
        hide();
        if (dialogCallback != null)
        {
            dialogCallback(true);
        }
    }

    private void hide(){
        gameObject.SetActive(false);
    }
}
