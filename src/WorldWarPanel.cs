/*
 * Top-level world-war screen. InitPanel, run from Awake, caches child widgets by hierarchy path
 * and sends every button's click to onMouseClick. onMouseClick works out which button was clicked
 * by comparing the sender against the cached references. Two toggles slide the order list and the
 * menu sideways with DOTween, moving between their starting x and a fixed x and flipping a bool
 * each time. The city button returns to the index panel through main. btn1 loads the army panel
 * prefab once, then shows or hides it on each click.
 */
using UnityEngine;
using LitJson;
using DG.Tweening;
public class WorldWarPanel : BaseMonoBehaviour {

    UILabel titleTxt;
    GameObject orderTxtList;
    GameObject hideBtn1;
    GameObject arrow;
    GameObject cityBtn;

    GameObject btn1;
    GameObject btn2;
    GameObject btn3;
    GameObject btn4;
    GameObject btn5;
    GameObject btn6;

    UILabel orderTxt;
    UILabel timeTxt;

    GameObject flashBtn;

    GameObject hideBtn2;

    GameObject selectBtn;

    GameObject menu;

    WorldWarMap worldMap;

    /// <summary>
    /// Local positions of orderTxtList and menu, recorded at the end of InitPanel before any tween
    /// runs; reopening slides back to these x values, so capturing them after a move would make the
    /// panel reopen at the wrong place.
    /// </summary>
    Vector3 initMenePos;
    Vector3 initMenePos2;

    /// <summary>
    /// False while the matching panel sits at its starting x and true once it has been sent to the
    /// fixed x; each click reads the flag to choose a target, then flips it.
    /// </summary>
    bool menuClose1 = false;
    bool menuClose2 = false;

    /// <summary>
    /// Built on the first btn1 click and reused afterwards, so the prefab is instantiated only once
    /// per panel.
    /// </summary>
    WorldWarArmyPanel _armyPanel;
    void Awake() {
        InitPanel();
    }
     
    /// <summary>
    /// Paths are relative to this panel; if a child is missing, FindChild returns null and the
    /// following .gameObject or GetComponent call throws, so the prefab hierarchy must match these
    /// names.
    /// </summary>
    private void InitPanel() {
        titleTxt = transform.FindChild("BG/titleTxt").GetComponent<UILabel>();
        orderTxtList = transform.FindChild("orderTxtList").gameObject;
        hideBtn1 = transform.FindChild("hideBtn1").gameObject;
        arrow = transform.FindChild("hideBtn1/arrow").gameObject;

        orderTxt = transform.FindChild("orderTxtList/orderTxt").GetComponent<UILabel>();
        timeTxt = transform.FindChild("orderTxtList/orderTxt/timeTxt").GetComponent<UILabel>();
        flashBtn = transform.FindChild("orderTxtList/orderTxt/flashBtn").gameObject;

        hideBtn2 = transform.FindChild("menu/hideBtn2").gameObject;

        menu = transform.FindChild("menu").gameObject;

        cityBtn = transform.FindChild("cityBtn").gameObject;

        btn1 = transform.FindChild("menu/btnList/btn1").gameObject;
        btn2 = transform.FindChild("menu/btnList/btn2").gameObject;
        btn3 = transform.FindChild("menu/btnList/btn3").gameObject;
        btn4 = transform.FindChild("menu/btnList/btn4").gameObject;
        btn5 = transform.FindChild("menu/btnList/btn5").gameObject;
        btn6 = transform.FindChild("menu/btnList/btn6").gameObject;

        selectBtn = transform.FindChild("popupList/selectBtn").gameObject;

        worldMap = transform.FindChild("WorldWar").GetComponent<WorldWarMap>();

        UIEventListener.Get(hideBtn1).onClick = onMouseClick;
        UIEventListener.Get(flashBtn).onClick = onMouseClick;
        UIEventListener.Get(hideBtn2).onClick = onMouseClick;

        UIEventListener.Get(selectBtn).onClick = onMouseClick;

        UIEventListener.Get(btn1).onClick = onMouseClick;
        UIEventListener.Get(btn2).onClick = onMouseClick;
        UIEventListener.Get(btn3).onClick = onMouseClick;
        UIEventListener.Get(btn4).onClick = onMouseClick;
        UIEventListener.Get(btn5).onClick = onMouseClick;
        UIEventListener.Get(btn6).onClick = onMouseClick;

        UIEventListener.Get(cityBtn).onClick = onMouseClick;

        initMenePos = orderTxtList.transform.localPosition;
        initMenePos2 = menu.transform.localPosition;
    }
    /// <summary>
    /// All bound buttons play the click sound first, then exactly one branch runs, chosen by
    /// reference equality with the cached objects.
    /// </summary>
    private void onMouseClick(GameObject go) {
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        if (go==hideBtn1) {
            // Example: the first click (menuClose1 false) slides to x -522 and sets the arrow's x
            // scale to 1; the second slides back to initMenePos.x and mirrors the arrow to -1.
            float localPosx = menuClose1?initMenePos.x:-522;
            arrow.transform.DOScaleX(menuClose1?-1:1, 0.1f);
            orderTxtList.transform.DOLocalMoveX(localPosx, 0.2f);
            menuClose1 = !menuClose1;
        } else if (go == cityBtn) {
            // The index panel is shown before this panel is hidden.
            main.showIndexPanel();
            main.hideWorldWarPanel();
        } else if (go == flashBtn) {
            Debug.Log(flashBtn);
        } else if (go == hideBtn2) {
            // Same toggle as hideBtn1 but for the menu: x 360 when closing, initMenePos2.x when
            // reopening, with no arrow to flip.
            float localPosx = menuClose2?initMenePos2.x:360;
            menu.transform.DOLocalMoveX(localPosx, 0.2f);
            menuClose2 = !menuClose2;
        } else if (go == selectBtn) {
            Debug.Log(selectBtn);
        } else if (go ==btn1) {
            // The freshly loaded panel is deactivated so that the toggle below turns it on; the
            // first click therefore leaves it visible and later clicks alternate.
            if (_armyPanel == null) {
                _armyPanel = ToolKit.loadPrefab<WorldWarArmyPanel>("panles/WorldWarArmyPanel", this.transform, "WorldWarArmyPanel");
                _armyPanel.gameObject.SetActive(false);
            }
            _armyPanel.gameObject.SetActive(!_armyPanel.gameObject.activeSelf);
        } else if (go == btn2) {
            Debug.Log(btn2);
        } else if (go == btn3) {
            Debug.Log(btn3);
        } else if (go == btn4) {
            Debug.Log(btn4);
        } else if (go == btn5) {
            Debug.Log(btn5);
        } else if (go == btn6) {
            Debug.Log(btn6);
        }
    }
    public void OnEnable() {
    }
    public void OnDisable() {
    }
}
