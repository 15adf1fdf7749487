/*
 * Shows the signed hero's name and avatar model when show is called; the close button, wired once
 * in Awake, hides the panel again.
 */
using UnityEngine;

/// <summary>
/// Shows the hero just signed.
/// </summary>
public class RecuitOKPanel : BaseMonoBehaviour {
	public UILabel nameTxt;
	public BaseAvatar avatar;
	public GameObject closeBtn;

	void Awake(){
		UIEventListener.Get(closeBtn).onClick = delegate(GameObject go){
			gameObject.SetActive(false);
		};
	}

	public void show(hero_info info){
		gameObject.SetActive(true);
		nameTxt.text = HeroConstants.getHeroName(info);
		avatar.show(info.model);
	}
}
