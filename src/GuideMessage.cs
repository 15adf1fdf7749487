using UnityEngine;

/// <summary>
/// The guide's talk box: a text beside a model; showTalk goes on to the next step once.
/// </summary>
public class GuideMessage : BaseMonoBehaviour {
	public UILabel label;
	public UISprite model;
	private System.Action _callback;

	public void show(string desc, string modelName, System.Action callback){
		gameObject.SetActive(true);
		label.text = desc;
		model.spriteName = modelName;
		_callback = callback;
	}

	public void showTalk(){
		System.Action callback = _callback;
		_callback = null;
		if(callback != null){
			callback();
		}
	}
}
