/*
 * Ranking list holder that caches its WorldWarRankScrollView child once, with show able to trigger
 * the guarded setup before Awake.
 */
using UnityEngine;
using LitJson;
public class WorldWarRankRankPanel : BaseMonoBehaviour {

    WorldWarRankScrollView scrollView;

    bool initAwake;
    void Awake() {
        if (initAwake) return;
        scrollView = transform.Find("ScrollView1").GetComponent<WorldWarRankScrollView>();
        initAwake = true;
    }
    void OnEnable () {
	
	}
	
	void OnDisable () {
	
	}
    public void show() {
        if (!initAwake) Awake();
    }
}
