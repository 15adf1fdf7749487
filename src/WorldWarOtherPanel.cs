using UnityEngine;

/// <summary>
/// A tile held by someone else, or by nobody: its owner, level, names and coordinates.
/// </summary>
public class WorldWarOtherPanel : BaseMonoBehaviour {
	public UILabel ownerTxt;
	public UILabel levelTxt;
	public UILabel nameTxt;
	public UILabel posTxt;
	public GameObject closeBtn;

	void Awake(){
		IndexPanel.RegistUIButton(closeBtn, delegate(GameObject go){
			SoundUtils.PlaySFX(SoundUtils.effect.click);
			gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// A mine's level comes from its config row; a city's from the tile.
	/// </summary>
	public void show(WorldWarData.TileInfo info){
		gameObject.SetActive(true);
		wow_mine_info mine = (wow_mine_info)Cache.WowMineInfoList[info.id];
		ownerTxt.text = info.role_name;
		levelTxt.text = "Lv." + (mine != null ? mine.level : info.num);
		nameTxt.text = mine != null ? mine.name : info.uname + " " + info.lname;
		posTxt.text = string.Format("X:{0} Y:{1}", info.x, info.y);
	}
}
