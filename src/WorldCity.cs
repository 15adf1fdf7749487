/*
 * Shows a city marker's level, short text and name, with its sprites colored by owner, for either
 * a map tile's city or a moving unit. Awake caches the child labels and sprites by path, so either
 * show overload works only after Awake has run. Both overloads pick their sprite names through
 * getSign.
 */
using UnityEngine;

public class WorldCity : BaseMonoBehaviour {

	private UISprite citySp;
	private UILabel levelTxt;
	private UILabel shortTxt;
	private UISprite nameSp;
	private UISprite shortSp;
	private UILabel nameTxt;

	void Awake(){
		InitPanel ();
	}
	private void InitPanel(){
		levelTxt = transform.FindChild ("levelTxt").GetComponent<UILabel> ();
		shortTxt = transform.FindChild ("shortTxt").GetComponent<UILabel> ();
		nameSp = transform.FindChild ("nameSp").GetComponent<UISprite> ();
		shortSp = transform.FindChild ("shortTxt/shortSp").GetComponent<UISprite> ();
		nameTxt = transform.FindChild ("nameSp/nameTxt").GetComponent<UILabel> ();
		citySp = transform.GetComponent<UISprite> ();

	}
	public void OnEnable(){

	}
	public void OnDisable(){
		
	}
	public void show(WorldWarData.PosInfo pos){
		levelTxt.text = pos.city.level+"";
		shortTxt.text = pos.city.league_short;
		nameTxt.text = pos.city.uname;
		citySp.spriteName = getSign (pos.city.uid , false);
		nameSp.spriteName = "label2-" + getSign (pos.city.uid, false);
		shortSp.spriteName = "label-" + getSign (pos.city.uid, false);

	}
	/// <summary>
	/// Returns "blue" for the player's own uid, otherwise "green" or "red" depending on selfLeague.
	/// Every call here passes false, so any other uid gives red. For the player's own city the
	/// three sprites become "blue", "label2-blue" and "label-blue".
	/// </summary>
	private string getSign(string uid, bool selfLeague){
		if (uid == Data.role.uid) {
			return "blue";
		}else {
			return selfLeague ? "green" : "red";
		}
	}

	public void show(WorldWarData.moveInfo moveInfo){
		levelTxt.text = moveInfo.level+"";
		shortTxt.text = moveInfo.uname;
		nameTxt.text = moveInfo.role_name;
		citySp.spriteName = getSign (moveInfo.uid , false);
		nameSp.spriteName = "label2-" + getSign (moveInfo.uid, false);
		shortSp.spriteName = "label-" + getSign (moveInfo.uid, false);
	}
}
