/*
 * A row with a slider that picks a troop count between 0 and _maxNum. Its add and sub buttons move
 * the slider by 0.01 per click. Awake is guarded by initAwake, so either show overload can set up
 * the child references itself when called before Awake has run. showNumTxt runs on every slider
 * change, which keeps num and both labels in step with the handle.
 */
using System;
using UnityEngine;

public class WorldWarArmySlider : BaseMonoBehaviour  
{
	private UILabel titleTxt;
	private UILabel numTxt1;
	private UILabel numTxt2;
	private GameObject addBtn;
	private GameObject subBtn;
	public UISlider slider;
	public int num;
	public wow_troop_info wi_info;
	public wow_troop_multi wm_info;
	private int _type;
	public int _maxNum;
	private bool initAwake = false;
	void Awake(){
		if (initAwake)
			return;
		titleTxt =  transform.FindChild("titleTxt").GetComponent<UILabel>();
		numTxt1 =  transform.FindChild("numTxt1").GetComponent<UILabel>();
		numTxt2 =  transform.FindChild("numTxt2").GetComponent<UILabel>();
		addBtn =  transform.FindChild("addBtn").gameObject;
		subBtn =  transform.FindChild("subBtn").gameObject;
		slider =  transform.FindChild("sliderBack").GetComponent<UISlider>();

		UIEventListener.Get (addBtn).onClick = onClick;
		UIEventListener.Get (subBtn).onClick = onClick;
		EventDelegate.Add (slider.onChange, showNumTxt);
		initAwake = true;
	}

	private void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if(go == addBtn){
			if (slider.value < 1) {
				slider.value += 0.01f;
				showNumTxt ();
			}
		}else if(go == subBtn){
			if (slider.value > 0) {
				slider.value -= 0.01f;
				showNumTxt ();
			}
		}
	}

	private void showNumTxt(){
		// Convert.ToInt32 rounds half to even. With _maxNum 250 and value 0.5, num is 125. With
		// value 0.01 the product is 2.5, which becomes 2.
		num = Convert.ToInt32 (_maxNum*slider.value);
		numTxt1.text = StringUtil.formatCount (num);
		numTxt2.text = StringUtil.formatCount (_maxNum); 
	}

	public void show(wow_troop_info wiInfo, wow_troop_multi wmInfo , int type ,int maxNum =0){
		if (!initAwake)
			Awake ();
		gameObject.SetActive (true);
		wi_info = wiInfo;
		wm_info = wmInfo;
		_type = type;
		titleTxt.text = string.Format ("Lv.{0}{1}",wiInfo.level,wmInfo.name);
		slider.value = 0;
		_maxNum=maxNum;



		// For type 1 the maxNum argument is replaced by the troop_recruit_max_base setting.
		if (type == 1) {
			setting_info recruitMax = (setting_info)Cache.SettingInfo ["troop_recruit_max_base"];
			_maxNum = Convert.ToInt32 (recruitMax.value);
		}
		showNumTxt ();
	}
	public void show(int type ,int maxNum=0){
		if (!initAwake)
			Awake ();
		gameObject.SetActive (true);
		_type = type;
		slider.value = 0;
		_maxNum=maxNum;
		showNumTxt ();
	}


}
