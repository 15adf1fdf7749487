/*
 * A four-tab troop management panel whose bottom buttons switch between the recruit, cure, shield
 * and rest sub-panels. While the panel is enabled it listens for troop and finish messages on the
 * socket and asks for the troop list. OnTroop stores the list in Data.worldWar and redraws the
 * open tab. OnFinish records which action finished and asks again, so the next troop reply redraws
 * only if that action belongs to the open tab. show keeps exactly one select sign lit and
 * activates one sub-panel.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class WorldWarArmyPanel : BaseMonoBehaviour
{
	private GameObject bottomItem1;
	private GameObject bottomItem2;
	private GameObject bottomItem3;
	private GameObject bottomItem4;
	private TipSign tipNum1;
	private TipSign tipNum2;
	private TipSign tipNum3;
	private TipSign tipNum4;
	private GameObject selectSign1;
	private GameObject selectSign2;
	private GameObject selectSign3;
	private GameObject selectSign4;
	private GameObject closeBtn;
	private WorldWarRecruitPanel recruitPanel;
	private WorldWarCurePanel curePanel;
	private WorldWarShieldPanel shieldPanel;
	private WorldWarRestPanel restPanel;
	private List<GameObject> selectList;
	/// <summary>
	/// The current tab, from 1 to 4. It starts at 1, so the first troop reply opens the recruit
	/// tab.
	/// </summary>
	private int _type = 1;
	/// <summary>
	/// Finish type from the last WorldWar_finish message. 0 means none is pending.
	/// </summary>
	private int finnishBackType;
	void Awake(){
		bottomItem1 = transform.FindChild("ScrollView2/bottomGrid/bottomItem1").gameObject;
		bottomItem2 = transform.FindChild("ScrollView2/bottomGrid/bottomItem2").gameObject;
		bottomItem3 = transform.FindChild("ScrollView2/bottomGrid/bottomItem3").gameObject;
		bottomItem4 = transform.FindChild("ScrollView2/bottomGrid/bottomItem4").gameObject;

		tipNum1 = transform.FindChild("ScrollView2/bottomGrid/bottomItem1/tipNum").GetComponent<TipSign> ();
		tipNum2 = transform.FindChild("ScrollView2/bottomGrid/bottomItem2/tipNum").GetComponent<TipSign> ();
		tipNum3 = transform.FindChild("ScrollView2/bottomGrid/bottomItem3/tipNum").GetComponent<TipSign> ();
		tipNum4 = transform.FindChild("ScrollView2/bottomGrid/bottomItem4/tipNum").GetComponent<TipSign> ();

		selectSign1 = transform.FindChild("ScrollView2/bottomGrid/bottomItem1/selectSign").gameObject;
		selectSign2 = transform.FindChild("ScrollView2/bottomGrid/bottomItem2/selectSign").gameObject;
		selectSign3 = transform.FindChild("ScrollView2/bottomGrid/bottomItem3/selectSign").gameObject;
		selectSign4 = transform.FindChild("ScrollView2/bottomGrid/bottomItem4/selectSign").gameObject;
		closeBtn = transform.FindChild("closeBtn").gameObject;
		recruitPanel = transform.FindChild("recruitPanel").GetComponent<WorldWarRecruitPanel>();
		curePanel = transform.FindChild("curePanel").GetComponent<WorldWarCurePanel>();
		shieldPanel = transform.FindChild("shieldPanel").GetComponent<WorldWarShieldPanel>();
		restPanel = transform.FindChild("restPanel").GetComponent<WorldWarRestPanel>();
		UIEventListener.Get (bottomItem1).onClick = onClick;
		UIEventListener.Get (bottomItem2).onClick = onClick;
		UIEventListener.Get (bottomItem3).onClick = onClick;
		UIEventListener.Get (bottomItem4).onClick = onClick;
		UIEventListener.Get (closeBtn).onClick = onClick;

		// The list order maps tab numbers 1 to 4 onto indices 0 to 3 for show and showSelect.
		selectList = new List<GameObject>{ selectSign1,selectSign2,selectSign3,selectSign4};
	}
	
	private void onClick(GameObject go){
		SoundUtils.PlaySFX(SoundUtils.effect.click);
		if(go == bottomItem1){
			show(1);
		}else if(go == bottomItem2){
			show(2);
		}else if(go == bottomItem3){
			show(3);
		}else if(go == bottomItem4){
			show(4);
		}else if(go == closeBtn){
			gameObject.SetActive(false);
		}
	}

	private void OnEnable(){
		// Callbacks are registered and the troop list is requested only when a Socket is present.
		// OnDisable removes the same two callbacks.
		if (Socket) {
			Socket.addCallBack (CMD.WorldWar_troop,OnTroop);
			Socket.addCallBack (CMD.WorldWar_finish,OnFinish);
			Socket.Send (CMD.WorldWar_troop,null,null);
		}

	}
	private void OnDisable(){
		if (Socket) {
			Socket.removeCallBack (CMD.WorldWar_troop,OnTroop);
			Socket.removeCallBack (CMD.WorldWar_finish,OnFinish);
		}
	}
	private void OnTroop(JsonData msg){
		Data.worldWar.initTroopList(msg["data"]);
		if (finnishBackType == 0) {
			show (_type);
		}else {
			// Maps finish types to tabs: 3 to recruit (1), 4 to cure (2), 5 to rest (4) and 6 to
			// shield (3). For example, if type 5 arrives while tab 1 is open, nothing is redrawn
			// and the pending type is reset to 0.
			switch (finnishBackType) {
			case 3:
				if (_type == 1) {
					show (_type);
				}
				break;
			case 4:
				if (_type == 2) {
					show (_type);
				}
				break;
			case 5:
				if (_type == 4) {
					show (_type);
				}
				break;
			case 6:
				if (_type == 3) {
					show (_type);
				}
				break;
			default:
				break;
			}
			finnishBackType = 0;
		}
	}

	private void OnFinish(JsonData msg){
		// The finish type is read from data.type, then a fresh troop list is requested. OnTroop
		// uses the stored type when that reply arrives.
		finnishBackType = (int)msg["data"]["type"];
		Socket.Send (CMD.WorldWar_troop,null,null);
	}

	/// <summary>
	/// Type must be between 1 and 4, because selectList is indexed with type-1. All four sub-panels
	/// are hidden before the chosen one's show runs.
	/// </summary>
	public void show(int type){
		gameObject.SetActive(true);
		_type = type;
		showSelect (selectList[type-1]);
		recruitPanel.gameObject.SetActive (false);
		curePanel.gameObject.SetActive (false);
		shieldPanel.gameObject.SetActive (false);
		restPanel.gameObject.SetActive (false);
		switch(_type){
		case 1:
			recruitPanel.show ();
			break;
		case 2:
			curePanel.show ();
			break;
		case 3:
			shieldPanel.show ();
			break;
		case 4:
			restPanel.show ();
			break;
		default:
			break;
		}

	}
	private void showSelect(GameObject select){
		for (int i = 0; i < selectList.Count; i++) {
			if (selectList [i] == select) {
				selectList [i].SetActive (true);
			} else {
				selectList [i].SetActive (false);

			}
		}


	}
	

}
