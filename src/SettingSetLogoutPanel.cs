/*
 * Confirms account removal: the text in enterTxt must equal the localized
 * SettingSetLogoutPanel.enterTxt string before Manager.setLogout runs, otherwise an error tip
 * appears. Start sets the localized labels and wires close, cancel and OK to one handler.
 */
using UnityEngine;

public class SettingSetLogoutPanel : BaseMonoBehaviour
{
	public UILabel enterTxt;
	public GameObject closeBtn;
	public GameObject okBtn;
	public GameObject cancleBtn;
	
	private UILabel txt;
	private UILabel nameTxt;
	private UILabel BtnEnsure;
	private UILabel BtnCancel;
	
	void Start(){
		txt = transform.FindChild ("bg/txt").GetComponent<UILabel> ();
		txt.text = Manager.Language.GetString ("SettingSetLogoutPanel.txt");
		nameTxt = transform.FindChild ("bg/Sprite/nameTxt").GetComponent<UILabel> ();
		nameTxt.text = Manager.Language.GetString ("SettingSetLogoutPanel.nameTxt");
		BtnEnsure = transform.FindChild ("bg/OrangeBtn/Label").GetComponent<UILabel> ();
		BtnEnsure.text = Manager.Language.GetString ("BtnEnsure");
		BtnCancel = transform.FindChild ("bg/CancelBtn/Label").GetComponent<UILabel> ();
		BtnCancel.text = Manager.Language.GetString ("BtnCancel");
		UIEventListener.Get (closeBtn).onClick = onClick;
		UIEventListener.Get (okBtn).onClick = onClick;
		UIEventListener.Get (cancleBtn).onClick = onClick;
	}
	
	private void onClick(GameObject go){
		if(closeBtn == go || cancleBtn == go){
			gameObject.SetActive(false);
		}else if(okBtn == go){
			// An exact string compare against the current language's text, so different case or
			// extra spaces fall through to the error tip.
			if(enterTxt.text == Manager.Language.GetString("SettingSetLogoutPanel.enterTxt")){
				Debug.Log("setlougout success");
				Tip.show(Manager.Language.GetString("SettingSetLogoutPanel.enterTxt"),20);
				Manager.setLogout();
			}else{
				Tip.show(Manager.Language.GetString("SettingSetLogoutPanel.Tip"),20);
			}
		}
	}
}
