/*
 * Calls the game's services directly, not through taps: DataManager tip flags, the JSON mapping in
 * initData and json2info, CacheData lookups, singleton duplicates, GameSocket callback routing,
 * the tagged preference file, and the hero and item constant helpers. Most tests first call
 * Session.Run with no commands, and their later calls then work on Session's live objects.
 * CacheData.Instance is shared by all tests, so none of them changes it.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>The game's own services: data, config, socket, preferences and constants.</summary>
public class CoreTests
{
	[Fact]
	public void DiamondsTipFlagsLastUntilClearAllData()
	{
		Session.Run();
		DataManager data = Session.Data;
		// The flags are kept per tip: setting KeepBuy leaves RoleChangeName unset, and
		// clearAllData resets the one that was set.
		data.addDiamondsTip(DiamondsTip.KeepBuy);
		Assert.True(data.checkDiamondsTip(DiamondsTip.KeepBuy));
		Assert.False(data.checkDiamondsTip(DiamondsTip.RoleChangeName));
		data.clearAllData();
		Assert.False(data.checkDiamondsTip(DiamondsTip.KeepBuy));
	}

	[Fact]
	public void InitDataAndJson2infoReadServerMessages()
	{
		Session.Run();
		RoleData role = new RoleData { zone_name = "east" };
		// The "unknown" key is ignored, the text "12" is read into the integer server_day, and
		// zone_name, set before initData, is kept because the reply has no such key.
		role.initData(JsonMapper.ToObject("{\"uid\":\"u9\",\"level\":4,\"unknown\":1,\"server_day\":\"12\"}"));
		Assert.Equal(new object[] { "u9", 4, 12, "east" }, new object[] { role.uid, role.level, role.server_day, role.zone_name });

		WorldWarData world = new WorldWarData();
		// Each "path" entry stays one comma-joined string; it is not split into parts.
		world.initData(JsonMapper.ToObject("{\"x\":3,\"list\":{},\"path\":[\"1,2,3,4,5,6,7,u1,m\"]}"));
		Assert.Equal(3, world.x);
		Assert.Equal("1,2,3,4,5,6,7,u1,m", world.path[0].ToString());
		// json2info fills a new TileInfo from the matching keys of the message.
		WorldWarData.TileInfo tile = world.json2info<WorldWarData.TileInfo>(JsonMapper.ToObject("{\"type\":1,\"x\":5,\"uid\":\"u2\"}"));
		Assert.Equal(new object[] { 1, 5, "u2" }, new object[] { tile.type, tile.x, tile.uid });
	}

	[Fact]
	public void CacheWrapFindsRowsByIntOrTextKey()
	{
		CacheData cache = CacheData.Instance;
		// The same row object is returned for the integer key and for its text form; a key with no
		// row, such as 42, gives null.
		Assert.Same(cache.HeroList[11000005], cache.HeroList["11000005"]);
		Assert.Equal(5, ((hero_info)cache.HeroList[11000005]).appraise);
		Assert.Equal("7", ((setting_info)cache.SettingInfo["change_league_day"]).value);
		Assert.Null(cache.HeroList[42]);
		// str2item and str2info take the number after the colon as num: "2:100" gives 100 and
		// "1:5000" gives 5000.
		Assert.Equal(new[] { 100, 5000 }, new[] { ResInfo.str2item("2:100").num, ResInfo.str2info("1:5000").num });
	}

	[Fact]
	public void ASecondSingletonDestroysOnlyItself()
	{
		Session.Run();
		DataManager data = Session.Data;
		// Adding a second DataManager inside Session.Do leaves the first one alive, and
		// Session.Data still returns the first.
		Session.Do(() => new GameObject("copy").AddComponent<DataManager>());
		Assert.True(data);
		Assert.Same(data, Session.Data);
	}

	[Fact]
	public void SocketRoutesMessagesToOneOffAndRegisteredCallbacks()
	{
		Session.Run();
		GameSocket socket = UnitySingleton<GameSocket>.Instance;
		List<string> got = new List<string>();
		System.Action<JsonData> registered = msg => got.Add("registered " + msg["data"]);
		// The registered callback gets every Test.echo reply until it is removed. The one-off
		// callback given to Send gets only the first reply.
		socket.addCallBack("Test.echo", registered);
		string sent = Session.Do(() => socket.Send("Test.echo", JsonMapper.ToObject("{\"a\":1}"), msg => got.Add("once " + msg["data"])));
		// Send writes one "-> route body" line to the output.
		Assert.Equal("-> Test.echo {\"a\":1}\n", sent);
		Session.Run("server Test.echo {\"data\":1}", "server Test.echo {\"data\":2}", "server Other.route {\"data\":3}");
		socket.removeCallBack("Test.echo", registered);
		Session.Run("server Test.echo {\"data\":4}");
		// The expected list shows the one-off callback running before the registered one.
		// Other.route reaches neither, and data 4 arrives after removal, so nothing gets it.
		Assert.Equal(new[] { "once 1", "registered 1", "registered 2" }, got);
	}

	[Fact]
	public void PlayerPrefsKeepTagsInTheirFile()
	{
		Session.Run();
		// A key has the form "file?tag=name". Each tag becomes a "name=value" line in that file
		// under persistentDataPath, in the order the tags were set; a value of 0 is still written.
		PlayerPrefsUtility.SetInt("Prefs.txt?tag=a", 3);
		PlayerPrefsUtility.SetInt("Prefs.txt?tag=b", 0);
		Assert.False(PlayerPrefsUtility.HasKey("Prefs.txt?tag=c"));
		Assert.Equal(new[] { 3, 0 }, new[] { PlayerPrefsUtility.GetInt("Prefs.txt?tag=a"), PlayerPrefsUtility.GetInt("Prefs.txt?tag=b") });
		Assert.Equal(new[] { "a=3", "b=0" }, File.ReadAllLines(Path.Combine(Application.persistentDataPath, "Prefs.txt")));
	}

	[Fact]
	public void QualityNamesColoursAndHeroHelpers()
	{
		Session.Run();
		Assert.Equal("Violet Frame", HeroConstants.getQualityBG(4));
		// Quality 9 is outside the named qualities and gives the White constant.
		Assert.Equal(ItemConstants.White, HeroConstants.getQualityStr(9));
		Assert.Equal("[00e4ff]Sword[-]", ItemConstants.getColorNameByQuality("Sword", 3));
		Assert.Equal("quality2", ItemConstants.getBoxNameByQuality(0));
		Assert.Equal("史诗", HeroConstants.getHeroRarityByQuality(4));
		// With is_better set, getClassStr adds "s" to the class name, as "class3s" for appraise 4
		// shows.
		Assert.Equal("class3s", HeroConstants.getClassStr(new hero_info { appraise = 4, is_better = 1 }));
		Assert.Equal("class2", HeroConstants.getClassStr(new hero_info { appraise = 2 }));
		Assert.Equal(HeroConstants.getHeroColor(1), HeroConstants.getHeroColor(5));
		// The effect string is split on ";" into "key:value" pairs, and the keys come back under
		// their display names.
		Dictionary<string, string> effect = HeroConstants.getFightEffect("creAck_dis:0;creAttr_self:36%");
		Assert.Equal("36%", effect["自身属性"]);
		hero_info[] heroes = HeroConstants.getHeroArray("11000002,11000001");
		Assert.Equal(new[] { "骑士", "士兵" }, new[] { heroes[0].name, heroes[1].name });
	}
}
