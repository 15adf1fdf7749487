/*
 * Holds world-map state parsed from JSON: the player's position, per-area tile data, cached static
 * terrain per area, moving lines and troop lists. Coordinates exist at three levels: a global
 * point, an area of 10 by 20 points, and a tile inside an area numbered from 1. The transform
 * methods convert between these levels. initInfo must run after x, y, list and path are set and
 * before getStaticMap or getPointType, because it creates the dictionaries they read. getPointType
 * lays the dynamic tile from mapList over the static terrain from MapStatcList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class WorldWarData : BaseData {
	/// <summary>
	/// Left at the default 0. getPointType uses it as the type for points outside the positive
	/// range.
	/// </summary>
	public static readonly int TILE_NONE;
	public static readonly int TILE_GRASS = 1;
	public static readonly int TILE_LAND = 2;
	public static readonly int TILE_FOREST = 3;
	public static readonly int TILE_FOOD = 4;
	public static readonly int TILE_WOOD = 5;
	public static readonly int TILE_MINE = 6;
	public static readonly int TILE_GOLD = 7;
	public static readonly int TILE_CASTLE = 8;
	public static readonly int GRID_HEIGHT = 200;
	public static readonly int GRID_WIDTH = 200;
	/// <summary>
	/// Areas are 10 points wide and 20 high; the transform methods divide by these and take
	/// remainders by them.
	/// </summary>
	public static readonly int GRID_AREA_WIDTH = 10;
	public static readonly int GRID_AREA_HEIGHT = 20;

	public TroopAllInfo troopAllInfo;
	public List<ItemInfo> itemList;
	public Dictionary<string, PosList> mapList;
	public Dictionary<int, LineInfo> lineList;
	public Dictionary<string, MapStatcList> mapStaticList;
	public PosList listInfo;
	/// <summary>
	/// Player position as a global point, taken from x and y in initInfo.
	/// </summary>
	public Vector2 selfPos;

	public int x { get; set; }
	public int y { get; set; }
	/// <summary>
	/// JSON object whose keys are area keys and whose values are objects mapping tile keys to
	/// comma-separated tile strings.
	/// </summary>
	public JsonData list { get; set; }
	/// <summary>
	/// Each element is one comma-separated line string, parsed by LineInfo.getLineInfo.
	/// </summary>
	public JsonData[] path { get; set; }

	public void initInfo()
	{
		if (mapStaticList == null)
			mapStaticList = new Dictionary<string, MapStatcList>();
		if (mapList == null)
			mapList = new Dictionary<string, PosList>();
		if (lineList == null)
			lineList = new Dictionary<int, LineInfo>();
		// The clear goes through BaseData.Data.worldWar; afterwards each area present in list is
		// written again.
		BaseData.Data.worldWar.mapList.Clear();
		selfPos = new Vector2(x, y);

		IDictionaryEnumerator areaEnum = ((IDictionary)list).GetEnumerator();
		while (areaEnum.MoveNext())
		{
			// listInfo is a field, so after the loop it refers to the last area built.
			listInfo = new PosList();
			listInfo.posList = new Dictionary<string, PosInfo>();
			string areaKey = areaEnum.Key.ToString();
			JsonData areaData = (JsonData)areaEnum.Value;
			listInfo.key = areaKey;
			mapList[areaKey] = listInfo;

			IDictionaryEnumerator tileEnum = ((IDictionary)areaData).GetEnumerator();
			while (tileEnum.MoveNext())
			{
				PosInfo posInfo = new PosInfo();
				// Castle tiles read as type,uid,uname,level,league_short; every other type reads
				// as type,resId,showType. The type stays a string and is compared with TILE_CASTLE
				// as text, e.g. "8".
				string[] parts = StringUtil.Split(tileEnum.Value.ToString(), ",");
				posInfo.type = parts[0];
				if (posInfo.type == TILE_CASTLE.ToString())
				{
					posInfo.city = new CityInfo
					{
						uid = parts[1],
						uname = parts[2],
						level = Convert.ToInt32(parts[3]),
						league_short = parts[4]
					};
				}
				else
				{
					posInfo.resId = Convert.ToInt32(parts[1]);
					posInfo.showType = Convert.ToInt32(parts[2]);
				}
				listInfo.posList.Add(tileEnum.Key.ToString(), posInfo);
			}
		}

		// Without path the previous lines are kept. With it the table is rebuilt, and Add throws
		// if two lines share an id.
		if (path != null)
		{
			lineList.Clear();
			for (int i = 0; i < path.Length; i++)
			{
				LineInfo line = LineInfo.getLineInfo(path[i].ToString());
				lineList.Add(line.id, line);
			}
		}
	}

	/// <summary>
	/// Creates and caches an empty entry for any unseen key; its terrain grid is loaded on the
	/// first read of Map.
	/// </summary>
	public MapStatcList getStaticMap(string aid)
	{
		if (mapStaticList.ContainsKey(aid))
			return mapStaticList[aid];
		MapStatcList staticMap = new MapStatcList { key = aid };
		mapStaticList.Add(aid, staticMap);
		return staticMap;
	}

	public Vector2 myArea()
	{
		return transformPointToArea(selfPos.x, selfPos.y);
	}

	public Vector2 myPoint()
	{
		return transformPointToTile(selfPos.x, selfPos.y);
	}

	/// <summary>
	/// Parses "x|y", the same form p2str writes.
	/// </summary>
	public Vector2 toPoint(string value)
	{
		string[] parts = StringUtil.Split(value, "|");
		return new Vector2(Convert.ToSingle(parts[0]), Convert.ToSingle(parts[1]));
	}

	/// <summary>
	/// Whole-number floats print without decimals, so area (3, 2) becomes "3|2", the form
	/// getPointType looks up in mapList and mapStaticList.
	/// </summary>
	public string p2str(Vector2 value)
	{
		return value.x + "|" + value.y;
	}

	/// <summary>
	/// Returns 0 when the area is already loaded into mapList and 1 when it isn't.
	/// </summary>
	public int checkMapData(string aid)
	{
		return mapList.ContainsKey(aid) ? 0 : 1;
	}

	/// <summary>
	/// Points with a coordinate of 0 or less return type TILE_NONE as "0". Otherwise the point is
	/// split into area and tile: e.g. (25, 40) gives area "3|2" and tile (5, 20). A dynamic entry
	/// under key "5|20" is returned with oldType set to the static terrain below it. With no entry,
	/// a new PosInfo carries the static terrain type. Static lookups use the 1-based tile minus one
	/// as indices.
	/// </summary>
	public PosInfo getPointType(int px, int py)
	{
		if (px <= 0 || py <= 0)
			return new PosInfo { type = TILE_NONE.ToString() };

		Vector2 tile = transformPointToTile(px, py);
		Vector2 area = transformPointToArea(px, py);
		string areaKey = p2str(area);
		MapStatcList staticMap = getStaticMap(areaKey);
		PosList posList;
		mapList.TryGetValue(areaKey, out posList);
		if (posList != null)
		{
			PosInfo posInfo;
			posList.posList.TryGetValue(tile.x + "|" + tile.y, out posInfo);
			// The stored PosInfo itself is changed, so oldType stays on the cached entry.
			if (posInfo != null)
			{
				posInfo.oldType = staticMap.Map[(int)tile.x - 1, (int)tile.y - 1];
				return posInfo;
			}
		}
		return new PosInfo { type = staticMap.Map[(int)tile.x - 1, (int)tile.y - 1] };
	}

	/// <summary>
	/// Takes a global point as "x|y".
	/// </summary>
	public PosInfo getPointType(string tid)
	{
		string[] parts = StringUtil.Split(tid, "|");
		int px = Convert.ToInt32(parts[0]);
		int py = Convert.ToInt32(parts[1]);
		return getPointType(px, py);
	}

	/// <summary>
	/// Parses to int, then divides as float so the ceiling counts partly filled areas: x 25 gives
	/// 3, y 40 gives 2.
	/// </summary>
	public Vector2 transformPointToArea(string tid)
	{
		string[] parts = StringUtil.Split(tid, "|");
		float px = Convert.ToInt32(parts[0]);
		float py = Convert.ToInt32(parts[1]);
		int areaX = Mathf.CeilToInt(px / GRID_AREA_WIDTH);
		int areaY = Mathf.CeilToInt(py / GRID_AREA_HEIGHT);
		return new Vector2(areaX, areaY);
	}

	public Vector2 transformPointToArea(float px, float py)
	{
		int areaX = Mathf.CeilToInt(px / GRID_AREA_WIDTH);
		int areaY = Mathf.CeilToInt(py / GRID_AREA_HEIGHT);
		return new Vector2(areaX, areaY);
	}

	/// <summary>
	/// Gives the 1-based position inside the area. A remainder of 0 means the last column or row,
	/// so x 30 gives 10 and y 40 gives 20 rather than 0.
	/// </summary>
	public Vector2 transformPointToTile(float px, float py)
	{
		int tileX = Mathf.CeilToInt(px % GRID_AREA_WIDTH);
		int tileY = Mathf.CeilToInt(py % GRID_AREA_HEIGHT);
		if (tileX == 0)
			tileX = GRID_AREA_WIDTH;
		if (tileY == 0)
			tileY = GRID_AREA_HEIGHT;
		return new Vector2(tileX, tileY);
	}

	public Vector2 transformPointToTile(string pstr)
	{
		string[] parts = StringUtil.Split(pstr, "|");
		float px = Convert.ToInt32(parts[0]);
		float py = Convert.ToInt32(parts[1]);
		int tileX = Mathf.CeilToInt(px % GRID_AREA_WIDTH);
		int tileY = Mathf.CeilToInt(py % GRID_AREA_HEIGHT);
		if (tileX == 0)
			tileX = GRID_AREA_WIDTH;
		if (tileY == 0)
			tileY = GRID_AREA_HEIGHT;
		return new Vector2(tileX, tileY);
	}

	/// <summary>
	/// Inverse of the two transforms: area (3, 2) with tile (5, 20) gives point (25, 40).
	/// </summary>
	public Vector2 transformTileToPoint(Vector2 aid, Vector2 tP)
	{
		return new Vector2((aid.x - 1f) * GRID_AREA_WIDTH + tP.x, (aid.y - 1f) * GRID_AREA_HEIGHT + tP.y);
	}

	/// <summary>
	/// Same as the Vector2 overload, with the area given as "x|y".
	/// </summary>
	public Vector2 transformTileToPoint(string aid, Vector2 tP)
	{
		string[] parts = StringUtil.Split(aid, "|");
		int areaX = Convert.ToInt32(parts[0]);
		int areaY = Convert.ToInt32(parts[1]);
		return new Vector2((areaX - 1) * GRID_AREA_WIDTH + tP.x, (areaY - 1) * GRID_AREA_HEIGHT + tP.y);
	}

	public void initItemList()
	{
		if (itemList == null)
			itemList = new List<ItemInfo>();
	}

	/// <summary>
	/// Fills TroopAllInfo from msg, then turns the list, wound and fight JSON objects into
	/// TroopInfo lists; each maps a troop id to a count, and those three must be present. recruit,
	/// cure and vacation are optional and set their info to null when absent. cure and vacation
	/// also get their own id-to-count lists.
	/// </summary>
	public void initTroopList(JsonData msg)
	{
		troopAllInfo = this.json2info<TroopAllInfo>(msg);
		troopAllInfo.availableList = new List<TroopInfo>();
		troopAllInfo.woundList = new List<TroopInfo>();
		troopAllInfo.fightList = new List<TroopInfo>();

		IDictionaryEnumerator troopEnum = ((IDictionary)troopAllInfo.list).GetEnumerator();
		while (troopEnum.MoveNext())
		{
			TroopInfo troop = new TroopInfo();
			troop.id = Convert.ToInt32(troopEnum.Key.ToString());
			troop.num = Convert.ToInt32(troopEnum.Value.ToString());
			troopAllInfo.availableList.Add(troop);
		}

		troopEnum = ((IDictionary)troopAllInfo.wound).GetEnumerator();
		while (troopEnum.MoveNext())
		{
			TroopInfo troop = new TroopInfo();
			troop.id = Convert.ToInt32(troopEnum.Key.ToString());
			troop.num = Convert.ToInt32(troopEnum.Value.ToString());
			troopAllInfo.woundList.Add(troop);
		}

		troopEnum = ((IDictionary)troopAllInfo.fight).GetEnumerator();
		while (troopEnum.MoveNext())
		{
			TroopInfo troop = new TroopInfo();
			troop.id = Convert.ToInt32(troopEnum.Key.ToString());
			troop.num = Convert.ToInt32(troopEnum.Value.ToString());
			troopAllInfo.fightList.Add(troop);
		}

		if (troopAllInfo.recruit != null)
			troopAllInfo.recruitInfo = this.json2info<RecruitInfo>(troopAllInfo.recruit);
		else
			troopAllInfo.recruitInfo = null;

		if (troopAllInfo.cure != null)
		{
			troopAllInfo.cureInfo = this.json2info<CureInfo>(troopAllInfo.cure);
			troopAllInfo.cureInfo.cureList = new List<TroopInfo>();
			troopEnum = ((IDictionary)troopAllInfo.cureInfo.list).GetEnumerator();
			while (troopEnum.MoveNext())
			{
				TroopInfo troop = new TroopInfo();
				troop.id = Convert.ToInt32(troopEnum.Key.ToString());
				troop.num = Convert.ToInt32(troopEnum.Value.ToString());
				troopAllInfo.cureInfo.cureList.Add(troop);
			}
		}
		else
		{
			troopAllInfo.cureInfo = null;
		}

		if (troopAllInfo.vacation != null)
		{
			troopAllInfo.vacationInfo = this.json2info<VacationInfo>(troopAllInfo.vacation);
			troopAllInfo.vacationInfo.vacationList = new List<TroopInfo>();
			troopEnum = ((IDictionary)troopAllInfo.vacationInfo.list).GetEnumerator();
			while (troopEnum.MoveNext())
			{
				TroopInfo troop = new TroopInfo();
				troop.id = Convert.ToInt32(troopEnum.Key.ToString());
				troop.num = Convert.ToInt32(troopEnum.Value.ToString());
				troopAllInfo.vacationInfo.vacationList.Add(troop);
			}
		}
		else
		{
			troopAllInfo.vacationInfo = null;
		}
	}

	public class AreaList {
		public string aid { get; set; }
		public Dictionary<int, PosInfo> role_name { get; set; }
		public int level { get; set; }
		public string mod { get; set; }
		public int quality { get; set; }
		public int pos { get; set; }
		public int order { get; set; }
	}

	public class CityInfo {
		public string uid;
		public string uname;
		public int level;
		public string league_short;
	}

	/// <summary>
	/// One tile of the world map. type and oldType hold tile type numbers as strings; city is set
	/// only for castle tiles, and resId and showType only for the others.
	/// </summary>
	public class PosInfo {
		public string type { get; set; }
		public string oldType { get; set; }
		public int showType { get; set; }
		public int resId { get; set; }
		public string uid { get; set; }
		public string uname { get; set; }
		public Vector2 pos { get; set; }
		public CityInfo city { get; set; }
	}

	public class PosList {
		public string key { get; set; }
		public Dictionary<string, PosInfo> posList { get; set; }
	}

	public class MapStatcList {
		public wow_map mapBase;
		private string[,] _map;

		public string key { get; set; }

		/// <summary>
		/// Built once on first read. landform_id is split into rows by "|" and cells by ",", with
		/// the row as the first index, which getPointType fills with tile x minus one. If the
		/// lookup gives null, the empty 40 by 80 grid is returned and kept, so later reads don't
		/// retry.
		/// </summary>
		public string[,] Map
		{
			get
			{
				if (_map == null)
				{
					_map = new string[40, 80];
					mapBase = (wow_map)BaseData.Cache.WowMapList[key];
					if (mapBase == null)
						return _map;
					string[] rows = StringUtil.Split(mapBase.landform_id, "|");
					for (int row = 0; row < rows.Length; row++)
					{
						string[] cells = StringUtil.Split(rows[row], ",");
						for (int col = 0; col < cells.Length; col++)
							_map[row, col] = cells[col];
					}
				}
				return _map;
			}
		}
	}

	/// <summary>
	/// The JsonData properties hold the raw data; the List and Info fields are filled from them by
	/// initTroopList.
	/// </summary>
	public class TroopAllInfo {
		public List<TroopInfo> availableList;
		public List<TroopInfo> woundList;
		public List<TroopInfo> fightList;
		public RecruitInfo recruitInfo;
		public CureInfo cureInfo;
		public VacationInfo vacationInfo;

		public JsonData list { get; set; }
		public JsonData wound { get; set; }
		public JsonData fight { get; set; }
		public JsonData recruit { get; set; }
		public JsonData cure { get; set; }
		public JsonData vacation { get; set; }
		public JsonData shield { get; set; }
	}

	public class RecruitInfo {
		public int id { get; set; }
		public int num { get; set; }
		public int expire { get; set; }
	}

	public class CureInfo {
		public JsonData list { get; set; }
		public int expire { get; set; }
		public List<TroopInfo> cureList { get; set; }
	}

	public class VacationInfo {
		public int type { get; set; }
		public JsonData list { get; set; }
		public JsonData troop { get; set; }
		public int expire { get; set; }
		public List<TroopInfo> vacationList { get; set; }
	}

	public class TroopInfo {
		public int id { get; set; }
		public int num { get; set; }
	}

	public class moveInfo {
		public int fx { get; set; }
		public int fy { get; set; }
		public int tx { get; set; }
		public int ty { get; set; }
		public string uid { get; set; }
		public string role_name { get; set; }
		public string uname { get; set; }
		public int level { get; set; }
		public int quality { get; set; }
	}

	public class LineInfo {
		public int id { get; set; }
		public int fx { get; set; }
		public int fy { get; set; }
		public int tx { get; set; }
		public int ty { get; set; }
		public int start_time { get; set; }
		public int run_time { get; set; }
		public string uid { get; set; }
		public string model { get; set; }

		/// <summary>
		/// Expects nine comma-separated fields in order: id, fx, fy, tx, ty, start_time, run_time,
		/// uid, model.
		/// </summary>
		public static LineInfo getLineInfo(string value)
		{
			string[] parts = StringUtil.Split(value, ",");
			return new LineInfo
			{
				id = Convert.ToInt32(parts[0]),
				fx = Convert.ToInt32(parts[1]),
				fy = Convert.ToInt32(parts[2]),
				tx = Convert.ToInt32(parts[3]),
				ty = Convert.ToInt32(parts[4]),
				start_time = Convert.ToInt32(parts[5]),
				run_time = Convert.ToInt32(parts[6]),
				uid = parts[7],
				model = parts[8]
			};
		}
	}

	public class TileInfo {
		public int type { get; set; }
		public int x { get; set; }
		public int y { get; set; }
		public int id { get; set; }
		public int num { get; set; }
		public string uid { get; set; }
		public string mod { get; set; }
		public string role_name { get; set; }
		public int cpi { get; set; }
		public string sign { get; set; }
		public string uname { get; set; }
		public string lname { get; set; }
		public string union_id { get; set; }
	}
}
