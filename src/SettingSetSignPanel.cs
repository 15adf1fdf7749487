using UnityEngine;

/// <summary>
/// The personal signature screen of the settings; close hides it.
/// </summary>
public class SettingSetSignPanel : BaseMonoBehaviour {
	public GameObject closeBtn;

	void Awake(){
		IndexPanel.RegistUIButton(closeBtn, delegate(GameObject go){
			gameObject.SetActive(false);
		});
	}
}
