using LitJson;
using UnityEngine;

/// <summary>
/// What to do with a found or kept hero: sign it, keep it for later, or let it go.
/// </summary>
public class ConfirmPanel : BaseMonoBehaviour {
	public RecuitPanel panel;
	public GameObject signBtn;
	public GameObject keepBtn;
	public GameObject releaseBtn;
	public GameObject closeBtn;
	public UILabel nameTxt;
	public BaseAvatar avatar;
	private hero_info _info;

	void Awake(){
		UIEventListener.Get(signBtn).onClick = onClick;
		UIEventListener.Get(keepBtn).onClick = onClick;
		UIEventListener.Get(releaseBtn).onClick = onClick;
		UIEventListener.Get(closeBtn).onClick = onClick;
	}

	/// <summary>
	/// A kept hero can't be kept again.
	/// </summary>
	public void show(hero_info info, bool isKeep){
		_info = info;
		gameObject.SetActive(true);
		keepBtn.SetActive(!isKeep);
		nameTxt.text = HeroConstants.getHeroName(info);
		avatar.show(info.model);
	}

	private void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		JsonData data = new JsonData();
		data["id"] = _info.uid;
		if(go == signBtn){
			Socket.Send(CMD.RoleScout_sign, data);
			panel.showRecuitOk(_info);
		}else if(go == keepBtn){
			Socket.Send(CMD.RoleScout_save, data);
		}else if(go == releaseBtn){
			Socket.Send(CMD.RoleScout_cancel, data);
		}
		gameObject.SetActive(false);
	}
}
