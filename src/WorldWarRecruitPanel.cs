using UnityEngine;

/// <summary>
/// The recruit tab of the army screen: a row for each available troop.
/// </summary>
public class WorldWarRecruitPanel : BaseMonoBehaviour {
	public UIGrid grid;
	public GameObject itemObject;

	public void show(){
		gameObject.SetActive(true);
		TransformUtils.removeAllChilds(grid.gameObject);
		foreach(WorldWarData.TroopInfo troop in Data.worldWar.troopAllInfo.availableList){
			wow_troop_info wiInfo = (wow_troop_info)Cache.WowTroopInfoList[troop.id];
			WorldWarRecruitItem item = NGUITools.AddChild(grid.gameObject, itemObject).GetComponent<WorldWarRecruitItem>();
			item.show(wiInfo, (wow_troop_multi)Cache.WowTroopMultiList[wiInfo.multi_id], 1, troop.num);
		}
		grid.Reposition();
	}
}
