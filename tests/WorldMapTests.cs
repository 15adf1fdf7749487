/*
 * Tests the world-war map by feeding server messages to the shell and inspecting the floor's
 * children. Tiles are named "x|y" in world points, troops are named by path id with "_0" and "_1"
 * endpoints, and cities, levels and flags are prefab clones under their tiles. Helpers read the
 * expected terrain from CacheData's area landform strings, count the tiles and count the 10-wide
 * Vectrosity lines. Each test then compares what the map draws with the data it was fed. The last
 * test calls WorldWarData's conversions directly.
 */
using UnityEngine;
using Vectrosity;
using Xunit;

/// <summary>The world-war screen, its map, the tile panels and the map data.</summary>
public class WorldMapTests
{
	const string Map = "WorldWarPanel/WorldWar/";
	/// <summary>
	/// Home is 25,50. The list is keyed by area "ax|ay" and then by a tile inside it, so area 3|3
	/// tile 5|10 is point 25|50 and area 2|3 tile 10|9 is point 20|49. The path runs troop 7 from
	/// 25,50 to 28,52, starting at 970 for 60 s.
	/// </summary>
	const string Info = "server WorldWar.getinfo {\"data\":{\"x\":25,\"y\":50,\"list\":{\"3|3\":{\"5|10\":\"8,u1,Ann,3,ABC\",\"6|10\":\"4,1,1\",\"8|10\":\"5,2,0\"},\"2|3\":{\"10|9\":\"8,u2,Bob,2,XYZ\"}},\"path\":[\"7,25,50,28,52,970,60,u1,saber\"]}}";

	static string Open()
	{
		// Tap, hide and tap make one fresh open, and Info answers the getinfo that open sends.
		return Session.Home("tap IndexPanel/worldWarBtn", "send UI Root hideWorldWarPanel", "tap IndexPanel/worldWarBtn", Info);
	}

	static string Terrain(string area, int tx, int ty)
	{
		// landform_id is split by '|' into rows chosen by tx, then by ',' with ty, both 1-based,
		// and "map" is prefixed to give the sprite name.
		return "map" + ((wow_map)CacheData.Instance.WowMapList[area]).landform_id.Split('|')[tx - 1].Split(',')[ty - 1];
	}

	static int Tiles()
	{
		Transform floor = Session.Find(Map + "floor").transform;
		int count = 0;
		// Only names holding "|" are tiles, so troops, their endpoints and the selfPos marker are
		// not counted.
		for (int i = 0; i < floor.childCount; i++) if (floor.GetChild(i).name.Contains("|")) count++;
		return count;
	}

	/// <summary>The map's lines, 10 wide.</summary>
	static int Lines() { return VectorLine.lines.FindAll(line => line.lineWidth == 10f).Count; }

	static string Sprite(string path) { return Session.Get<UISprite>(Map + path).spriteName; }

	[Fact]
	public void GetinfoBuildsTheWindowAroundHome()
	{
		// The window spans x 20 to 30 and y 43 to 56 around home 25|50, which is 11 by 14 tiles.
		// Corner 20|43 lies in area 2|3 and corner 30|56 in area 3|3.
		Assert.Contains("-> WorldWar.getinfo {}", Open());
		Assert.Equal(11 * 14, Tiles());
		Assert.Equal(Terrain("2|3", 10, 3), Sprite("floor/20|43"));
		Assert.Equal(Terrain("3|3", 10, 16), Sprite("floor/30|56"));
		Assert.Equal(new[] { "map4", "1", "icon1" }, new[] { Sprite("floor/26|50"), Session.Text(Map + "floor/26|50/levelPrefab(Clone)/Label"), Sprite("floor/26|50/flagPrefab(Clone)") });
		Assert.Null(Session.Find(Map + "floor/28|50").transform.Find("flagPrefab(Clone)"));
		Assert.Equal(new[] { Terrain("3|3", 5, 10), "blue", "3", "ABC", "Ann", "label-blue" }, new[] { Sprite("floor/25|50"), Sprite("floor/25|50/cityPrefab(Clone)"),
			Session.Text(Map + "floor/25|50/cityPrefab(Clone)/levelTxt"), Session.Text(Map + "floor/25|50/cityPrefab(Clone)/shortTxt"),
			Session.Text(Map + "floor/25|50/cityPrefab(Clone)/nameSp/nameTxt"), Sprite("floor/25|50/cityPrefab(Clone)/shortTxt/shortSp") });
		Assert.Equal(new[] { "red", "Bob" }, new[] { Sprite("floor/20|49/cityPrefab(Clone)"), Session.Text(Map + "floor/20|49/cityPrefab(Clone)/nameSp/nameTxt") });
		Transform floor = Session.Find(Map + "floor").transform;
		// The last child sits on the home tile: columns are 80 pixels and rows 68 counted from
		// 20|43, so 25|50 gives 80 × 5 + 40 = 440 and −68 × 7 = −476.
		Assert.Equal(new Vector3(440, -476, 0), floor.GetChild(floor.childCount - 1).localPosition);
		Transform from = Session.Find(Map + "floor/7_0").transform, to = Session.Find(Map + "floor/7_1").transform;
		// The server time is 1000, 30 s into troop 7's 60 s run from 970, so the troop stands
		// halfway between its endpoints.
		Assert.True(Vector3.Distance(Session.Find(Map + "floor/7").transform.localPosition, (from.localPosition + to.localPosition) / 2) < 1);
		Assert.Equal(1, Lines());
	}

	[Fact]
	public void DraggingRecyclesEdgeTilesAndLoadRedraws()
	{
		Open();
		// Dragging 180 pixels left shifts the window two columns east to x 22 to 32, keeps 154
		// tiles and sends a load request. New tile 32|56 is area 4|3 tile 2|16 at (80 × 12 + 40,
		// −68 × 13).
		string output = Session.Run("drag " + Map + "floor/27|51 -180 0");
		Assert.Contains("-> WorldWar.load", output);
		Assert.Equal(11 * 14, Tiles());
		Assert.Throws<System.ArgumentException>(() => Session.Find(Map + "floor/20|43"));
		Assert.Equal(Terrain("4|3", 2, 16), Sprite("floor/32|56"));
		Assert.Equal(new Vector3(80 * 12 + 40, -13 * 68, 0), Session.Find(Map + "floor/32|56").transform.localPosition);
		// After the load reply the earlier home city and troop 7 are gone, and troop 8 holds the
		// only line. Tile 31|50 comes from area 4|3 tile 1|10.
		Session.Run("server WorldWar.load {\"data\":{\"list\":{\"4|3\":{\"1|10\":\"4,3,0\"}},\"path\":[\"8,30,50,31,50,1000,60,u2,saber\"]}}");
		Assert.Equal(new[] { "map4", "3" }, new[] { Sprite("floor/31|50"), Session.Text(Map + "floor/31|50/levelPrefab(Clone)/Label") });
		Assert.Null(Session.Find(Map + "floor/25|50").transform.Find("cityPrefab(Clone)"));
		Assert.Throws<System.ArgumentException>(() => Session.Find(Map + "floor/7"));
		Assert.NotNull(Session.Find(Map + "floor/8"));
		Assert.Equal(1, Lines());
	}

	[Fact]
	public void TilesOpenTheirPanels()
	{
		Open();
		// Tapping a tile sends its coordinates as floats. A type 2 reply with the player's own uid
		// opens the own panel, and another uid opens the other panel, whose name joins uname and
		// lname with a space.
		Assert.Contains("-> WorldWar.tile {\"x\":26.0,\"y\":50.0}", Session.Run("tap " + Map + "floor/26|50"));
		Session.Run("server WorldWar.tile {\"data\":{\"type\":2,\"x\":26,\"y\":50,\"id\":1,\"uid\":\"u1\",\"role_name\":\"Ann\"}}");
		Assert.Equal(new[] { "Ann", "Lv.1", "农田", "X:26 Y:50" }, new[] { Session.Text(Map + "WorldWarOwnPanel/bg/ownerTxt"),
			Session.Text(Map + "WorldWarOwnPanel/bg/levelTxt"), Session.Text(Map + "WorldWarOwnPanel/bg/nameTxt"), Session.Text(Map + "WorldWarOwnPanel/bg/posTxt") });
		Session.Run("tap " + Map + "WorldWarOwnPanel/bg/closeBtn", "tap " + Map + "floor/20|49",
			"server WorldWar.tile {\"data\":{\"type\":2,\"x\":20,\"y\":49,\"uid\":\"u2\",\"role_name\":\"Bob\",\"num\":2,\"uname\":\"XYZ\",\"lname\":\"North\"}}");
		Assert.False(Session.Shown(Map + "WorldWarOwnPanel"));
		Assert.Equal(new[] { "Bob", "Lv.2", "XYZ North" }, new[] { Session.Text(Map + "WorldWarOtherPanel/bg/ownerTxt"), Session.Text(Map + "WorldWarOtherPanel/bg/levelTxt"), Session.Text(Map + "WorldWarOtherPanel/bg/nameTxt") });
		// A type 1 reply opens the castle panel.
		Session.Run("server WorldWar.tile {\"data\":{\"type\":1,\"x\":20,\"y\":49}}");
		Assert.True(Session.Shown(Map + "WorldWarCastlePanel"));
		// 27|50 is not in Info, so the tap sends nothing and opens the remove panel, whose OK
		// sends a move with integer coordinates.
		Assert.DoesNotContain("->", Session.Run("tap " + Map + "floor/27|50"));
		Assert.Equal("X:27 Y:50", Session.Text(Map + "WorldWarRemovePanel/bg/posTxt"));
		Assert.Contains("-> WorldWar.move {\"x\":27,\"y\":50}", Session.Run("tap " + Map + "WorldWarRemovePanel/bg/okBtn"));
	}

	[Fact]
	public void ServerPushesMoveHoldIdleAndPaths()
	{
		Open();
		// A move for the player's own uid loads around the target and shifts the city and its
		// level to 27|52. It also updates selfPos and its marker. The floor then slides to (50 −
		// 600, −176 + 612), the same rule the later recentring checks follow.
		string output = Session.Run("server WorldWar.move {\"data\":{\"fx\":25,\"fy\":50,\"tx\":27,\"ty\":52,\"uid\":\"u1\",\"role_name\":\"Ann\",\"uname\":\"ABC\",\"level\":4}}");
		Assert.Contains("-> WorldWar.load {\"x\":27,\"y\":52}", output);
		Assert.Null(Session.Find(Map + "floor/25|50").transform.Find("cityPrefab(Clone)"));
		Assert.Equal("4", Session.Text(Map + "floor/27|52/cityPrefab(Clone)/levelTxt"));
		Assert.Equal(new Vector2(27, 52), Session.Data.worldWar.selfPos);
		Assert.Equal(Session.Find(Map + "floor/27|52").transform.localPosition, Session.Find(Map + "floor/selfPos").transform.localPosition);
		Session.Run("wait 0.6");
		Assert.Equal(new Vector3(-550, 436, 0), Session.Find(Map + "floor").transform.localPosition);

		// A hold by the role's own union g1 shows icon2 and one by another union shows icon3. An
		// idle with num 0 removes the flag.
		Session.Run("server WorldWar.hold {\"data\":{\"x\":28,\"y\":50,\"uid\":\"u3\",\"union_id\":\"g1\"}}", "server WorldWar.hold {\"data\":{\"x\":29,\"y\":50,\"uid\":\"u3\",\"union_id\":\"g2\"}}");
		Assert.Equal(new[] { "icon2", "icon3" }, new[] { Sprite("floor/28|50/flagPrefab(Clone)"), Sprite("floor/29|50/flagPrefab(Clone)") });
		Session.Run("server WorldWar.idle {\"data\":{\"x\":28,\"y\":50,\"num\":0}}");
		Assert.Null(Session.Find(Map + "floor/28|50").transform.Find("flagPrefab(Clone)"));

		// Resending the role resets the server time to 1000, and after the 30 s wait troop 9
		// (start 1020, run 20) is halfway. Ten more seconds bring it to its end.
		Session.Run(Session.Role, "wait 30", "server WorldWar.path {\"data\":{\"id\":9,\"fx\":25,\"fy\":50,\"tx\":25,\"ty\":48,\"start_time\":1020,\"run_time\":20,\"uid\":\"u1\",\"model\":\"saber\"}}");
		Assert.Equal(2, Lines());
		Assert.Equal(BaseAvatar.Direct.right, Session.Get<BaseAvatar>(Map + "floor/9").changeDirect);
		Vector3 from = Session.Find(Map + "floor/9_0").transform.localPosition, to = Session.Find(Map + "floor/9_1").transform.localPosition;
		Transform troop = Session.Find(Map + "floor/9").transform;
		Assert.True(Vector3.Distance((from + to) / 2, troop.localPosition) < 1);
		Session.Run("wait 10");
		Assert.True(Vector3.Distance(to, troop.localPosition) < 1);
		Session.Run("server WorldWar.pathcls {\"data\":{\"id\":9}}");
		Assert.Equal(1, Lines());
		Assert.Throws<System.ArgumentException>(() => Session.Find(Map + "floor/9_0"));
	}

	[Fact]
	public void CitySignPointsHomeAndTroopsAreFollowed()
	{
		Open();
		// Dragging 800 pixels puts home off screen, and the sign shows a distance above 5 km.
		// Tapping the sign recentres on 25|50 at (50 − 440, −176 + 476) and hides the sign.
		Session.Run("drag " + Map + "floor/27|51 -800 0", "wait 0.2");
		Assert.True(Session.Shown(Map + "citySp"));
		Assert.EndsWith("km", Session.Text(Map + "citySp/disTxt"));
		Assert.True(float.Parse(Session.Text(Map + "citySp/disTxt").Replace("km", ""), System.Globalization.CultureInfo.InvariantCulture) > 5);
		Session.Run("server WorldWar.move {\"data\":{\"fx\":20,\"fy\":49,\"tx\":21,\"ty\":49,\"uid\":\"u2\",\"role_name\":\"Bob\"}}", "wait 1");
		Assert.True(Session.Shown(Map + "citySp"));
		Session.Run("tap " + Map + "citySp", "wait 1");
		Assert.Equal(new Vector3(-390, 300, 0), Session.Find(Map + "floor").transform.localPosition);
		Assert.False(Session.Shown(Map + "citySp"));

		// Tapping troop 7 follows it. By the end of its run at 1030 it reaches 28|52, so the floor
		// lands on (50 − 680, −176 + 612).
		Session.Run("tap " + Map + "floor/7", "wait 31");
		Assert.Equal(new Vector3(-630, 436, 0), Session.Find(Map + "floor").transform.localPosition);
	}

	[Fact]
	public void ScreenButtonsSlideGoHomeAndLog()
	{
		Open();
		Transform list = Session.Find("WorldWarPanel/orderTxtList").transform, arrow = Session.Find("WorldWarPanel/hideBtn1/arrow").transform;
		Assert.Equal(-1f, arrow.localScale.x);
		// hideBtn1 slides the order list to x −522 and flips the arrow, and a second tap restores
		// both. hideBtn2 moves the menu to x 360.
		Session.Run("tap WorldWarPanel/hideBtn1", "wait 0.3");
		Assert.Equal(new[] { -522f, 1f }, new[] { list.localPosition.x, arrow.localScale.x });
		Session.Run("tap WorldWarPanel/hideBtn1", "wait 0.3");
		Assert.Equal(new[] { 0f, -1f }, new[] { list.localPosition.x, arrow.localScale.x });
		Session.Run("tap WorldWarPanel/menu/hideBtn2", "wait 0.3");
		Assert.Equal(360f, Session.Find("WorldWarPanel/menu").transform.localPosition.x);
		Assert.Contains("btn3 (UnityEngine.GameObject)", Session.Run("tap WorldWarPanel/menu/btnList/btn3"));
		Session.Run("tap WorldWarPanel/cityBtn");
		Assert.False(Session.Shown("WorldWarPanel"));
		Assert.True(Session.Shown("IndexPanel"));
	}

	[Fact]
	public void LeavingClearsTheMapAndReopeningRebuildsIt()
	{
		Open();
		// Hiding the panel removes tiles, lines and troops. Reopening sends getinfo but builds
		// nothing, not even selfPos, until Info arrives.
		Session.Run("send UI Root hideWorldWarPanel");
		Assert.Equal(0, Tiles());
		Assert.Equal(0, Lines());
		Assert.Throws<System.ArgumentException>(() => Session.Find(Map + "floor/7"));
		Assert.Contains("-> WorldWar.getinfo {}", Session.Run("tap IndexPanel/worldWarBtn"));
		Assert.Throws<System.ArgumentException>(() => Session.Find(Map + "floor/selfPos"));
		Session.Run(Info);
		Assert.Equal(11 * 14, Tiles());
		Assert.Equal(1, Lines());
	}

	[Fact]
	public void PointsTilesAndAreasConvertAtAreaEdges()
	{
		// Areas are 10 points wide and 20 tall, 1-based. Point 20,40 is area 2|2 tile 10|20, while
		// 21,41 starts area 3|3 at tile 1|1, and tile 5|1 of 3|3 converts back to 25|41.
		WorldWarData data = new WorldWarData();
		Assert.Equal(new[] { new Vector2(2, 2), new Vector2(3, 3), new Vector2(3, 3) }, new[] { data.transformPointToArea(20, 40), data.transformPointToArea(21, 41), data.transformPointToArea("25|41") });
		Assert.Equal(new[] { new Vector2(10, 20), new Vector2(1, 1) }, new[] { data.transformPointToTile(20, 40), data.transformPointToTile("21|41") });
		Assert.Equal(new[] { new Vector2(25, 41), new Vector2(20, 40) }, new[] { data.transformTileToPoint("3|3", new Vector2(5, 1)), data.transformTileToPoint(new Vector2(2, 2), new Vector2(10, 20)) });
		// getLineInfo reads the comma fields in order as id, from, to, start time, run time, uid
		// and model.
		WorldWarData.LineInfo line = WorldWarData.LineInfo.getLineInfo("7,25,50,28,52,970,60,u1,saber");
		Assert.Equal(new object[] { 7, 25, 50, 28, 52, 970, 60, "u1", "saber" }, new object[] { line.id, line.fx, line.fy, line.tx, line.ty, line.start_time, line.run_time, line.uid, line.model });
	}
}
