using System.Collections.Generic;

/// <summary>
/// The cure tab of the army screen: a slider row for each wounded troop.
/// </summary>
public class WorldWarCurePanel : BaseMonoBehaviour {
	public WorldWarArmyScrollView scrollView;

	protected virtual int type{
		get{
			return 2;
		}
	}

	protected virtual List<WorldWarData.TroopInfo> troops(WorldWarData.TroopAllInfo all){
		return all.woundList;
	}

	public void show(){
		gameObject.SetActive(true);
		scrollView.removeItems();
		List<WorldWarData.TroopInfo> list = troops(Data.worldWar.troopAllInfo);
		if(list != null){
			foreach(WorldWarData.TroopInfo troop in list){
				wow_troop_info wiInfo = (wow_troop_info)Cache.WowTroopInfoList[troop.id];
				scrollView.addItem(wiInfo, (wow_troop_multi)Cache.WowTroopMultiList[wiInfo.multi_id], type, troop.num);
			}
		}
		scrollView.Reposition();
	}
}
