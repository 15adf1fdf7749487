/*
 * Lets the player move to one of the two leagues they are not in. show picks the two other league
 * ids out of 1 to 3, sets the icons and cost label from the cached change_league_req setting, then
 * sends League_changeinfo, whose reply OnInfo writes into the two league labels. An orange button
 * sends League_change with its league id, behind a diamond dialog when the change is paid.
 * OnChangeLeague stores the new id and sends the player back through login. Socket callbacks are
 * registered only while the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class SettingLeaguePanel : BaseMonoBehaviour
{
	public GameObject closeBtn;
	public GameObject orangeBtn1;
	public GameObject orangeBtn2;
	public UISprite leagueSp1;
	public UISprite leagueSp2;
	
	/// <summary>
	/// League ids behind the first and second button, set by show; with the role in league 2 they
	/// become 1 and 3.
	/// </summary>
	private int leagueId1;
	private int leagueId2;
	private setting_info change_league_req;
	/// <summary>
	/// Cost item parsed in show; the paid branch of onClick reads its num for the dialog text.
	/// </summary>
	private ItemInfo _info;
	
	public UILabel leagueTxt1;
	public UILabel leagueTxt2;
	public UILabel reqTxt;
	public UILabel freeTxt;
	
	private UILabel title;
	private UILabel defaultTxt1;
	private UILabel defaultTxt2;
	
	public void Awake ()
	{
		title = transform.FindChild ("Label").GetComponent<UILabel> ();
		defaultTxt1 = transform.FindChild ("bg/txt").GetComponent<UILabel> ();
		defaultTxt2 = transform.FindChild ("bg/tipTxt").GetComponent<UILabel> ();
		title.text = Manager.Language.GetString ("SettingLeaguePanel.title");
		defaultTxt1.text = Manager.Language.GetString ("SettingLeaguePanel.defaultTxt1");
		defaultTxt2.text = Manager.Language.GetString ("SettingLeaguePanel.defaultTxt2");
		freeTxt.text = Manager.Language.GetString ("SettingLeaguePanel.freeTxt");
		UIEventListener.Get (closeBtn).onClick = onClick;
		UIEventListener.Get (orangeBtn1).onClick = onClick;
		UIEventListener.Get (orangeBtn2).onClick = onClick;
	}
	
	public void onClick (GameObject go)
	{
		SoundUtils.PlaySFX (SoundUtils.effect.click);
		if (go == closeBtn)
		{
			gameObject.SetActive (false);
		}
		else if (go == orangeBtn1)
		{
			// A positive league_change count makes the change paid, so a confirm dialog with the
			// cost comes first; at zero the request goes out at once, matching the free label that
			// show displays.
			if(Data.role.league_change > 0){
				DiamondsDialog.show(Manager.Language.GetString("DialogDefaultTitle"),
					string.Format(Manager.Language.GetString("SettingLeaguePanel.orangeBtn.DiamondsDialog"),_info.num),
						Data.checkDiamondsTip(DiamondsTip.RoleChangeLeague),
						delegate(bool yes,bool check){
					if(yes){
						JsonData data1 = new JsonData ();
						data1 ["id"] = leagueId1;
						Socket.Send (CMD.League_change, data1);
						// A ticked box in the dialog is recorded under RoleChangeLeague, the same
						// key the dialog state is read from through Data.checkDiamondsTip.
						if(check){
							Data.addDiamondsTip(DiamondsTip.RoleChangeLeague);
						}
					}
				});
			}else{
				JsonData data1 = new JsonData ();
				data1 ["id"] = leagueId1;
				Socket.Send (CMD.League_change, data1);
			}
		}
		else if (go == orangeBtn2)
		{
			// Same flow as the first button, sending leagueId2.
			if(Data.role.league_change > 0){
				DiamondsDialog.show(Manager.Language.GetString("DialogDefaultTitle"),
					string.Format(Manager.Language.GetString("SettingLeaguePanel.orangeBtn.DiamondsDialog"),_info.num),
						Data.checkDiamondsTip(DiamondsTip.RoleChangeLeague),
						delegate(bool yes,bool check){
					if(yes){
						JsonData data = new JsonData ();
						data ["id"] = leagueId2;
						Socket.Send (CMD.League_change, data);
						if(check){
							Data.addDiamondsTip(DiamondsTip.RoleChangeLeague);
						}
					}
				});
			}else{
				JsonData data = new JsonData ();
				data ["id"] = leagueId2;
				Socket.Send (CMD.League_change, data);
			}
		}
	}
	
	
	public void OnEnable ()
	{
		// The socket is tested first, so enabling without it registers nothing.
		if (Socket)
		{
			Socket.addCallBack (CMD.League_change, OnChangeLeague);
			Socket.addCallBack (CMD.League_changeinfo, OnInfo);
		}
	}
	
	public void OnDisable ()
	{
		if (Socket)
		{
			Socket.removeCallBack (CMD.League_change, OnChangeLeague);
			Socket.removeCallBack (CMD.League_changeinfo, OnInfo);
		}
	}
	
	/// <summary>
	/// Walks the reply's data.list map keyed by league id; the entry equal to leagueId1 goes to the
	/// first label and every other key to the second.
	/// </summary>
	public void OnInfo (JsonData msg)
	{
		IDictionary idic = msg ["data"] ["list"];
		IDictionaryEnumerator ide = idic.GetEnumerator ();
		while (ide.MoveNext())
		{
			// Keys are compared as strings because JSON object keys are strings while leagueId1 is
			// an int.
			if(ide.Key.ToString() == leagueId1.ToString()){
				leagueTxt1.text = string.Format(Manager.Language.GetString ("SettingLeaguePanel.leagueTxt"),ide.Value.ToString());
			}else{
				leagueTxt2.text = string.Format(Manager.Language.GetString ("SettingLeaguePanel.leagueTxt"),ide.Value.ToString());
			}
		}
	}
	
	public void OnChangeLeague (JsonData msg)
	{
		// The new league id is taken from the server reply, not from the clicked button.
		Data.role.league_id = (int)msg ["data"] ["id"];
		// On yes, the login scene loads when the SDK login flag is false, otherwise Manager.logout
		// runs.
		Dialog.show (Manager.Language.GetString ("DialogDefaultTitle"), Manager.Language.GetString ("SettingLeaguePanel.OnChangeLeague.Dialog"), delegate(bool yes) {
			if (yes) {
				if(!BralezaSDK.isLogin){
					UnityEngine.SceneManagement.SceneManager.LoadScene(GlobalTools.LoginStage);
				}else{
					Manager.logout ();
				}
			}
		}, 1);
	}
	
	public void show ()
	{
		gameObject.SetActive (true);
		change_league_req = (setting_info)Cache.SettingInfo["change_league_req"];
		bool isFirst = true;
		
		// Skips the role's own league; the first other id fills slot 1 and the next slot 2. If
		// league_id is outside 1 to 3, all three pass and id 3 overwrites slot 2.
		for (int i = 1; i <= 3; i++)
		{
			if (Data.role.league_id != i)
			{
				if (isFirst)
				{
					leagueId1 = i;
					leagueSp1.spriteName = "icon" + i;
					isFirst = false;
				}
				else
				{
					leagueId2 = i;
					leagueSp2.spriteName = "icon" + i;
				}
			}
		}
		// Free and cost labels are exclusive: a league_change of zero shows the free text.
		freeTxt.gameObject.SetActive(Data.role.league_change == 0);
		reqTxt.gameObject.SetActive(Data.role.league_change != 0);
		_info = ResInfo.str2item (change_league_req.value);
		reqTxt.text = _info.num.ToString ();
		// SetActive(true) at the top runs OnEnable, so OnInfo is registered before this request
		// goes out.
		Socket.Send (CMD.League_changeinfo);
	}
}
