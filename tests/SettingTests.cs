/*
 * Exercises the settings screen the way a player would: each test reopens it from the home screen
 * after a role message, sometimes edited by string replace, then taps, types or sends messages and
 * checks labels, toggle states, outgoing "->" requests and the SDK and scene lines in the captured
 * output. All tests share one session and never run in parallel, so saved preferences and files
 * carry over from test to test. The tests that depend on default toggle values therefore delete
 * the saved user-info file first.
 */
using System.IO;
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The settings screen and its rename, league and account logout panels.</summary>
public class SettingTests
{
	/// <summary>
	/// The role message goes first so the panel sees the edited role, and tap, hide, tap leaves the
	/// panel opened once after it, even if an earlier test left it open.
	/// </summary>
	static void OpenSettings(string role = Session.Role)
	{
		Session.Home(role, "tap IndexPanel/settingBtn", "send UI Root hideSettingPanel", "tap IndexPanel/settingBtn");
	}

	/// <summary>
	/// The four toggles are read in a fixed order: music, voice, screen, push. The arrays asserted
	/// below follow this order, so { true, false, true, true } means only the voice toggle is off.
	/// </summary>
	static bool[] Toggles()
	{
		string[] names = { "musicBtn", "voiceBtn", "screenBtn", "tuisongBtn" };
		return System.Array.ConvertAll(names, n => Session.Get<UIToggle>("SettingPanel/bg/" + n).value);
	}

	[Fact]
	public void OpensWithSavedTogglesAndTheLeagueRule()
	{
		// Running no commands still boots the session on first use, so the game is up before the
		// saved user-info file is deleted and the toggles fall back to all on.
		Session.Run();
		File.Delete(Path.Combine(Application.persistentDataPath, GlobalTools.UserInfoPath));
		// With server_day 5 the league tip is shown and the league button rejects taps. With the
		// standard server_day of 10 the tip is hidden and the tap goes through.
		OpenSettings(Session.Role.Replace("\"server_day\":10", "\"server_day\":5"));
		Assert.Equal(new[] { true, true, true, true }, Toggles());
		Assert.Equal("开服第7天开启更换联盟", Session.Text("SettingPanel/bg/leagueTipTxt"));
		Assert.Contains("can't tap", Session.Run("tap SettingPanel/bg/leagueBtn"));
		// Setting MuteSFX to 0 makes the voice toggle come up off on the next open, while the
		// other three stay on.
		PlayerPrefsUtility.SetInt(GlobalTools.MuteSFX, 0);
		OpenSettings();
		Assert.Equal(new[] { true, false, true, true }, Toggles());
		Assert.False(Session.Shown("SettingPanel/bg/leagueTipTxt"));
		Assert.DoesNotContain("can't tap", Session.Run("tap SettingPanel/bg/leagueBtn"));
	}

	[Fact]
	public void TogglesApplyAndSaveAndANewStartReadsThemBack()
	{
		Session.Run();
		File.Delete(Path.Combine(Application.persistentDataPath, GlobalTools.UserInfoPath));
		OpenSettings();
		// One music tap mutes music only. The screen toggle shows the adventure screenLayer, and a
		// second tap hides it again.
		Session.Run("tap SettingPanel/bg/musicBtn", "tap SettingPanel/bg/screenBtn");
		Assert.True(SoundManager.musicMuted);
		Assert.False(SoundManager.sfxMuted);
		Assert.True(Session.Shown("IndexPanel/adventure/screenLayer"));
		Session.Run("tap SettingPanel/bg/screenBtn");
		Assert.False(Session.Shown("IndexPanel/adventure/screenLayer"));
		// Turning push off clears every scheduled local notification. Turning it back on schedules
		// exactly one daily reminder that fires at hour 20.
		Session.Run("tap SettingPanel/bg/voiceBtn", "tap SettingPanel/bg/tuisongBtn");
		Assert.True(SoundManager.sfxMuted);
		Assert.Empty(NotificationServices.scheduledLocalNotifications);
		Session.Run("tap SettingPanel/bg/tuisongBtn");
		LocalNotification reminder = Assert.Single(NotificationServices.scheduledLocalNotifications);
		Assert.Equal(new object[] { CalendarUnit.Day, 20 }, new object[] { reminder.repeatInterval, reminder.fireDate.Hour });
		// After these two music taps the states are music off, voice off, screen on and push on,
		// and the restart must read back exactly these.
		Session.Run("tap SettingPanel/bg/musicBtn", "tap SettingPanel/bg/musicBtn");

		// Restart drops the cached dialog references and reloads the Index scene, so the toggles
		// below come from the saved values and not from the live objects.
		Session.Restart();
		OpenSettings();
		Assert.Equal(new[] { false, false, true, true }, Toggles());
	}

	[Fact]
	public void ButtonsCloseQuitCallTheSdkAndOpenPanels()
	{
		OpenSettings();
		Session.Run("tap SettingPanel/bg/signBtn", "tap SettingPanel/bg/headBtn");
		Assert.True(Session.Shown("SettingPanel/signPanel") && Session.Shown("SettingPanel/headPanel"));
		// memberBtn is reached by sending OnClick directly; it only raises a tip and opens no
		// panel.
		Session.Run("tap SettingPanel/signPanel/closeBtn", "send SettingPanel/bg/memberBtn OnClick");
		Assert.False(Session.Shown("SettingPanel/signPanel"));
		Assert.Equal("会员功能即将开放", Session.Text("TipsManager/label"));
		// Customer service and binding only print SDK lines. The service line carries the role
		// name and uid from the role message.
		Assert.Contains("[BralezaSDK] customer service for Ann (u1)", Session.Run("tap SettingPanel/bg/serviceBtn"));
		Assert.Contains("[BralezaSDK] bind account type 2", Session.Run("tap SettingPanel/bg/guestPanel/bindGoogleBtn"));
		Session.Run("tap SettingPanel/bg/smallCloseBtn");
		Assert.False(Session.Shown("SettingPanel"));

		// Each of these buttons loads the Login scene, so the panel is reopened on every pass;
		// Session.Do restarts the Index scene when Shell.root is gone.
		foreach (string button in new[] { "bg/quitBtn", "bg/googlePanel/googleLogoutBtn", "bg/facebookPanel/faceBookLogoutBtn" })
		{
			OpenSettings();
			Assert.Contains("[Scene] Login", Session.Run("send SettingPanel/" + button + " OnClick"));
			Assert.Equal("Login", SceneManager.GetActiveScene().name);
		}
	}

	[Fact]
	public void RenameCutsTheNameAndPaysAfterTheFirstTime()
	{
		OpenSettings();
		// Ten typed letters are cut to the first seven, and the free label shows because
		// rename_num is 0.
		Session.Run("tap SettingPanel/bg/nameBtn", "type SettingPanel/namePanel/bg/nameInput Abcdefghij");
		Assert.True(Session.Shown("SettingPanel/namePanel/bg/freeTxt"));
		Assert.Contains("-> Role.rename {\"name\":\"Abcdefg\"}", Session.Run("tap SettingPanel/namePanel/bg/saveBtn"));

		// With rename_num 1 the input starts with the current name and the save costs diamonds, so
		// the first save sends nothing and opens the diamonds dialog instead.
		OpenSettings(Session.Role.Replace("\"rename_num\":0", "\"rename_num\":1"));
		Session.Run("tap SettingPanel/bg/nameBtn");
		Assert.Equal("Ann", Session.Get<UIInput>("SettingPanel/namePanel/bg/nameInput").value);
		Assert.Equal("花费100钻石", Session.Text("SettingPanel/namePanel/bg/reqTxt"));
		Assert.DoesNotContain("->", Session.Run("tap SettingPanel/namePanel/bg/saveBtn"));
		Assert.Equal("修改昵称需要花费100钻石,确定吗?", Session.Text("DiamondsDialogManager/bg/context"));
		// Ticking the checkbox before OK suppresses the dialog for later saves: the next save
		// sends at once and the dialog stays hidden.
		Session.Run("tap DiamondsDialogManager/bg/checkBox");
		Assert.Contains("-> Role.rename {\"name\":\"Ann\"}", Session.Run("tap DiamondsDialogManager/bg/okBtn"));
		Assert.Contains("-> Role.rename", Session.Run("tap SettingPanel/namePanel/bg/saveBtn"));
		Assert.False(Session.Shown("DiamondsDialogManager"));

		// The reply writes the new name and count into DataManager.role and asks for a new login,
		// which the yes button starts.
		Session.Run("server Role.rename {\"data\":{\"num\":2,\"name\":\"Bob\"}}");
		Assert.Equal(new object[] { "Bob", 2 }, new object[] { Session.Data.role.role_name, Session.Data.role.rename_num });
		Assert.Equal("昵称已修改,请重新登录", Session.Text("DialogManager/bg/context"));
		Assert.Contains("[Scene] Login", Session.Run("tap DialogManager/bg/yesBtn"));
	}

	[Fact]
	public void LeagueChangeOffersTheOtherLeagues()
	{
		// With league 2 as the current league, the panel offers leagues 1 and 3. The change is
		// free because league_change is 0.
		OpenSettings(Session.Role.Replace("\"league_id\":1", "\"league_id\":2"));
		Assert.Contains("-> League.changeinfo {}", Session.Run("tap SettingPanel/bg/leagueBtn"));
		Assert.Equal(new[] { "icon1", "icon3" }, new[] { Session.Get<UISprite>("SettingPanel/leaguePanel/bg/leagueSp1").spriteName, Session.Get<UISprite>("SettingPanel/leaguePanel/bg/leagueSp2").spriteName });
		Assert.True(Session.Shown("SettingPanel/leaguePanel/bg/freeTxt"));
		// Member counts come from the list keyed by league id. The second orange button picks
		// league 3.
		Session.Run("server League.changeinfo {\"data\":{\"list\":{\"1\":15,\"3\":9}}}");
		Assert.Equal(new[] { "成员:15", "成员:9" }, new[] { Session.Text("SettingPanel/leaguePanel/bg/leagueSp1/leagueTxt1"), Session.Text("SettingPanel/leaguePanel/bg/leagueSp2/leagueTxt2") });
		Assert.Contains("-> League.change {\"id\":3}", Session.Run("tap SettingPanel/leaguePanel/bg/orangeBtn2"));

		// Back in league 1 with league_change 1, a change costs 200 diamonds and goes through the
		// diamonds dialog, and the first button now stands for league 2.
		OpenSettings(Session.Role.Replace("\"league_change\":0", "\"league_change\":1"));
		Session.Run("tap SettingPanel/bg/leagueBtn");
		Assert.Equal("200", Session.Text("SettingPanel/leaguePanel/bg/reqTxt"));
		Session.Run("tap SettingPanel/leaguePanel/bg/orangeBtn1");
		Assert.Equal("更换联盟需要花费200钻石,确定吗?", Session.Text("DiamondsDialogManager/bg/context"));
		Assert.Contains("-> League.change {\"id\":2}", Session.Run("tap DiamondsDialogManager/bg/okBtn"));
		Session.Run("server League.change {\"data\":{\"id\":2}}");
		Assert.Equal(2, Session.Data.role.league_id);
		Assert.Equal("联盟已更换,请重新登录", Session.Text("DialogManager/bg/context"));
	}

	[Fact]
	public void AccountLogoutNeedsTheConfirmationText()
	{
		OpenSettings();
		// The logout button first opens a confirm dialog, not the panel. Pressing OK and then
		// Cancel closes the panel again.
		Session.Run("tap SettingPanel/bg/setLogoutBtn");
		Assert.False(Session.Shown("SettingPanel/setLougoutPanel"));
		Session.Run("tap DialogManager/bg/okBtn", "tap SettingPanel/setLougoutPanel/bg/CancelBtn");
		Assert.False(Session.Shown("SettingPanel/setLougoutPanel"));
		// The logout goes through only when the input matches the exact confirmation text. Any
		// other text shows a tip and leaves the panel open.
		Session.Run("tap SettingPanel/bg/setLogoutBtn", "tap DialogManager/bg/okBtn", "type SettingPanel/setLougoutPanel/bg/Sprite/input nope", "tap SettingPanel/setLougoutPanel/bg/OrangeBtn");
		Assert.Equal("输入的文字不正确", Session.Text("TipsManager/label"));
		Session.Run("type SettingPanel/setLougoutPanel/bg/Sprite/input 确认注销");
		string output = Session.Run("tap SettingPanel/setLougoutPanel/bg/OrangeBtn");
		Assert.Contains("[BralezaSDK] account logout", output);
		Assert.Contains("[Scene] Login", output);
	}
}
