/*
 * Drives the recruit panel: the tier arrows, the search buttons and their prices, the found heroes
 * and the confirm panel, the keep list with its paid places, the heroes' jumps, and the
 * RecuitShowPanel reveal. Open reaches the home screen with a role reply, sets the adventure id
 * that chooses the highest unlocked tier, and taps the recruit button, which sends
 * RoleScout.getinfo. Info is the canned getinfo reply most tests run right after Open, and server
 * replies are run after the tap that would send their request. Tests that change shared data, such
 * as the scout table or the signed list, put it back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>The recruit screen, its keep list, confirm and OK panels, and the reveal.</summary>
public class RecruitTests
{
	/// <summary>
	/// Canned reply: two free normal searches, no pro searches, a pro expiry three seconds ahead of
	/// the session clock, two keep places with one hero kept, and found heroes in slots 1 and 2
	/// with slot 3 empty.
	/// </summary>
	const string Info = "server RoleScout.getinfo {\"data\":{\"normalNum\":2,\"proNum\":0,\"proExpire\":1003,\"storageMax\":2,\"hero1\":11000001,\"hero2\":11000005,\"hero3\":0,\"sign\":[],\"storage\":{\"1\":11000002}}}";

	static string Open(int adventure = 0, string role = Session.Role)
	{
		Session.Home(role);
		// The adventure id is set after Home and before the tap, so the panel reads it when it
		// opens.
		Session.Data.adventure.id = adventure;
		return Session.Run("tap IndexPanel/recuitBtn");
	}

	[Fact]
	public void OpensOnTheHighestUnlockedTierAndShowsTheReply()
	{
		// With adventure id 12 the panel opens on the elite tier.
		Assert.Contains("-> RoleScout.getinfo {}", Open(12));
		Assert.Equal(new[] { "精英招募", "金币招募中阶武将\n钻石招募高阶武将" }, new[] { Session.Text("RecuitPanel/recuiteTypeTxt"), Session.Text("RecuitPanel/descTxt") });
		Session.Run(Info);
		// normalNum 2 makes the first search free and shows its count. proNum 0 gives the second
		// search a price of 50 and a countdown to proExpire.
		Assert.Equal(new[] { "免费", "50", "免费次数:2", "00:00:03后免费" }, new[] { Session.Text("RecuitPanel/RecuitBtn1/price1"),
			Session.Text("RecuitPanel/RecuitBtn2/price2"), Session.Text("RecuitPanel/cdTxt1"), Session.Text("RecuitPanel/cdTxt2") });
		Assert.Equal(new[] { "[FFFFFF]士兵[-]", "[ff8c26]刺客[-]", "" }, new[] { Session.Text("RecuitPanel/hero1/nameTxt"), Session.Text("RecuitPanel/hero2/nameTxt"), Session.Text("RecuitPanel/hero3/nameTxt") });
		Assert.True(Session.Shown("RecuitPanel/hero3/emptySign"));
		Transform keep = Session.Find("RecuitPanel/KeepList/grid").transform;
		List<string> slots = new List<string>();
		for (int i = 0; i < keep.childCount; i++)
		{
			RecuitHeroItem item = keep.GetChild(i).GetComponent<RecuitHeroItem>();
			// Each keep slot is sorted as locked, kept (by its name text) or empty.
			slots.Add(item.isLock ? "lock" : item.isKeep ? item.nameTxt.text : "empty");
		}
		// storageMax 2 gives one kept slot and one empty slot; the other three of the five are
		// locked.
		Assert.Equal(new[] { "[01e402]骑士[-]", "empty", "lock", "lock", "lock" }, slots);
		Session.Run("wait 1");
		Assert.Equal("00:00:02后免费", Session.Text("RecuitPanel/cdTxt2"));
		Session.Run("wait 1");
		// When the countdown reaches zero, the text shows a free count of 0 instead of a time.
		Assert.Equal("免费次数:0", Session.Text("RecuitPanel/cdTxt2"));
	}

	[Fact]
	public void ArrowsBrowseTheTiersInOrder()
	{
		// The table gives its rows highest tier first, an order in which the first higher tier
		// found is not the next one.
		Hashtable table = CacheData.Instance.ScoutInfo, rows = (Hashtable)table.Clone();
		// Each key gets a row in descending unlock level, so the arrows cannot just take the first
		// higher tier in table order.
		object[] keys = table.Keys.Cast<object>().ToArray();
		scout_info[] tiers = table.Values.Cast<scout_info>().OrderByDescending(tier => tier.unlock_level).ToArray();
		for (int i = 0; i < keys.Length; i++) table[keys[i]] = tiers[i];
		try
		{
			// The role is raised from level 6 to 7, which unlocks the elite tier but not the one
			// at level 10.
			Open(0, Session.Role.Replace("\"level\":6", "\"level\":7"));
			Session.Run("tap RecuitPanel/leftBtn");
			Assert.Equal("普通招募", Session.Text("RecuitPanel/recuiteTypeTxt"));
			Session.Run("tap RecuitPanel/RightBtn");
			Assert.Equal("精英招募", Session.Text("RecuitPanel/recuiteTypeTxt"));
			Session.Run("tap RecuitPanel/RightBtn");
			Assert.Equal("精英招募", Session.Text("RecuitPanel/recuiteTypeTxt"));
			// A third tier that is still locked keeps the panel on elite and shows the unlock
			// level as a tip.
			Assert.Equal("领主等级达到10级开启", Session.Text("TipsManager/label"));
			Session.Run("tap RecuitPanel/leftBtn");
			Assert.Equal("普通招募", Session.Text("RecuitPanel/recuiteTypeTxt"));
		}
		finally
		{
			// The original rows are put back even if an assertion fails, because
			// CacheData.Instance is shared by later tests.
			foreach (DictionaryEntry row in rows) table[row.Key] = row.Value;
		}
	}

	[Fact]
	public void SearchAsksFirstWhileAGoodHeroIsOnShow()
	{
		Open();
		Session.Run("server RoleScout.getinfo {\"data\":{\"normalNum\":0,\"proNum\":1,\"hero1\":11000001,\"hero2\":11000002,\"hero3\":0,\"sign\":[],\"storage\":{}}}");
		// With no free normal searches the first button shows its price of 5000.
		Assert.Equal("5000", Session.Text("RecuitPanel/RecuitBtn1/price1"));
		// With no good hero on show, the pro search is sent at once as type 2.
		Assert.Contains("-> RoleScout.search {\"level\":2,\"type\":2}", Session.Run("tap RecuitPanel/RecuitBtn2"));
		Session.Run("server RoleScout.search {\"data\":{\"normalNum\":0,\"proNum\":0,\"proExpire\":2000,\"hero1\":11000004,\"hero2\":0,\"hero3\":0}}");
		Assert.Equal(new[] { "50", "[d200ff]法师[-]" }, new[] { Session.Text("RecuitPanel/RecuitBtn2/price2"), Session.Text("RecuitPanel/hero1/nameTxt") });
		// The hero now in slot 1 has epic or higher quality, so the normal search asks first.
		// Cancel sends nothing, and OK sends the search as type 1.
		Assert.DoesNotContain("->", Session.Run("tap RecuitPanel/RecuitBtn1"));
		Assert.Equal("当前有史诗及以上品质的武将未招募,确定重新搜索吗?", Session.Text("DialogManager/bg/context"));
		Assert.DoesNotContain("->", Session.Run("tap DialogManager/bg/cancelBtn"));
		Session.Run("tap RecuitPanel/RecuitBtn1");
		Assert.Contains("-> RoleScout.search {\"level\":2,\"type\":1}", Session.Run("tap DialogManager/bg/okBtn"));
	}

	[Fact]
	public void FoundHeroesAreSignedKeptOrReleased()
	{
		Open();
		// Tapping a found hero opens the confirm panel, where keep, release and sign each send
		// their message with the hero id.
		Session.Run(Info, "tap RecuitPanel/hero2");
		Assert.Equal("[ff8c26]刺客[-]", Session.Text("RecuitPanel/ConfirmPanel/nameTxt"));
		Assert.Contains("-> RoleScout.save {\"id\":11000005}", Session.Run("tap RecuitPanel/ConfirmPanel/keepBtn"));
		Session.Run("tap RecuitPanel/hero1");
		Assert.Contains("-> RoleScout.cancel {\"id\":11000001}", Session.Run("tap RecuitPanel/ConfirmPanel/releaseBtn"));
		Session.Run("tap RecuitPanel/hero2");
		Assert.Contains("-> RoleScout.sign {\"id\":11000005}", Session.Run("tap RecuitPanel/ConfirmPanel/signBtn"));
		Assert.Equal("[ff8c26]刺客[-]", Session.Text("RecuitPanel/recuitOk/nameTxt"));
		// The sign reply marks hero 2 as signed and empties slot 1. With storageMax 3 the keep
		// list holds five items.
		Session.Run("server RoleScout.sign {\"data\":{\"normalNum\":2,\"proNum\":1,\"storageMax\":3,\"hero1\":0,\"hero2\":11000005,\"hero3\":0,\"sign\":[11000005],\"storage\":{\"1\":11000002,\"2\":11000003}}}");
		Assert.True(Session.Shown("RecuitPanel/hero2/signSign") && Session.Shown("RecuitPanel/hero1/emptySign"));
		Assert.Equal(5, Session.Get<RecuitHeroList>("RecuitPanel/KeepList").Length());
		// A signed hero no longer opens the confirm panel.
		Assert.DoesNotContain("->", Session.Run("tap RecuitPanel/hero2"));
		Assert.False(Session.Shown("RecuitPanel/ConfirmPanel"));
	}

	[Fact]
	public void KeepListOpensKeptHeroesAndBuysPlaces()
	{
		Open();
		Session.Run(Info, "tap RecuitPanel/KeepList/grid/item(Clone)");
		Assert.True(Session.Shown("RecuitPanel/ConfirmPanel"));
		// A kept hero opens the confirm panel without the keep button.
		Assert.False(Session.Shown("RecuitPanel/ConfirmPanel/keepBtn"));
		Session.Run("tap RecuitPanel/ConfirmPanel/closeBtn");
		Transform grid = Session.Find("RecuitPanel/KeepList/grid").transform;
		// The fifth slot is tapped through its Transform, because every slot has the same name
		// item(Clone).
		Shell.Tap(grid.GetChild(4).gameObject);
		Assert.Equal("花费钻石开启一个保留位置吗?", Session.Text("DiamondsDialogManager/bg/context"));
		Assert.Contains("-> RoleScout.buyPlace {}", Session.Run("tap DiamondsDialogManager/bg/okBtn"));
		Session.Run("server RoleScout.buyPlace {\"data\":{\"storageMax\":5}}");
		// storageMax 5 unlocks the fifth slot and gives a grid of six items.
		Assert.Equal(6, grid.childCount);
		Assert.False(grid.GetChild(4).GetComponent<RecuitHeroItem>().isLock);
	}

	[Fact]
	public void HeroesTakeTurnsToJumpAndReturnGoesHome()
	{
		Open();
		// After 5.1 seconds only hero 1 is in the air; 5 seconds later hero 2 jumps and hero 1 is
		// back at 0.
		Session.Run(Info, "wait 5.1");
		Transform model1 = Session.Find("RecuitPanel/hero1/avatar/model").transform, model2 = Session.Find("RecuitPanel/hero2/avatar/model").transform;
		Assert.True(model1.localPosition.y > 0 && model2.localPosition.y == 0);
		Session.Run("wait 5");
		Assert.True(model2.localPosition.y > 0 && model1.localPosition.y == 0);
		Session.Run("tap RecuitPanel/returnBtn");
		Assert.False(Session.Shown("RecuitPanel"));
		Assert.True(Session.Shown("IndexPanel"));
	}

	[Fact]
	public void RevealShowsOneHeroOrSeveralAndClosesOnTaps()
	{
		Session.Home("open panles/RecuitShowPanel");
		RecuitShowPanel panel = Session.Get<RecuitShowPanel>("RecuitShowPanel");
		int ended = 0;
		// The show callback runs once after the first tap on the grid of three and once when the
		// panel closes, so ended counts 1 and then 2.
		Session.Do(() => panel.show(JsonMapper.ToObject("{\"11000001\":1,\"11000002\":0,\"11000003\":1}"), () => ended++));
		Transform grid = Session.Find("RecuitShowPanel/grid").transform;
		Session.Run("wait 0.5");
		// Half a second in, the first item shows its pan while the third does not yet show its pan
		// or its new sign.
		Assert.Equal(new[] { true, false, false }, new[] { grid.GetChild(0).Find("pan").gameObject.activeSelf, grid.GetChild(2).Find("pan").gameObject.activeSelf, grid.GetChild(2).Find("newSign").gameObject.activeSelf });
		Session.Run("tap RecuitShowPanel/black");
		Assert.Equal(new[] { 3, 1 }, new[] { grid.childCount, ended });
		RecuitShowHeroItem soldier = grid.GetChild(0).GetComponent<RecuitShowHeroItem>();
		// The common soldier shows neither ring.
		Assert.False(soldier.ring.gameObject.activeSelf || soldier.heroRing.gameObject.activeSelf);
		Assert.Equal("[00e4ff]弓手[-]", grid.GetChild(2).GetComponent<RecuitShowHeroItem>().heroName.text);
		Session.Run("tap RecuitShowPanel/black", "tap RecuitShowPanel/black");
		Assert.False(Session.Shown("RecuitShowPanel"));
		Assert.Equal(2, ended);

		// A single hero shows the superLight first; after 3 seconds the light is gone and the name
		// and talk text are shown.
		Session.Do(() => panel.show(JsonMapper.ToObject("{\"11000007\":0}"), () => ended++));
		Assert.True(Session.Shown("RecuitShowPanel/superLight"));
		Session.Run("wait 3");
		Assert.Equal(new[] { "[ffc926]龙骑士[-]", "为了荣耀!" }, new[] { Session.Text("RecuitShowPanel/hero/heroName"), Session.Text("RecuitShowPanel/hero/talkTxt") });
		Assert.False(Session.Shown("RecuitShowPanel/superLight"));

		// The signed list is set only for this show and cleared at once, because Session.Data is
		// shared.
		Session.Data.recuit.sign = JsonMapper.ToObject("[11000001]");
		Session.Do(() => panel.show(JsonMapper.ToObject("{\"11000001\":1}"), () => ended++));
		Session.Data.recuit.sign = null;
		Session.Run("wait 1");
		Assert.Equal("[FFFFFF]士兵[-]", Session.Text("RecuitShowPanel/hero/heroName"));

		// showSummonTxt needs an active panel. The text for 10 and 3 shows 30, and after one
		// second the sprite rests at x -10.
		Session.Do(() => { panel.gameObject.SetActive(true); panel.showSummonTxt(10, 3); });
		Session.Run("wait 1");
		Assert.Equal(new[] { "30", "-10.0" }, new[] { Session.Text("RecuitShowPanel/summonSp/summonTxt"), Session.Find("RecuitShowPanel/summonSp").transform.localPosition.x.ToString("0.0") });
	}
}
