/*
 * Renames the role. show fills the input with the current name or a default text and shows either
 * the free label or the diamond cost from the cached change_name_req setting. Save sends
 * Role_rename with the input text, behind a cost dialog when rename_num is positive. onRename
 * copies the server's name and rename count into Data.role and sends the player back through
 * login, with the callback registered only while the panel is enabled.
 */
using LitJson;
using UnityEngine;

public class SettingNamePanel : BaseMonoBehaviour
{
	public UIInput nameTxt;
	public GameObject saveBtn;
	public GameObject closeBtn;
	/// <summary>
	/// Set by show only when rename_num is positive; the paid branch of onClick parses it again for
	/// the dialog text.
	/// </summary>
	private setting_info change_name_req;
	
	public UILabel freeTxt;
	public UILabel reqTxt;
	
	private UILabel title;
	private UILabel defaultTxt1;
	private UILabel defaultTxt2;
	private UILabel saveBtnTxt;
	
	void Awake(){
		title = transform.FindChild ("Sprite/Label").GetComponent<UILabel> ();
		defaultTxt1 = transform.FindChild ("bg/txt").GetComponent<UILabel> ();
		defaultTxt2 = transform.FindChild ("bg/tipTxt").GetComponent<UILabel> ();
		saveBtnTxt = saveBtn.transform.FindChild ("Label").GetComponent<UILabel> ();
		title.text = Manager.Language.GetString("SettingNamePanel.title");
		defaultTxt1.text = Manager.Language.GetString("SettingNamePanel.defaultTxt1");
		defaultTxt2.text = Manager.Language.GetString("SettingNamePanel.defaultTxt2");
		saveBtnTxt.text = Manager.Language.GetString ("SettingNamePanel.saveBtnTxt");
		freeTxt.text = Manager.Language.GetString ("SettingNamePanel.freeTxt");
		UIEventListener.Get(saveBtn).onClick = onClick;
		UIEventListener.Get(closeBtn).onClick = onClick;
		
		// On submit the text is cut to its first 7 characters; a 9-letter name keeps letters 1 to
		// 7.
		EventDelegate.Add(nameTxt.onSubmit,delegate{
			if(nameTxt.value.Length > 7){
				nameTxt.value = nameTxt.value.Substring(0,7);
			}
		});
	}
	
	void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if(go == saveBtn){
			// A positive rename_num makes the rename paid: the dialog shows the cost item's num
			// and the request is sent only on yes.
			if(Data.role.rename_num > 0){
				ItemInfo info = ResInfo.str2item(change_name_req.value);
				DiamondsDialog.show(Manager.Language.GetString("DialogDefaultTitle"),
					string.Format(Manager.Language.GetString("SettingNamePanel.saveBtn.DiamondsDialog"),info.num),
						Data.checkDiamondsTip(DiamondsTip.RoleChangeName),
						delegate(bool yes,bool check){
					if(yes){
						JsonData data = new JsonData();
						data["name"] = nameTxt.value;
						Socket.Send(CMD.Role_rename,data);
						// A ticked box in the dialog is recorded under RoleChangeName.
						if(check){
							Data.addDiamondsTip(DiamondsTip.RoleChangeName);
						}
					}
				});
			}else{
				JsonData data = new JsonData();
				data["name"] = nameTxt.value;
				Socket.Send(CMD.Role_rename,data);
			}
		}else if(go == closeBtn){
			gameObject.SetActive(false);
		}
	}
	
	public void OnEnable(){
		if(Socket){
			Socket.addCallBack(CMD.Role_rename,onRename);
		}
	}
	
	public void OnDisable(){
		if(Socket){
			Socket.removeCallBack(CMD.Role_rename,onRename);
		}
	}
	
	private void onRename(JsonData msg){
		// Server values replace the local ones, so the next show decides free or paid from the
		// updated count.
		Data.role.rename_num = (int)msg["data"]["num"];
		Data.role.role_name = msg["data"]["name"].ToString();
		// On yes, the login scene loads when the SDK login flag is false, otherwise Manager.logout
		// runs.
		Dialog.show (Manager.Language.GetString ("DialogDefaultTitle"), Manager.Language.GetString ("SettingNamePanel.onRename.Dialog"), delegate(bool yes) {
			if (yes) {
				if(!BralezaSDK.isLogin){
					UnityEngine.SceneManagement.SceneManager.LoadScene(GlobalTools.LoginStage);
				}else{
					Manager.logout ();
				}
			}
		}, 1);
	}
	
	public void show(){
		gameObject.SetActive (true);
		// A null or empty role name shows the default text, which Save sends as the name if left
		// unchanged.
		nameTxt.value = System.String.IsNullOrEmpty (Data.role.role_name) ? Manager.Language.GetString ("SettingNamePanel.nameTxt") : Data.role.role_name;
		
		// The input's collider is reset to a 310 by 35 box centred on it each time the panel
		// opens.
		BoxCollider box = nameTxt.GetComponent<BoxCollider>();
		box.center = new Vector3(0,0,0);
		box.size = new Vector3(310,35,0);
		
		if(Data.role.rename_num > 0){
			freeTxt.gameObject.SetActive(false);
			reqTxt.gameObject.SetActive(true);
			change_name_req = (setting_info)Cache.SettingInfo["change_name_req"];
			ItemInfo info = ResInfo.str2item(change_name_req.value);
			reqTxt.text = string.Format(Manager.Language.GetString("SettingNamePanel.reqTxt"),info.num);
		}else{
			freeTxt.gameObject.SetActive(true);
			reqTxt.gameObject.SetActive(false);
		}
		
	}
}
