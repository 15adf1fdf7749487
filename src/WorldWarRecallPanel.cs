/*
 * Recall dialog. Awake caches the close, confirm and cancel buttons, the slider's minus and plus
 * buttons, and six labels. It routes all five buttons to onMouseClick, which plays the click sound
 * and then picks a branch by comparing the sender against the cached references.
 */
using UnityEngine;
using LitJson;

public class WorldWarRecallPanel : BaseMonoBehaviour {
    GameObject closeBtn;
    GameObject okBtn;
    GameObject cancelBtn;

    GameObject subBtn;
    GameObject addBtn;

    /// <summary>
    /// Label references are looked up once in InitPanel and read nowhere else in this class.
    /// </summary>
    UILabel Text1;
    UILabel Text2;
    UILabel okTxt;
    UILabel cancelTxt;
    UILabel numTxt1;
    UILabel numTxt2;

    void Awake() {
        InitPanel();
    }

    /// <summary>
    /// A missing child path throws here, so the dialog prefab must contain closeBtn, okBtn,
    /// cancelBtn and a slider node with subBtn, addBtn, numTxt1 and numTxt2.
    /// </summary>
    private void InitPanel() {
        closeBtn = transform.FindChild("closeBtn").gameObject;
        okBtn = transform.FindChild("okBtn").gameObject;
        cancelBtn = transform.FindChild("cancelBtn").gameObject;

        subBtn = transform.FindChild("slider/subBtn").gameObject;
        addBtn = transform.FindChild("slider/addBtn").gameObject;

        Text1 = transform.FindChild("Text1").GetComponent<UILabel>();
        Text2 = transform.FindChild("Text2").GetComponent<UILabel>();
        okTxt = transform.FindChild("okBtn/okTxt").GetComponent<UILabel>();
        cancelTxt = transform.FindChild("cancelBtn/cancelTxt").GetComponent<UILabel>();
        numTxt1 = transform.FindChild("slider/numTxt1").GetComponent<UILabel>();
        numTxt2 = transform.FindChild("slider/numTxt2").GetComponent<UILabel>();

        UIEventListener.Get(closeBtn).onClick = onMouseClick;
        UIEventListener.Get(okBtn).onClick = onMouseClick;
        UIEventListener.Get(cancelBtn).onClick = onMouseClick;
        UIEventListener.Get(subBtn).onClick = onMouseClick;
        UIEventListener.Get(addBtn).onClick = onMouseClick;
    }
    private void onMouseClick(GameObject go) {
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        // Closing only deactivates the GameObject; no field is reset, so reopening shows the same
        // widget state.
        if (go == closeBtn) {
            gameObject.SetActive(false);
        } else if (go == okBtn) {
            Debug.Log(okBtn);
        } else if (go == cancelBtn) {
            Debug.Log(cancelBtn);
        } else if (go == subBtn) {
            Debug.Log(subBtn);
        } else if (go == addBtn) {
            Debug.Log(addBtn);
        }
    }
    public void OnEnable () {
	
	}
	
	public void OnDisable () {
	
	}

}
