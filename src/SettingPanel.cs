/*
 * Main settings screen: toggles for music, sound effects, on-screen messages and push, plus
 * buttons that open the name, league, signature, head picture and account panels or leave the
 * game. Awake wires the controls to one onClick dispatcher and calls Intilize to show the account
 * panel matching the login type. OnEnable reloads toggle states from PlayerPrefsUtility, reading a
 * missing key as on, and enables the league button only once server_day reaches the cached
 * change_league_day value. Each toggle handler writes its state back as 1 or 0 under its key.
 */
using System;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine;


public class SettingPanel : BaseMonoBehaviour
{
	//关闭
	public GameObject smallCloseBtn ;
	
	//背景音乐
	public UIToggle musicBtn;
	
	//语音
	public  UIToggle voiceBtn;
	
	//屏蔽弹幕
	public UIToggle screenBtn;
	
	//退出游戏
	public GameObject quitBtn;
	
	public GameObject signBtn;
	
	//会员
	public UIButton memberBtn;

	public GameObject headBtn;
	
	//修改昵称
	public GameObject nameBtn;
	//修改联盟
	public GameObject leagueBtn;
	
	//个性签名界面
	public SettingSetSignPanel signPanel;
	
	public HeadPicturePanel headPanel;
	
	
	//更改昵称 联盟 界面
	public SettingNamePanel namePanel;
	public SettingLeaguePanel leaguePanel;
	
	public UILabel leagueTipTxt;
	
	private UILabel title;

	
	
	//客服
	public GameObject serviceBtn;
	//注销
	public GameObject setLogoutBtn;
	public GameObject bindGoogleBtn;
	public GameObject bindFaceBookBtn;
	public GameObject googleLogoutBtn;
	public GameObject faceBookLogoutBtn;
	
	//推送
	public UIToggle tuisongBtn;
	
	//更换账户界面
	public GameObject guestPanel;
	public GameObject googlePanel;
	public GameObject facebookPanel;
	
	public GameObject setLougoutPanel;
	


	public void Awake ()
	{
		title = transform.FindChild ("bg/title").GetComponent<UILabel> ();
		title.text = Manager.Language.GetString ("SettingPanel.title");
		UIEventListener.Get (smallCloseBtn).onClick = onClick;
		UIEventListener.Get (memberBtn.gameObject).onClick = onClick;
		UIEventListener.Get (quitBtn).onClick = onClick;
		UIEventListener.Get (musicBtn.gameObject).onClick = onClick;
		UIEventListener.Get (voiceBtn.gameObject).onClick = onClick;
		UIEventListener.Get (screenBtn.gameObject).onClick = onClick;
		UIEventListener.Get (signBtn.gameObject).onClick = onClick;
		UIEventListener.Get (headBtn.gameObject).onClick = onClick;
		UIEventListener.Get (nameBtn.gameObject).onClick = onClick;
		UIEventListener.Get (leagueBtn.gameObject).onClick = onClick;
		// The member button starts hidden even though its click is wired above.
		memberBtn.gameObject.SetActive(false);
		UIEventListener.Get(serviceBtn).onClick = onClick;
		UIEventListener.Get(setLogoutBtn).onClick = onClick;
		
		UIEventListener.Get(bindGoogleBtn).onClick = onClick;
		UIEventListener.Get (bindFaceBookBtn).onClick = onClick;
		UIEventListener.Get (googleLogoutBtn).onClick = onClick;
		UIEventListener.Get (faceBookLogoutBtn).onClick = onClick;
		UIEventListener.Get (tuisongBtn.gameObject).onClick = onClick;
		
		Intilize ();
	}
	
	/// <summary>
	/// 音乐开关
	/// </summary>
	private void onMuiscChange ()
	{
		// Stored 1 means music playing; the music is muted when the toggle is off.
		int value = musicBtn.value?1:0;
		SoundManager.MuteMusic (!(value == 1));
		PlayerPrefsUtility.SetInt(GlobalTools.MuteMusic,value);
	}
	
	/// <summary>
	/// 语音开关
	/// </summary>
	private void onVoiceChange ()
	{
		// Same scheme as music: 1 keeps sound effects playing, 0 mutes them.
		int value = voiceBtn.value?1:0;
		SoundManager.MuteSFX (!(value == 1));
		PlayerPrefsUtility.SetInt(GlobalTools.MuteSFX,value);
	}
	
	/// <summary>
	/// 弹幕开关
	/// </summary>
	private void onSceenChange ()
	{
		// A checked toggle blocks the messages, so 1 calls closeScreen and 0 calls openScreen.
		int value = screenBtn.value?1:0;
		if (value == 1) {
			main.adventrue.closeScreen ();
		} else {
			main.adventrue.openScreen ();
		}
		PlayerPrefsUtility.SetInt(GlobalTools.ScreenMsg,value);
	}

	public void OnEnable ()
	{
		// A missing key reads as 1, so each toggle starts checked until the player changes it.
		int music = PlayerPrefsUtility.HasKey(GlobalTools.MuteMusic)?PlayerPrefsUtility.GetInt(GlobalTools.MuteMusic):1;
		int sfx = PlayerPrefsUtility.HasKey(GlobalTools.MuteSFX)?PlayerPrefsUtility.GetInt(GlobalTools.MuteSFX):1;
		int screenmsg = PlayerPrefsUtility.HasKey(GlobalTools.ScreenMsg)?PlayerPrefsUtility.GetInt(GlobalTools.ScreenMsg):1;
		int tuisong = PlayerPrefsUtility.HasKey(GlobalTools.Tuisong)?PlayerPrefsUtility.GetInt(GlobalTools.Tuisong):1;
		musicBtn.value = music == 1;
		voiceBtn.value = sfx == 1;
		screenBtn.value = screenmsg == 1;
		tuisongBtn.value = tuisong == 1;
		// change_league_day holds a day count as text; with 7 and server_day 5 the button is
		// disabled and the tip shown, and from day 7 the button enables and the tip hides.
		setting_info info = (setting_info)Cache.SettingInfo ["change_league_day"];
		leagueTipTxt.text = string.Format (Manager.Language.GetString ("SettingPanel.leagueTipTxt"), info.value);
		// The two comparisons are complements, so exactly one of enabled button and visible tip
		// holds.
		leagueBtn.GetComponent<UIButton> ().isEnabled = Data.role.server_day >= Convert.ToInt32 (info.value);
		leagueTipTxt.gameObject.SetActive (Data.role.server_day < Convert.ToInt32 (info.value));
	}

	private void onClick (GameObject go)
	{
		SoundUtils.PlaySFX (SoundUtils.effect.click);
		if (go == memberBtn.gameObject)
		{
			Tip.show (Manager.Language.GetString ("SettingPanel.memberBtn.tip"), 20);
		}
		else if (smallCloseBtn == go)
		{
			main.hideSettingPanel ();
		}
		else if (quitBtn == go)
		{
			//退出游戏
			if(!BralezaSDK.isLogin){
			 	// Quit loads the login scene when the SDK login flag is false, otherwise it calls
			 	// Manager.logout.
			 	SceneManager.LoadScene(GlobalTools.LoginStage);
			}else{
				Manager.logout ();
			}
			
		}
		else if (musicBtn.gameObject == go)
		{
			//音乐
			onMuiscChange ();
		}
		else if (voiceBtn.gameObject == go)
		{
			//语音
			onVoiceChange ();
		}
		else if (screenBtn.gameObject == go)
		{
			//弹幕
			onSceenChange ();
		}
		else if (signBtn.gameObject == go)
		{
			//个性签名
			signPanel.gameObject.SetActive (true);
		}
		else if (headBtn == go)
		{
			//头像
			headPanel.gameObject.SetActive (true);
		}
		else if (nameBtn == go)
		{
			namePanel.show ();
		}
		else if (leagueBtn == go)
		{
			leaguePanel.show ();
		}
		else if (serviceBtn == go) {
			//客服
			Manager.Service (Data.role.zone_id,Data.role.zone_name,Data.role.uid,Data.role.role_name);
		}else if(setLogoutBtn == go){
			// The account-removal panel opens only after a yes in this confirm dialog.
			Dialog.show(string.Empty,Manager.Language.GetString("SettingPanel.Dialog"),delegate (bool yes) {
				if(yes){				
					setLougoutPanel.SetActive(true);
				}
			},DialogManager.DialogCount.YESNO);
		}else if(bindFaceBookBtn == go){
			// Each bind button passes its own code string to Manager.BindAccount.
			Manager.BindAccount("1");
		}else if(bindGoogleBtn == go){
			Manager.BindAccount("2");
		}else if(googleLogoutBtn == go || faceBookLogoutBtn == go){
			// Both provider logout buttons take the same path as Quit.
			if(!BralezaSDK.isLogin){
			 	SceneManager.LoadScene(GlobalTools.LoginStage);
			}else{
				Manager.logout ();
			}
		}else if(tuisongBtn.gameObject == go){
			// Push state is saved as 1 or 0 and the bool is passed on to Manager.pushOperation.
			int value = tuisongBtn.value?1:0;
			PlayerPrefsUtility.SetInt(GlobalTools.Tuisong,value);
			Manager.pushOperation(tuisongBtn.value);
		}
	}
	
	private void Intilize(){
		if(Manager.loginMsg != null){
			// loginType "random" maps to 1, "google" to 2 and any other string to 3, so exactly
			// one of the three account panels is shown.
			int type = Manager.loginType=="random"?1:Manager.loginType=="google"?2:3;
			guestPanel.SetActive(type == 1);
			googlePanel.SetActive(type == 2);
			facebookPanel.SetActive(type == 3);
		}else{
			// With no login message only the guest panel is switched on; the other two keep the
			// state set in the scene.
			guestPanel.SetActive(true);
		}
		
	}
}
