/*
 * Tabbed ranking window with four tabs in the bottom grid, each carrying a tip badge and a
 * selection marker. Clicking a tab calls show with its 1-based number; show stores the number in
 * _type and lights only that tab's marker through showSelect. The close button only deactivates
 * the panel. Setup is guarded by initAwake, so outside callers can use show before Awake has run,
 * and show also activates the GameObject. Two WorldWarRankRankPanel children, groupRankPanel and
 * myRankPanel, are cached alongside.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class WorldWarRankPanel : BaseMonoBehaviour {
    UILabel title;
    UILabel myRankTxt;
    GameObject closeBtn;

    GameObject bottomItem1;
    GameObject bottomItem2;
    GameObject bottomItem3;
    GameObject bottomItem4;

    TipSign tipNum1;
    TipSign tipNum2;
    TipSign tipNum3;
    TipSign tipNum4;

    GameObject selectSign1;
    GameObject selectSign2;
    GameObject selectSign3;
    GameObject selectSign4;

    /// <summary>
    /// The markers in tab order, so index type-1 belongs to tab number type.
    /// </summary>
    List<GameObject> selectList;

    WorldWarRankRankPanel groupRankPanel;
    WorldWarRankRankPanel myRankPanel;
    /// <summary>
    /// Current tab number, from 1 to 4; it starts at 1 before any show call.
    /// </summary>
    int _type = 1;

    bool initAwake;
    void Awake() {
        if (initAwake) return;
        title = transform.Find("title").GetComponent<UILabel>();
        myRankTxt = transform.Find("myRankTxt").GetComponent<UILabel>();
        closeBtn = transform.Find("closeBtn").gameObject;

        bottomItem1 = transform.Find("ScrollView2/bottomGrid/bottomItem1").gameObject;
        bottomItem2 = transform.Find("ScrollView2/bottomGrid/bottomItem2").gameObject;

        bottomItem3 = transform.Find("ScrollView2/bottomGrid/bottomItem3").gameObject;
        bottomItem4 = transform.Find("ScrollView2/bottomGrid/bottomItem4").gameObject;

        tipNum1 = transform.Find("ScrollView2/bottomGrid/bottomItem1/tipNum").GetComponent<TipSign>();
        tipNum2 = transform.Find("ScrollView2/bottomGrid/bottomItem2/tipNum").GetComponent<TipSign>();

        tipNum3 = transform.Find("ScrollView2/bottomGrid/bottomItem3/tipNum").GetComponent<TipSign>();
        tipNum4 = transform.Find("ScrollView2/bottomGrid/bottomItem4/tipNum").GetComponent<TipSign>();

        selectSign1 = transform.Find("ScrollView2/bottomGrid/bottomItem1/selectSign").gameObject;
        selectSign2 = transform.Find("ScrollView2/bottomGrid/bottomItem2/selectSign").gameObject;
        selectSign3 = transform.Find("ScrollView2/bottomGrid/bottomItem3/selectSign").gameObject;
        selectSign4 = transform.Find("ScrollView2/bottomGrid/bottomItem4/selectSign").gameObject;

        groupRankPanel = transform.Find("groupRankPanel").GetComponent<WorldWarRankRankPanel>();
        myRankPanel = transform.Find("myRankPanel").GetComponent<WorldWarRankRankPanel>();
        // Built in tab order; show relies on this order when it indexes by type-1.
        selectList = new List<GameObject>() { selectSign1, selectSign2, selectSign3, selectSign4 };
        UIEventListener.Get(closeBtn).onClick = OnClick;
        UIEventListener.Get(bottomItem1).onClick = OnClick;
        UIEventListener.Get(bottomItem2).onClick = OnClick;
        UIEventListener.Get(bottomItem3).onClick = OnClick;
        UIEventListener.Get(bottomItem4).onClick = OnClick;
        initAwake = true;
    }
    /// <summary>
    /// Bound in Awake to the close button and the four tabs.
    /// </summary>
    void OnClick(GameObject go)  {
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        if (go == closeBtn) {
            gameObject.SetActive(false);
        } else if (go == bottomItem1) {
            show(1);
        } else if (go == bottomItem2) {
            show(2);
        } else if (go == bottomItem3) {
            show(3);
        } else if (go == bottomItem4) {
            show(4);
        }
    }
    void OnEnable (){
        if (Socket) {
             
        }
    }
	
	 void  OnDisable (){
        if (Socket) {
            
        }
    }

    /// <summary>
    /// type must be from 1 to 4: 0 or 5 makes selectList[type-1] throw ArgumentOutOfRangeException
    /// before _type is used by the switch. Example: show(3) stores 3, activates selectSign3 and
    /// deactivates the other three markers.
    /// </summary>
    public void show(int type) {
        if (!initAwake)Awake();
        gameObject.SetActive(true);
        _type = type;
        showSelect(selectList[type-1]);
        switch (type) {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }
    /// <summary>
    /// Compares by reference and sets every marker's active state; passing an object not in the
    /// list hides all four.
    /// </summary>
    void showSelect(GameObject select) {
        for (int i = 0; i < selectList.Count; i++) {
            if (selectList[i] == select) {
                selectList[i].SetActive(true);
            } else {
                selectList[i].SetActive(false);
            }
        }
    }
}
