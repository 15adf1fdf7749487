using UnityEngine;

/// <summary>
/// One hero slot of the recruit screen or its keep list: a hero, an empty slot or a locked slot.
/// </summary>
public class RecuitHeroItem : BaseMonoBehaviour {
	public RecuitPanel panel;
	public BaseAvatar avatar;
	public UISprite bg;
	public UILabel nameTxt;
	public GameObject emptySign;
	public GameObject lockSign;
	public GameObject signSign;
	//保留列表中的武将
	public bool isKeep;
	//未开放的格子
	public bool isLock;
	private hero_info _info;

	void Awake(){
		UIEventListener.Get(gameObject).onClick = onClick;
	}

	public void showInfo(hero_info info){
		_info = info;
		bool hasHero = info != null;
		avatar.gameObject.SetActive(hasHero);
		// A locked slot shows only the lock sign, never the empty sign.
		emptySign.SetActive(!hasHero && !isLock);
		lockSign.SetActive(isLock);
		// The && keeps info.uid from being read for an empty slot.
		signSign.SetActive(hasHero && !Data.recuit.checkCanRecuit(info.uid));
		// An empty slot gets the background for quality 0.
		bg.spriteName = HeroConstants.getQualityBG(hasHero ? info.appraise : 0);
		nameTxt.text = hasHero ? HeroConstants.getHeroName(info) : string.Empty;
		if(hasHero){
			avatar.show(info.model);
		}
	}

	public void Jump(){
		if(_info != null){
			avatar.showJump(Vector2.zero, Vector2.zero, null);
		}
	}

	private void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		// A locked slot buys a place. A keep-list hero always opens the confirm; other heroes open
		// it only while they can still be recruited. An empty slot does nothing.
		if(isLock){
			panel.KeepList.buyPlace();
		}else if(_info != null && (isKeep || Data.recuit.checkCanRecuit(_info.uid))){
			panel.showConfirmPanel(_info, isKeep);
		}
	}
}
