/*
 * Row view for a world-war ranking list. Awake caches the sprites, labels and buttons of three
 * sibling layouts (knight, league and my) plus the shared rank widgets, and binds goodBtn and both
 * look buttons to one handler. The initAwake flag makes this setup run once: show calls Awake if
 * it has not yet run, and any later Awake returns straight away. WorldWarRankScrollView calls show
 * right after creating a row and calls showLike on every row.
 */
using UnityEngine;
using LitJson;
public class WorldWarRankItem : BaseMonoBehaviour {
    UISprite guanSign;
    UILabel rankTxt;
    GameObject goodBtn;
    GameObject yellowBox;

    GameObject knight;
    UILabel knight_shortTxt;
    UILabel knight_nameTxt;
    UILabel knight_leagueNameTxt;
    UILabel knight_levelTxt;
    GameObject knight_lookBtn;
    UILabel knight_numTxt;

    GameObject league;
    UILabel league_shortTxt;
    UILabel league_nameTxt;
    UILabel league_kingTxt;
    UILabel league_numTxt;
    UISprite league_icon;

    GameObject my;
    UILabel my_nameTxt;
    UISprite my_sprite;
    UILabel my_numTxt;
    UISprite my_model;
    GameObject my_lookBtn;

    /// <summary>
    /// Set as the last step of Awake; a lookup that throws partway leaves it false, so the next
    /// call retries the whole setup.
    /// </summary>
    bool initAwake;

    void Awake() {
        // Returns at once when show has already done the setup, so listeners are not rebound.
        if (initAwake)return;
        guanSign = transform.Find("guanSign").GetComponent<UISprite>();
        rankTxt = transform.Find("rankTxt").GetComponent<UILabel>();
        goodBtn = transform.Find("goodBtn").gameObject;
        yellowBox = transform.Find("yellowBox").gameObject;
        knight = transform.Find("knight").gameObject;
        knight_shortTxt = transform.Find("knight/shortTxt").GetComponent<UILabel>();
        knight_nameTxt = transform.Find("knight/nameTxt").GetComponent<UILabel>();
        knight_leagueNameTxt = transform.Find("knight/leagueNameTxt").GetComponent<UILabel>();
        knight_levelTxt = transform.Find("knight/levelTxt").GetComponent<UILabel>();
        knight_numTxt = transform.Find("knight/numTxt").GetComponent<UILabel>();
        knight_lookBtn = transform.Find("knight/lookBtn").gameObject;
        league = transform.Find("league").gameObject;
        league_shortTxt = transform.Find("league/shortTxt").GetComponent<UILabel>();
        league_nameTxt = transform.Find("league/nameTxt").GetComponent<UILabel>();
        league_kingTxt = transform.Find("league/kingTxt").GetComponent<UILabel>();
        league_numTxt = transform.Find("league/numTxt").GetComponent<UILabel>();
        league_icon = transform.Find("league/icon").GetComponent<UISprite>();
        my = transform.Find("my").gameObject;
        my_nameTxt = transform.Find("my/nameTxt").GetComponent<UILabel>();
        my_sprite = transform.Find("my/Sprite").GetComponent<UISprite>();
        my_numTxt = transform.Find("my/numTxt").GetComponent<UILabel>();
        my_model = transform.Find("my/model").GetComponent<UISprite>();
        my_lookBtn = transform.Find("my/lookBtn").gameObject;

        // goodBtn and the two look buttons share OnClick, which tells them apart by reference.
        UIEventListener.Get(goodBtn).onClick = OnClick;
        UIEventListener.Get(knight_lookBtn).onClick = OnClick;
        UIEventListener.Get(my_lookBtn).onClick = OnClick;
        initAwake = true;
}
    /// <summary>
    /// After the click sound, goodBtn has its own branch, while the knight and my look buttons
    /// share one branch.
    /// </summary>
    void OnClick(GameObject go) {
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        if (go == goodBtn) {

        } else if (go == knight_lookBtn || go == my_lookBtn) {

        }
    }
    void OnEnable () {
	
	}
	
	void OnDisable () {
	
	}
    /// <summary>
    /// Runs the guarded setup before activating, so the cached fields are filled even if Awake has
    /// not yet run.
    /// </summary>
    public void show() {
        if (!initAwake)Awake();
        gameObject.SetActive(true);

    }
    /// <summary>
    /// Called for each row by WorldWarRankScrollView.showLike.
    /// </summary>
    public void showLike()  {
    }
}
