using LitJson;
using UnityEngine;

/// <summary>
/// The keep list: kept heroes, empty places and locked places that can be bought.
/// </summary>
public class RecuitHeroList : DynamicScrollView {
	public GameObject itemObject;

	/// <summary>
	/// hero is the kept hero's id, or null for an empty or locked place.
	/// </summary>
	public void addItem(JsonData hero, bool isLock = false){
		GameObject go = NGUITools.AddChild(grid.gameObject, itemObject);
		go.SetActive(true);
		RecuitHeroItem item = go.GetComponent<RecuitHeroItem>();
		item.isKeep = hero != null;
		item.isLock = isLock;
		item.showInfo(hero == null ? null : (hero_info)Cache.HeroList[hero.ToString()]);
	}

	public void buyPlace(){
		DiamondsDialog.show(Manager.Language.GetString("DialogDefaultTitle"),
			Manager.Language.GetString("RecuitHeroList.buyPlace"),
			Data.checkDiamondsTip(DiamondsTip.KeepBuy),
			delegate(bool yes, bool check){
			if(yes){
				Socket.Send(CMD.RoleScout_buyPlace);
				if(check){
					Data.addDiamondsTip(DiamondsTip.KeepBuy);
				}
			}
		});
	}
}
