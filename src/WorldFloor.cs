/*
 * Renders one world-map tile: it sets the floor sprite and places pooled overlays on top, namely a
 * city, a mine level label and an ownership flag. The three pools are static and shared by all
 * tiles. initPool must run once, after the prefab fields are assigned and before any tile spawns.
 * Each overlay is parented under the tile and reset with TransformUtils.initTrans. The tile keeps
 * one reference per overlay kind, so each can be despawned back to its own pool later.
 */
using System;
using UnityEngine;
using PathologicalGames;

public class WorldFloor : BaseMonoBehaviour {
	private static PathologicalGames.SpawnPool cityPool;
	private static PathologicalGames.SpawnPool flagPool;
	private static PathologicalGames.SpawnPool levelPool;
	public static Transform cityPrefab;
	public static Transform flagPrefab;
	public static Transform levelPrefab;
	private UISprite floorSp;
	private WorldCity city;
	/// <summary>
	/// Set only for resource tiles in showFloor. It stays null for terrain and castle tiles.
	/// </summary>
	public wow_mine_info mineInfo;
	private Transform levelObj;
	private Transform flagObj;
	public WorldWarData.PosInfo posInfo;
	public WorldFloor(){
		
	}

	public void Awake(){
		floorSp = GetComponent<UISprite>(); 
	}
	public void showFloor(WorldWarData.PosInfo pos){

		posInfo = pos;
		// Every overlay the tile already holds goes back to its pool before the new type is drawn,
		// so a reused tile never keeps stale children.
		mineInfo = null;
		if (city != null) {
			cityPool.Despawn (city.transform);
			city = null;
		}
		if (levelObj != null) {
			levelPool.Despawn (levelObj.transform);
			levelObj = null;
		}
		if (flagObj != null) {
			flagPool.Despawn (flagObj.transform);
			flagObj = null;
		}

		int posType = Convert.ToInt32 (pos.type);
		// Types below TILE_FOOD are plain terrain with nothing spawned on top.
		if (posType < WorldWarData.TILE_FOOD) {
			floorSp.spriteName = "map" + pos.type;

		}else if(posType == WorldWarData.TILE_CASTLE){
			// Castle tiles draw their floor from pos.oldType inside showCity and spawn a city
			// marker instead of a level label.
			showCity (pos);
		}else {
			// Any other type, at or above TILE_FOOD and not a castle, is a resource tile. Its
			// level label shows the level of the mine looked up by pos.resId.
			floorSp.spriteName = "map" + pos.type;
			Transform levelTrans = levelPool.Spawn (levelPrefab);
			levelTrans.gameObject.SetActive(true);
			levelTrans.parent = transform;	
			TransformUtils.initTrans (levelTrans);
			UILabel levelLable = levelTrans.GetComponentInChildren<UILabel>();
			mineInfo = (wow_mine_info)Cache.WowMineInfoList[pos.resId];
			levelLable.text = mineInfo.level + "";

			levelObj = levelTrans;
			// A showType of 0 means the tile gets no ownership flag.
			if (pos.showType != 0) {
				showHold (pos.uid, pos.showType);
			}
		}
	}

	/// <summary>
	/// Creates the three named pools, resets each pool group to the origin with identity rotation,
	/// and registers the matching static prefab with each pool.
	/// </summary>
	public static void initPool(){
		cityPool = PoolManager.Pools.Create ("cityPrefab");
		flagPool = PoolManager.Pools.Create ("flagPrefab");
		levelPool = PoolManager.Pools.Create ("levelPrefab");
		cityPool.group.localPosition = new Vector3 (0, 0, 0);
		cityPool.group.localRotation = Quaternion.identity;
		flagPool.group.localPosition = new Vector3 (0, 0, 0);
		flagPool.group.localRotation = Quaternion.identity;
		levelPool.group.localPosition = new Vector3 (0, 0, 0);
		levelPool.group.localRotation = Quaternion.identity;

		PrefabPool cityPrefabPool = new PrefabPool (cityPrefab);
		PrefabPool flagPrefabPool = new PrefabPool (flagPrefab);
		PrefabPool levelPrefabPool = new PrefabPool (levelPrefab);

		cityPool.CreatePrefabPool (cityPrefabPool);
		flagPool.CreatePrefabPool (flagPrefabPool);
		levelPool.CreatePrefabPool (levelPrefabPool);
		
	}

	public static void ClearPool(){
		if (cityPool != null) {
			Destroy (cityPool.gameObject);
		}
		if (flagPool) {
			Destroy (flagPool.gameObject);
		}
		if (levelPool) {
			Destroy (levelPool.gameObject);
		}
	}
	

	public void showCity(WorldWarData.PosInfo pos){
		floorSp.spriteName = "map" + pos.oldType;
		Transform cityTrans = cityPool.Spawn (cityPrefab);
		cityTrans.gameObject.SetActive(true);
		cityTrans.parent = transform;	
		TransformUtils.initTrans (cityTrans);
		city = cityTrans.GetComponent<WorldCity> ();
		city.show (pos);
	}

	/// <summary>
	/// This overload leaves the floor sprite unchanged and assigns the city field without
	/// despawning whatever it held. Releasing a held city is done through clearCity.
	/// </summary>
	public void showCity(WorldWarData.moveInfo moveInfo){
		Transform cityTrans = cityPool.Spawn (cityPrefab);
		cityTrans.gameObject.SetActive(true);
		cityTrans.parent = transform;	
		TransformUtils.initTrans (cityTrans);
		city = cityTrans.GetComponent<WorldCity> ();
		city.show (moveInfo);
	}

	public void clearCity(){
		if (city != null) {
			cityPool.Despawn (city.transform);
			city = null;
		}
	}

	/// <summary>
	/// The flag sprite is "icon" followed by showType, so showType 2 gives "icon2".
	/// </summary>
	public void showHold(string uid ,int showType){
		Transform holdTrans = flagPool.Spawn (flagPrefab);
		holdTrans.gameObject.SetActive(true);
		holdTrans.parent = transform;	
		TransformUtils.initTrans (holdTrans);
		UISprite sp = holdTrans.GetComponent<UISprite>();
		sp.spriteName = "icon"+ showType;
		flagObj =  holdTrans;

	}

	public void showHold(string uid ,string union_id){

		Transform holdTrans = flagPool.Spawn (flagPrefab);
		holdTrans.gameObject.SetActive(true);
		holdTrans.parent = transform;	
		TransformUtils.initTrans (holdTrans);
		UISprite sp = holdTrans.GetComponent<UISprite>();
		sp.spriteName = "icon"+ getSign(uid,union_id);
		flagObj =  holdTrans;
	}
	/// <summary>
	/// Gives "1" for the player's own uid, "2" for a member of the player's union, and "3" for
	/// anyone else. The flag sprite therefore ranges from "icon1" to "icon3".
	/// </summary>
	private string getSign(string uid, string union_id){
		if (uid == Data.role.uid) {
			return "1";
		}else {
			return union_id == Data.role.union_id ? "2" : "3";
		}
	}
	/// <summary>
	/// Only the flag overlay is despawned here. The city and level overlays are left in place.
	/// </summary>
	public void clearRes(int num){
		if (flagObj != null) {
			flagPool.Despawn (flagObj.transform);
			flagObj = null;
		}

	}
}
