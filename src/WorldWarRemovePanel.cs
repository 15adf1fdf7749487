/*
 * Holds the tile chosen in showInfo; the ok button sends a WorldWar_move request with its
 * coordinates, and either button hides the panel.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Moving the city to an empty tile.
/// </summary>
public class WorldWarRemovePanel : BaseMonoBehaviour {
	public UILabel posTxt;
	public GameObject okBtn;
	public GameObject closeBtn;
	private Vector2 _pos;

	void Awake(){
		UIEventListener.Get(okBtn).onClick = onClick;
		UIEventListener.Get(closeBtn).onClick = onClick;
	}

	public void showInfo(Vector2 pos){
		gameObject.SetActive(true);
		_pos = pos;
		posTxt.text = string.Format("X:{0} Y:{1}", pos.x, pos.y);
	}

	private void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if(go == okBtn){
			JsonData data = new JsonData();
			// The cast truncates the float coordinates, so 12.7 would be sent as 12.
			data["x"] = (int)_pos.x;
			data["y"] = (int)_pos.y;
			Socket.Send(CMD.WorldWar_move, data);
		}
		gameObject.SetActive(false);
	}
}
