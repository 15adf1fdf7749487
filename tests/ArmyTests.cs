/*
 * Drives the world-war army screen, the rank screen and four world-war dialogs through Session's
 * scripted commands ("tap", "server", "send", "open"). Each test checks what is shown, the label
 * texts, the row counts and the outgoing "->" messages found in the returned output. Open rebuilds
 * the army panel so each test starts from a fresh panel. Troops is the canned troop reply that
 * fills the army tabs, and it has to be run after Open because the panel only exists after the
 * tap. The rank and dialog tests destroy their panels at the end so later tests open new ones.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The army screen and its tabs, the rank screen and the four world-war dialogs.</summary>
public class ArmyTests
{
	/// <summary>
	/// Path prefix under which every army-panel object is addressed; Rows and the tap commands
	/// append to it.
	/// </summary>
	const string Army = "WorldWarPanel/WorldWarArmyPanel/";
	/// <summary>
	/// Canned troop reply: recruited kinds 1 (500) and 2 (40), wounded kind 1 (12), nothing
	/// fighting, and a vacation entry of kind 3 with count 7. The tests expect two recruit rows,
	/// one cure row showing 12, an empty shield tab and one rest row.
	/// </summary>
	const string Troops = "server WorldWar.troop {\"data\":{\"list\":{\"1\":500,\"2\":40},\"wound\":{\"1\":12},\"fight\":{},\"vacation\":{\"type\":1,\"list\":{\"3\":7},\"expire\":100}}}";

	static string Open()
	{
		// Home is given the tap on the index world-war button, so the world-war panel is open
		// before the army panel is looked up.
		Session.Home("tap IndexPanel/worldWarBtn");
		// If an army panel already exists it is destroyed, so the next tap builds a new one and
		// sends exactly one troop request; the first test counts that request.
		GameObject army = Session.Find("WorldWarPanel").transform.Find("WorldWarArmyPanel")?.gameObject;
		if (army != null) Object.Destroy(army);
		// The output is returned so callers can search it for the "-> WorldWar.troop" request.
		return Session.Run("tap WorldWarPanel/menu/btnList/btn1");
	}

	/// <summary>
	/// A list's rows are the direct children of its grid, so childCount is the row count.
	/// </summary>
	static int Rows(string list) { return Session.Find(Army + list).transform.childCount; }

	[Fact]
	public void TroopReplyFillsTheTabsAndFinishRedrawsOnlyItsTab()
	{
		Assert.Single(Regex.Matches(Open(), "-> WorldWar.troop"));
		// Before any troop reply, no tab shows its selection sign.
		for (int i = 1; i <= 4; i++) Assert.False(Session.Shown(Army + "ScrollView2/bottomGrid/bottomItem" + i + "/selectSign"));
		Session.Run(Troops);
		// After the reply the recruit tab is the active one, and its grid has one row per kind in
		// "list", which is two here.
		Assert.Equal(new[] { true, false }, new[] { Session.Shown(Army + "recruitPanel"), Session.Shown(Army + "curePanel") });
		Assert.Equal(2, Rows("recruitPanel/grid"));
		Assert.True(Session.Shown(Army + "ScrollView2/bottomGrid/bottomItem1/selectSign"));
		Session.Run("tap " + Army + "ScrollView2/bottomGrid/bottomItem2");
		Assert.Equal(new[] { false, true, false }, new[] { Session.Shown(Army + "recruitPanel"), Session.Shown(Army + "curePanel"), Session.Shown(Army + "ScrollView2/bottomGrid/bottomItem1/selectSign") });
		Assert.Equal("Lv.1步兵", Session.Text(Army + "curePanel/ScrollView/grid/item(Clone)/titleTxt"));
		Assert.Equal("12", Session.Text(Army + "curePanel/ScrollView/grid/item(Clone)/numTxt2"));
		Session.Run("tap " + Army + "ScrollView2/bottomGrid/bottomItem3");
		// The shield tab reads the "fight" map; it is empty in Troops, so the grid has no rows.
		Assert.Equal(0, Rows("shieldPanel/ScrollView/grid"));
		Session.Run("tap " + Army + "ScrollView2/bottomGrid/bottomItem4");
		Assert.Equal("Lv.1弓兵", Session.Text(Army + "restPanel/ScrollView/grid/item(Clone)/titleTxt"));

		// A finish of type 3 asks for troops again. The new reply has no vacation key, yet the
		// rest tab keeps its one row, so that finish does not redraw the rest tab.
		Assert.Contains("-> WorldWar.troop {}", Session.Run("server WorldWar.finish {\"data\":{\"type\":3}}"));
		Session.Run("server WorldWar.troop {\"data\":{\"list\":{},\"wound\":{},\"fight\":{}}}");
		Assert.Equal(1, Rows("restPanel/ScrollView/grid"));
		// A finish of type 5 followed by the same reply leaves the rest tab empty, so this finish
		// type redraws it.
		Session.Run("server WorldWar.finish {\"data\":{\"type\":5}}", "server WorldWar.troop {\"data\":{\"list\":{},\"wound\":{},\"fight\":{}}}");
		Assert.Equal(0, Rows("restPanel/ScrollView/grid"));
		Session.Run("tap " + Army + "closeBtn");
		Assert.False(Session.Shown("WorldWarPanel/WorldWarArmyPanel"));
	}

	[Fact]
	public void SliderRowsStepByOnePercentOfTheirMaximum()
	{
		Open();
		Session.Run(Troops);
		string row = Army + "recruitPanel/grid/item(Clone)/sliderItem/";
		// The first recruit row has a maximum of 500, so one percent is 5: add, add, sub gives 10
		// then 5. numTxt2 keeps showing the maximum.
		Session.Run("tap " + row + "addBtn", "tap " + row + "addBtn", "tap " + row + "subBtn");
		Assert.Equal(new[] { "5", "500" }, new[] { Session.Text(row + "numTxt1"), Session.Text(row + "numTxt2") });
		Session.Run("tap " + Army + "ScrollView2/bottomGrid/bottomItem2");
		string cure = Army + "curePanel/ScrollView/grid/item(Clone)/";
		// The cure row's maximum is 12, so one percent is 0.12. Five taps add 0.6, which is shown
		// as 1 rather than 5.
		for (int i = 0; i < 5; i++) Session.Run("tap " + cure + "addBtn");
		Assert.Equal(new[] { "1", "12" }, new[] { Session.Text(cure + "numTxt1"), Session.Text(cure + "numTxt2") });
	}

	[Fact]
	public void FireButtonAsksThenDismisses()
	{
		Open();
		Session.Run(Troops);
		string row = Army + "recruitPanel/grid/item(Clone)/";
		// One add step sets the row to 5, and the fire button puts that count into the confirm
		// text.
		Session.Run("tap " + row + "sliderItem/addBtn", "tap " + row + "fireBtn");
		Assert.Equal("确定将 Lv1步兵: 5 解雇吗?", Session.Text("DialogManager/bg/context"));
		// Cancel closes the dialog without sending anything. Only OK sends dismiss with
		// "kind:count", here "1:5".
		Assert.DoesNotContain("->", Session.Run("tap DialogManager/bg/cancelBtn"));
		Session.Run("tap " + row + "fireBtn");
		Assert.Contains("-> WorldWar.dismiss {\"data\":\"1:5\"}", Session.Run("tap DialogManager/bg/okBtn"));
	}

	[Fact]
	public void RankTabsMarkTheirSignAndCloseHides()
	{
		Session.Home("open panles/WorldWarRankPanel");
		string tabs = "WorldWarRankPanel/ScrollView2/bottomGrid/";
		// The rank panel starts with no tab selected until a show message names one.
		for (int i = 1; i <= 4; i++) Assert.False(Session.Shown(tabs + "bottomItem" + i + "/selectSign"));
		Session.Run("send WorldWarRankPanel show 2");
		Assert.Equal(new[] { false, true }, new[] { Session.Shown(tabs + "bottomItem1/selectSign"), Session.Shown(tabs + "bottomItem2/selectSign") });
		Session.Run("tap " + tabs + "bottomItem4");
		Assert.Equal(new[] { false, true }, new[] { Session.Shown(tabs + "bottomItem2/selectSign"), Session.Shown(tabs + "bottomItem4/selectSign") });
		Session.Run("tap WorldWarRankPanel/closeBtn");
		Assert.False(Session.Shown("WorldWarRankPanel"));
		// The panel is destroyed because close only hides it, and later tests open it again.
		Object.Destroy(Session.Find("WorldWarRankPanel"));
	}

	[Fact]
	public void DialogsShowTheirTextsHideAndLog()
	{
		// All four dialogs are opened in one Home call and stay open together, so each one's
		// buttons can be tapped in turn.
		Session.Home("open panles/WorldWarBuyringPanel", "open panles/WorldWarRecallPanel", "open panles/WorldWarAppointmentPanel", "open panles/WorldWarAttackPanel");
		Assert.Equal(new[] { "购买护盾", "确定" }, new[] { Session.Text("WorldWarBuyringPanel/Text1"), Session.Text("WorldWarBuyringPanel/okBtn/okTxt") });
		// These buttons only log the tapped GameObject, so the test looks for its name in the
		// output instead of a sent message.
		Assert.Contains("okBtn (UnityEngine.GameObject)", Session.Run("tap WorldWarBuyringPanel/okBtn"));
		Session.Run("tap WorldWarBuyringPanel/cancelBtn", "tap WorldWarAppointmentPanel/closeBtn");
		Assert.False(Session.Shown("WorldWarBuyringPanel") || Session.Shown("WorldWarAppointmentPanel"));
		Assert.Contains("addBtn (UnityEngine.GameObject)", Session.Run("tap WorldWarRecallPanel/slider/addBtn"));
		Assert.Contains("subBtn (UnityEngine.GameObject)", Session.Run("tap WorldWarRecallPanel/slider/subBtn"));
		Session.Run("tap WorldWarRecallPanel/closeBtn");
		Assert.False(Session.Shown("WorldWarRecallPanel"));
		Assert.Contains("addBtn (UnityEngine.GameObject)", Session.Run("tap WorldWarAttackPanel/resourceTxt/addBtn"));
		foreach (string name in new[] { "WorldWarBuyringPanel", "WorldWarRecallPanel", "WorldWarAppointmentPanel", "WorldWarAttackPanel" })
			Object.Destroy(Session.Find(name));
	}
}
