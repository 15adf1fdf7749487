/*
 * One recruited-troop row made of a WorldWarArmySlider and a dismiss button. A click on dismiss
 * opens a yes/no dialog whose message is filled with the slider's level, name and count. Only on
 * yes does it send CMD.WorldWar_dismiss.
 */
using UnityEngine;
using LitJson;
public class WorldWarRecruitItem : BaseMonoBehaviour {

    WorldWarArmySlider slider;
    GameObject fireBtn;

    bool initAwake;

    void Awake() {
        if (initAwake) return;
        slider = transform.FindChild("sliderItem").GetComponent<WorldWarArmySlider>();
        fireBtn = transform.FindChild("fireBtn").gameObject;
        UIEventListener.Get(fireBtn).onClick = onClick;
        initAwake = true;
    }
    void onClick(GameObject go) {
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        if (go == fireBtn) {
            Dialog.show(Manager.Language.GetString("DialogDefaultTitle",string.Empty),string.Format("确定将 Lv{0}{1}: {2} 解雇吗?", slider.wi_info.level, slider.wm_info.name, slider.num),(bool yes) => {
                if (yes) {
                    JsonData data = new JsonData();
                    // Payload is "level:count"; for example, level 3 with 20 units gives "3:20".
                    data["data"] = string.Format("{0}:{1}", slider.wi_info.level, slider.num);
                    Socket.Send(CMD.WorldWar_dismiss, data, null);
                }
            }, DialogManager.DialogCount.YESNO, null);
        }
    }
    /// <summary>
    /// Runs the guarded setup, activates the row, then passes all arguments to the slider; maxNum
    /// defaults to 0.
    /// </summary>
    public void show(wow_troop_info wiInfo, wow_troop_multi wmInfo, int type, int maxNum = 0) {
        if (!initAwake) Awake();
        this.gameObject.SetActive(true);
        slider.show(wiInfo, wmInfo, type, maxNum);
    }
}
