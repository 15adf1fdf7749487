using UnityEngine;

/// <summary>
/// The home screen: the buttons of the feature panels, the home hero, the chat and the adventure.
/// </summary>
public class IndexPanel : BaseMonoBehaviour {
	public GameObject settingBtn;
	public GameObject recuitBtn;
	public GameObject worldWarBtn;
	public OldBaseAvatar hero;
	public ChatPanel chatPanel;
	public AdventurePanel adventure;

	void Awake(){
		RegistUIButton(settingBtn, delegate(GameObject go){
			main.showSettingPanel();
		});
		RegistUIButton(recuitBtn, delegate(GameObject go){
			main.showRecuitPanel();
		});
		RegistUIButton(worldWarBtn, delegate(GameObject go){
			main.showWorldWarPanel();
		});
	}

	/// <summary>
	/// Each button takes the guide steps that name it.
	/// </summary>
	void Start(){
		GameObject[] buttons = new GameObject[]{ settingBtn, recuitBtn, worldWarBtn };
		foreach(guide info in Cache.GuideList.Values){
			foreach(GameObject btn in buttons){
				if(info.btn == btn.name){
					main.guide.bind(btn, info.id);
				}
			}
		}
		main.guide.checkGuide();
	}

	public static void RegistUIButton(GameObject go, UIEventListener.VoidDelegate callBack){
		UIEventListener.Get(go).onClick = callBack;
	}
}
