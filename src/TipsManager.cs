using UnityEngine;

/// <summary>
/// A short message over the screen that hides itself after its Tips.showTime.
/// </summary>
public class TipsManager : UnitySingleton<TipsManager> {
	public UILabel label;
	public Tips tips;
	public UIPanel panel;

	public override void Awake(){
		base.Awake();
		gameObject.SetActive(false);
	}

	public void show(string text, int depth){
		gameObject.SetActive(true);
		panel.depth = depth;
		label.text = text;
		CancelInvoke("hide");
		Invoke("hide", tips.showTime);
	}

	private void hide(){
		gameObject.SetActive(false);
	}
}
