using LitJson;
using UnityEngine.SceneManagement;

/// <summary>
/// Account-level services: the language texts, the login result, and the SDK calls for logout,
/// customer service, account binding and the daily push reminder.
/// </summary>
public class GameManager : UnitySingleton<GameManager> {
	private const int PushHour = 20;
	private Language _language;
	//登录返回信息
	public JsonData loginMsg;
	//登录方式 random google facebook
	public string loginType;

	public Language Language{
		get{
			return _language ?? (_language = new Language(GlobalTools.LanguagePath));
		}
	}

	public void logout(){
		BralezaSDK.Logout();
		SceneManager.LoadScene(GlobalTools.LoginStage);
	}

	/// <summary>
	/// Logs the account out for good, then returns to the login scene.
	/// </summary>
	public void setLogout(){
		BralezaSDK.SetLogout();
		SceneManager.LoadScene(GlobalTools.LoginStage);
	}

	public void Service(int zoneId, string zoneName, string uid, string roleName){
		BralezaSDK.Service(zoneId, zoneName, uid, roleName);
	}

	public void BindAccount(string type){
		BralezaSDK.BindAccount(type);
	}

	/// <summary>
	/// On: a reminder every day at PushHour; off: no reminders.
	/// </summary>
	public void pushOperation(bool open){
		if(open){
			NotificationMessage(Language.GetString("GameManager.push"), PushHour, true);
		}else{
			CleanNotification();
		}
	}
}
