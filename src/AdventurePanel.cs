using UnityEngine;

/// <summary>
/// The adventure on the home screen; its screen-message layer can be closed from the settings.
/// </summary>
public class AdventurePanel : BaseMonoBehaviour {
	public GameObject screenLayer;

	public void closeScreen(){
		screenLayer.SetActive(false);
	}

	public void openScreen(){
		screenLayer.SetActive(true);
	}
}
