using LitJson;
using UnityEngine;

/// <summary>
/// The Index scene's script on UI Root: loads the shared dialogs, the guide and the home screen,
/// connects to the server and opens and hides the feature panels, each loaded once.
/// </summary>
public class IndexMain : BaseMonoBehaviour {
	public AdventurePanel adventrue;
	public ChatPanel chatPanel;
	public GuideManager guide;
	private IndexPanel indexPanel;
	private SettingPanel settingPanel;
	private RecuitPanel recuitPanel;
	private WorldWarPanel worldWarPanel;

	void Awake(){
		main = this;
		// The stores are renewed before any panel loads.
		Data.clearAllData();
		ToolKit.loadPrefab<DialogManager>("panles/DialogManager", transform, "DialogManager");
		ToolKit.loadPrefab<DiamondsDialogManager>("panles/DiamondsDialogManager", transform, "DiamondsDialogManager");
		ToolKit.loadPrefab<TipsManager>("panles/TipsManager", transform, "TipsManager");
		guide = ToolKit.loadPrefab<GuideManager>("panles/guide/GuideManager", transform, "GuideManager");
		indexPanel = ToolKit.loadPrefab<IndexPanel>("panles/IndexPanel", transform, "IndexPanel");
		// The adventure and chat panels belong to IndexPanel, so it has to be loaded first.
		adventrue = indexPanel.adventure;
		chatPanel = indexPanel.chatPanel;
	}

	void Start(){
		// Without a socket, nothing connects and the role is never requested.
		if(Socket){
			// Registered before connecting so the reply to the request sent on success is caught.
			// It is kept registered, so later Role_info messages update the role too.
			Socket.addCallBack(CMD.Role_info, onRoleInfo);
			ConnectSocket(delegate(bool success){
				if(success){
					Socket.Send(CMD.Role_info);
				}
			});
		}
	}

	void OnDestroy(){
		if(Socket){
			// Removed so that later Role_info messages no longer reach this script.
			Socket.removeCallBack(CMD.Role_info, onRoleInfo);
		}
	}

	private void onRoleInfo(JsonData msg){
		Data.role.initData(msg["data"]);
		// The guide key is "level" plus the role level, for example "level5".
		guide.checkShow("level" + Data.role.level);
	}

	/// <summary>
	/// Home: every feature panel is hidden and the home chat and hero show again.
	/// </summary>
	public void showIndexPanel(){
		// A panel that was never opened is null, and hide skips it.
		hide(settingPanel);
		hide(recuitPanel);
		hide(worldWarPanel);
		indexPanel.gameObject.SetActive(true);
		chatPanel.gameObject.SetActive(true);
		indexPanel.hero.gameObject.SetActive(true);
	}

	public void showSettingPanel(){
		settingPanel = show(settingPanel, "SettingPanel");
	}

	public void hideSettingPanel(){
		hide(settingPanel);
	}

	public void showRecuitPanel(){
		recuitPanel = show(recuitPanel, "RecuitPanel");
	}

	public void showWorldWarPanel(){
		worldWarPanel = show(worldWarPanel, "WorldWarPanel");
	}

	public void hideWorldWarPanel(){
		hide(worldWarPanel);
	}

	public void hideHero(){
		indexPanel.hero.gameObject.SetActive(false);
	}

	public bool canShowGuide(){
		return true;
	}

	public void showCardPanel(hero_info info){
		Tip.show(HeroConstants.getHeroName(info), 20);
	}

	/// <summary>
	/// A panel is loaded from panles/&lt;name&gt; on first show and kept; later shows only activate
	/// it.
	/// </summary>
	private T show<T>(T panel, string name) where T : Component{
		if(panel == null){
			panel = ToolKit.loadPrefab<T>("panles/" + name, transform, name);
		}
		panel.gameObject.SetActive(true);
		return panel;
	}

	private void hide(Component panel){
		if(panel != null){
			panel.gameObject.SetActive(false);
		}
	}
}
