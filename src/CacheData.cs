using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// The config tables, read once from Resources/config.json, one object a table keyed by row id.
/// </summary>
public class CacheData {
	private const string ConfigPath = "config";
	private static CacheData _instance;

	public static CacheData Instance{
		get{
			// Created on first use, and the constructor reads and maps every table at that point.
			return _instance ?? (_instance = new CacheData());
		}
	}

	public DataManager Data;

	public CacheWrap<setting_info> SettingInfo;
	public CacheWrap<hero_info> HeroList;
	public CacheWrap<item_info> ItemList;
	public CacheWrap<scout_info> ScoutInfo;
	public CacheWrap<guide> GuideList;
	public CacheWrap<guide_trigger> GuideTriggerList;
	public CacheWrap<wow_mine_info> WowMineInfoList;
	public CacheWrap<wow_map> WowMapList;
	public CacheWrap<wow_troop_info> WowTroopInfoList;
	public CacheWrap<wow_troop_multi> WowTroopMultiList;

	private CacheData(){
		JsonData all = JsonMapper.ToObject(Resources.Load<TextAsset>(ConfigPath).text);
		SettingInfo = load<setting_info>(all["setting_info"]);
		HeroList = load<hero_info>(all["hero_info"]);
		ItemList = load<item_info>(all["item_info"]);
		ScoutInfo = load<scout_info>(all["scout_info"]);
		GuideList = load<guide>(all["guide"]);
		GuideTriggerList = load<guide_trigger>(all["guide_trigger"]);
		WowMineInfoList = load<wow_mine_info>(all["wow_mine_info"]);
		WowMapList = load<wow_map>(all["wow_map"]);
		WowTroopInfoList = load<wow_troop_info>(all["wow_troop_info"]);
		WowTroopMultiList = load<wow_troop_multi>(all["wow_troop_multi"]);
	}

	private static CacheWrap<T> load<T>(JsonData table){
		CacheWrap<T> wrap = new CacheWrap<T>();
		// Each row is turned back into JSON text and mapped to T, so fields match by name. Row
		// keys are the JSON object keys.
		foreach(DictionaryEntry row in (IDictionary)table){
			wrap[row.Key] = JsonMapper.ToObject<T>(((JsonData)row.Value).ToJson());
		}
		return wrap;
	}
}
