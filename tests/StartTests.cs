/*
 * Checks the home screen, the shared dialogs and the tip after the Index scene starts. Some steps
 * go through shell commands, others call the managers' show methods directly. Callbacks write each
 * answer into a list, so the order and the arguments of the answers are compared only at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The start: home screen, role, dialogs, tips.</summary>
public class StartTests
{
	[Fact]
	public void RoleInfoFillsTheRoleAndTheHomeHeroAnimates()
	{
		// A role message with only uid, name and level still fills those fields. The home hero has
		// 12 frames, each 68 pixels wide, drawn at height 68.
		string output = Session.Home("server Role.info {\"data\":{\"uid\":\"u7\",\"role_name\":\"Zoe\",\"level\":3}}");
		Assert.Equal(new object[] { "u7", "Zoe", 3 }, new object[] { Session.Data.role.uid, Session.Data.role.role_name, Session.Data.role.level });
		Assert.True(Session.Shown("IndexPanel/settingBtn") && Session.Shown("IndexPanel/recuitBtn") && Session.Shown("IndexPanel/worldWarBtn"));
		OldBaseAvatar hero = Session.Get<OldBaseAvatar>("IndexPanel/hero");
		Assert.Equal(new[] { 12, 68, 68 }, new[] { hero.frames.Length, (int)hero.frames[0].rect.width, Session.Get<UI2DSprite>("IndexPanel/hero").height });
		// Six samples taken 0.1 s apart see only the three frames named below, so the hero cycles
		// through those and not all twelve.
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 6; i++)
		{
			Session.Run("wait 0.1");
			seen.Add(Session.Get<UI2DSprite>("IndexPanel/hero").sprite2D.name);
		}
		Assert.Equal(new HashSet<string> { "11000001_9", "11000001_10", "11000001_11" }, seen);
		// With a negative frame rate, ResetToBeginning starts on 11000001_11, the last frame of
		// that span. The rate is set back to 10 afterwards.
		hero.framesPerSecond = -10;
		Session.Do(hero.ResetToBeginning);
		hero.framesPerSecond = 10;
		Assert.Equal("11000001_11", Session.Get<UI2DSprite>("IndexPanel/hero").sprite2D.name);
	}

	[Fact]
	public void ConfirmDialogAnswersOnceAfterHiding()
	{
		Session.Home();
		DialogManager dialog = UnitySingleton<DialogManager>.Instance;
		List<string> answers = new List<string>();
		// Each answer also records whether the dialog is still shown, which proves it hides before
		// the callback runs.
		dialog.show("T", "C", yes => answers.Add(yes + " " + Session.Shown("DialogManager")));
		Assert.True(Session.Shown("DialogManager/bg/okBtn") && Session.Shown("DialogManager/bg/cancelBtn"));
		Assert.False(Session.Shown("DialogManager/bg/yesBtn"));
		Assert.Equal(new[] { "T", "C", "确定", "取消" }, new[] { Session.Text("DialogManager/bg/title"), Session.Text("DialogManager/bg/context"),
			Session.Text("DialogManager/bg/okBtn/Label"), Session.Text("DialogManager/bg/cancelBtn/Label") });
		// Cancel answers false. The OK tap after it adds nothing because the dialog is already
		// hidden, so every show gets one answer.
		Session.Run("tap DialogManager/bg/cancelBtn", "tap DialogManager/bg/okBtn");

		// Mode 1 with one label shows a single yes button captioned with that label, and it
		// answers true.
		dialog.show("T", "C", yes => answers.Add(yes + " " + Session.Shown("DialogManager")), 1, new[] { "好" });
		Assert.False(Session.Shown("DialogManager/bg/okBtn"));
		Assert.Equal("好", Session.Text("DialogManager/bg/yesBtn/Label"));
		Session.Run("tap DialogManager/bg/yesBtn");
		Assert.Equal(new[] { "False False", "True False" }, answers);
	}

	[Fact]
	public void DiamondsDialogPassesTheToggleBackOrAnswersAtOnce()
	{
		Session.Home();
		DiamondsDialogManager dialog = UnitySingleton<DiamondsDialogManager>.Instance;
		List<string> answers = new List<string>();
		// The callback gets both the answer and the checkbox state.
		dialog.show("T", "C", false, (yes, check) => answers.Add(yes + " " + check));
		Assert.Equal("本次登录不再提示", Session.Text("DiamondsDialogManager/bg/checkBox/Content"));
		Session.Run("tap DiamondsDialogManager/bg/checkBox", "tap DiamondsDialogManager/bg/okBtn");
		// Passing true answers at once with yes and no check, without showing the dialog.
		dialog.show("T", "C", true, (yes, check) => answers.Add(yes + " " + check));
		Assert.False(Session.Shown("DiamondsDialogManager"));
		Assert.Equal(new[] { "True True", "True False" }, answers);
	}

	[Fact]
	public void TipHidesAfterItsTime()
	{
		Session.Home();
		// With these arguments the tip is still up after 1.5 s and gone by 2.1 s.
		UnitySingleton<TipsManager>.Instance.show("hello", 20);
		Session.Run("wait 1.5");
		Assert.Equal("hello", Session.Text("TipsManager/label"));
		Assert.True(Session.Shown("TipsManager"));
		Session.Run("wait 0.6");
		Assert.False(Session.Shown("TipsManager"));
	}

	[Fact]
	public void HomeButtonScalesWhenPressedAndOpensItsPanel()
	{
		Session.Home();
		GameObject button = Session.Find("IndexPanel/settingBtn");
		// Pressing scales the button to 1.05 within 0.3 s, and releasing brings it back to 1; the
		// tap afterwards still opens its panel.
		UICamera.Notify(button, "OnPress", true);
		Session.Run("wait 0.3");
		Assert.Equal(1.05f, button.transform.localScale.x, 3);
		UICamera.Notify(button, "OnPress", false);
		Session.Run("wait 0.3");
		Assert.Equal(1f, button.transform.localScale.x, 3);
		Session.Run("tap IndexPanel/settingBtn");
		Assert.True(Session.Shown("SettingPanel"));
	}
}
