/*
 * Runs a step-by-step tutorial overlay: other code ties UI objects to guide IDs with bind, and
 * checkShow maps a trigger string to a guide record and hands it to showGuide. showGuide shows
 * either a talk message, a clone of the bound object above the dark mask with an arrow pointing at
 * it, or a loaded movie prefab. When the clone is clicked or the message box calls delayCheck,
 * checkNext runs any action registered with bindFinish and then follows next_id until it is 0.
 * Steps share state through nowGuide, gInfo, target and fromTarget. A step with click set to 1 and
 * no binding waits, flagged by checkShowGuide, until checkGuide is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuideManager : BaseMonoBehaviour {
    /// <summary> 跳过按钮 </summary>
    public GameObject skip;
    /// <summary> 箭头 </summary>
    public GameObject arrow;
    /// <summary> 遮罩 </summary>
    public GameObject black;
    /// <summary> 消息框 </summary>
    public GuideMessage msgBox;
    /// <summary> 引用主Panel </summary>
    private UIPanel panel;
    /// <summary> 真实目标 </summary>
    private GameObject fromTarget;
    /// <summary> 克隆目标 </summary>
    private GameObject target;
    /// <summary> movie物体 </summary>
    private GameObject movieObj;
    /// <summary>
    /// Maps guide ID to the GuideInfo built by bind; binding the same ID again overwrites the
    /// earlier entry.
    /// </summary>
    private Hashtable btnList;
    /// <summary>
    /// Filled from Cache on first use in checkShow, checkNext or bind rather than in Awake.
    /// </summary>
    private CacheWrap<guide> gList;
    private CacheWrap<guide_trigger> triggerList;
    /// <summary>
    /// Maps guide ID to a System.Action that checkFinish runs when that step completes; it stays
    /// null until the first bindFinish.
    /// </summary>
    private Hashtable finishList;
    private guide nowGuide;                         //当前引导数据
    private Type nowType;                           //当前类型
    private GuideInfo gInfo;                        //当前绑定信息
    public bool isGuide = false;                    //引导是否开启（开启后顶部会显示点击屏幕跳过）
    private bool isCheck = false;                   //是否已确认过
    /// <summary>
    /// True only while a forced-binding step is waiting for its object; checkGuide retries nowGuide
    /// only when it is set.
    /// </summary>
    private bool checkShowGuide = false;

    /// <summary>
    /// One object-to-guide binding, read by showGuide to place the clone and the arrow.
    /// </summary>
    public class GuideInfo {
        public GameObject btn = null;               //绑定按钮
        public Dir dir;                             //箭头方向
        public int id;                              //引导ID
        public Vector2 deff;                        //默认偏移
        public bool noClick = false;                //不需要点击克隆
    }

    public void Awake()
    {
        if (panel == null) {
            panel = gameObject.GetComponent<UIPanel>();
        }
        // The overlay starts hidden and is only shown again by showGuide.
        gameObject.SetActive(false);
        UIEventListener.Get(black).onClick = BlackClick;
        UIEventListener.Get(skip).onClick = skipClick;
        skip.GetComponent<UILabel>().text = Manager.Language.GetString("GuideManager.skip", string.Empty);
    }

    public void OnEnable()
    {
        // Each time the overlay appears, the chat panel is hidden and main.hideHero is called.
        BaseMonoBehaviour.main.chatPanel.gameObject.SetActive(false);
        BaseMonoBehaviour.main.hideHero();
    }

    public void OnDisable()
    {
        // Hiding the overlay puts music volume back to 1 and destroys any movie prefab still
        // loaded.
        SoundManager.SetVolumeMusic(1f);
        if(movieObj != null)
        {
            Destroy(movieObj);
        }
    }

    /// <summary> 直接显示某个ID </summary>
    /// <param name="id"></param>
    public void showGuide(int id)
    {
        // The record is fetched by id from CacheData.Instance.GuideList and cast to guide before
        // the main overload runs.
        showGuide((guide)CacheData.Instance.GuideList[id]);
    }

    public void checkGuide() {
        if(checkShowGuide) {
            showGuide(nowGuide);
        }
    }

    public void showGuide(guide info) {
        if (btnList == null) {
            btnList = new Hashtable();
        }
        nowGuide = info;
        isGuide = true;
        // gInfo is null when nothing is bound to this ID, and that selects Talk mode below.
        gInfo = (GuideInfo)btnList[info.id];
        arrow.SetActive(false);
        // A click==1 step cannot go ahead without a bound object, so it returns before the overlay
        // is activated; nowGuide and isGuide stay set so checkGuide can retry later.
        if (info.click == 1 && gInfo == null) {     //强制绑定
            checkShowGuide = true;
            return;
        }
        if (!string.IsNullOrEmpty(info.voice)) {
            Debuger.Log("[Guide voice]-> " + info.voice + " ");
            SoundUtils.PlayGuideSFX(info.voice);
        }
        checkShowGuide = false;
        // The overlay becomes visible only if main.canShowGuide returns true, but the rest of the
        // setup runs either way.
        gameObject.SetActive(main.canShowGuide());
        // Type 3 hides the mask, so BlackClick cannot fire during that step.
        black.SetActive(info.type != 3);
        if (string.IsNullOrEmpty(info.movie)) {
            // With no binding, a bare GuideInfo holding only the id is made so gInfo is non-null
            // from here on.
            if (gInfo == null) {
                gInfo = new GuideInfo();
                gInfo.id = info.id;
                nowType = Type.Talk;
            }
            else {
                nowType = Type.Tip;
            }
            if (nowType == Type.Tip) {
                GameObject from = gInfo.btn;
                fromTarget = from;
                if (target != null) {
                    target.SetActive(false);
                    Destroy(target);
                }
                // The clone is a child of this overlay so it draws above the mask while the
                // original stays underneath.
                target = NGUITools.AddChild(gameObject, from);
                target.SetActive(true);
                // Parenting the clone like the original first makes the copied local scale,
                // rotation and position match the original on screen; setting Transform.parent
                // back to this overlay keeps that world placement.
                target.transform.parent = fromTarget.transform.parent;
                // The arrow's target is the original's world position expressed in the UI camera's
                // local space.
                Vector3 toPos = UICamera.mainCamera.transform.InverseTransformPoint(from.transform.position);
                showArrow(toPos, gInfo.deff, gInfo.dir);
                target.transform.localScale = from.transform.localScale;
                target.transform.localRotation = from.transform.localRotation;
                target.transform.localPosition = from.transform.localPosition;
                target.transform.parent = transform;
                target.SetActive(true);
                // A clickable clone takes the original's current sprite name so it looks the same,
                // and its click goes to ButtonClick, which forwards it to the original.
                if (!gInfo.noClick) {
                    UISprite uiSprite = fromTarget.GetComponent<UISprite>();
                    if (uiSprite != null) {
                        UISprite sprite = target.GetComponent<UISprite>();
                        sprite.spriteName = uiSprite.spriteName;
                    }
                    UIEventListener.Get(target).onClick = ButtonClick;
                }
                else {  //不需要点击目标，删除所有碰撞
                    // With noClick the clone loses every collider, so clicks fall through to the
                    // mask and BlackClick advances the text instead.
                    BoxCollider[] cols = target.GetComponentsInChildren<BoxCollider>();
                    for (var i = 0; i < cols.Length; i++) {
                        DestroyImmediate(cols[i]);
                    }
                }

                // If the clone has a UIButton, both the clone and the original are enabled so the
                // copy is not shown greyed out.
                var btn = target.GetComponent<UIButton>();
                if (btn) {
                    btn.isEnabled = true;
                    btn = fromTarget.GetComponent<UIButton>();
                    btn.isEnabled = true;
                }
                
                msgBox.show(info.desc, info.model, delayCheck);
            }
            else if (nowType == Type.Talk) {
                msgBox.show(info.desc, info.model, delayCheck);
                if (target != null) {
                    target.SetActive(false);
                    Destroy(target);
                }
                target = null;
                arrow.SetActive(false);
            }
            // style works as a percentage from the top: style 0 gives offsetY 1 and msgY 500,
            // style 50 gives 0, and style 100 gives -500.
            float offsetY = (100 - info.style) / 100f;
            float msgY = 1000f * offsetY - 500f;
            msgBox.transform.localPosition = new Vector3(0f, msgY);
        }
        else {
            // Movie steps pass no callback to the message box and put it at a fixed y of 120; the
            // prefab is loaded under this overlay and kept in movieObj so OnDisable can destroy
            // it.
            if (info.movie == "movie1") {
                msgBox.show(info.desc, info.model, null);
                msgBox.transform.localPosition = new Vector3(0f, 120f);
                fromTarget = null;
                if (target != null) {
                    target.SetActive(false);
                    Destroy(target);
                }
                target = null;
                arrow.SetActive(false);
                GuideMovie1 movie = ToolKit.loadPrefab<GuideMovie1>("panles/guide/movie1", this.transform, "movie1");
                movieObj = movie.gameObject;
                movie.showGuide(() => {
                    Destroy(movie.gameObject);
                    movie.gameObject.SetActive(false);
                });
            }
            else if (info.movie == "movie2")         //出征
            {
                msgBox.show(info.desc, info.model, null);
                msgBox.transform.localPosition = new Vector3(0f, 120f);
                fromTarget = null;
                if (target != null) {
                    target.SetActive(false);
                    Destroy(target);
                }
                target = null;
                arrow.SetActive(false);
                GuideMovie2 movie = ToolKit.loadPrefab<GuideMovie2>("panles/guide/movie2", this.transform, "movie2");
                movieObj = movie.gameObject;
                movie.showGuide(() => {
                    Destroy(movie.gameObject);
                    movie.gameObject.SetActive(false);
                });
            }
            else
            {
                // Any other movie name is only logged, leaving the mask and overlay as set above.
                Debuger.Log(info.movie + " 不支持！");
            }
        }
    }

    /// <summary> 显示箭头 </summary>
    /// <param name="toPos"></param>
    /// <param name="deff"></param>
    /// <param name="dir"></param>
    public void showArrow(Vector3 toPos, Vector3 deff, Dir dir) {
        if (dir == Dir.UP) {
            arrow.transform.localRotation = Quaternion.identity;
            arrow.transform.localScale = new Vector3(1f, 1f, 0f);
            arrow.transform.localPosition = new Vector3(toPos.x, toPos.y + 60f) + deff;
        }
        else if (dir == Dir.DOWN) {
            arrow.transform.localRotation = Quaternion.identity;
            arrow.transform.localScale = new Vector3(1f, -1f, 0f);
            arrow.transform.localPosition = new Vector3(toPos.x, toPos.y - 10f) + deff;
        }
        else if (dir == Dir.LEFT) {
            arrow.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
            arrow.transform.localScale = new Vector3(1f, 1f, 0f);
            arrow.transform.localPosition = new Vector3(toPos.x - 80f, toPos.y) + deff;
        }
        else if (dir == Dir.RIGHT) {
            arrow.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));
            arrow.transform.localScale = new Vector3(1f, 1f, 0f);
            arrow.transform.localPosition = new Vector3(toPos.x + 80f, toPos.y) + deff;
        }
        arrow.SetActive(true);
    }

    /// <summary> 跳过按钮被点击 </summary>
    /// <param name="go"></param>
    private void skipClick(GameObject go)
    {
        // Skipping ends the whole chain at once: no finish action runs and next_id is not
        // followed.
        SoundUtils.PlaySFX(SoundUtils.effect.click);
        isGuide = false;
        if (target) {
            target.SetActive(false);
            Destroy(target);
        }
        gameObject.SetActive(false);
    }

    /// <summary> 按钮被点击 </summary>
    /// <param name="obj"></param>
    private void ButtonClick(GameObject obj) {
        // The click is forwarded to the original's onClick so the game reacts as though the real
        // button were pressed, before the clone is removed.
        if (fromTarget != null) {
            UIEventListener btn = UIEventListener.Get(fromTarget);
            if (btn.onClick != null) {
                btn.onClick(fromTarget);
            }
        }
        target.SetActive(false);
        Destroy(target);
        // The overlay is hidden before delayCheck, so a following step is shown by reactivating
        // it, which runs OnEnable again.
        gameObject.SetActive(false);
        delayCheck();
    }

    /// <summary> 黑屏被点击事件 </summary>
    /// <param name="obj"></param>
    public void BlackClick(GameObject obj) {
        // Clicks are ignored while delayCheck is handing over to checkNext.
        if (isCheck) {
            return;
        }
        // In a Tip step the mask only matters when the clone is not clickable; a clickable Tip
        // advances only through the clone.
        if (nowType == Type.Tip) {
            if (gInfo != null && gInfo.noClick) {   //不需要点击克隆
                if (target != null) {   //直接显示下面文字
                    target.SetActive(false);
                    Destroy(target);
                }
                msgBox.showTalk();
            }
        }
        else {
            msgBox.showTalk();
        }
    }

    /// <summary> 触发检测 </summary>
    /// <param name="triggerStr"></param>
    public void checkShow(string triggerStr) {
        if (triggerList == null) {
            triggerList = Cache.GuideTriggerList;
        }
        if (gList == null) {
            gList = Cache.GuideList;
        }
        // Trigger strings with no entry are ignored without any log.
        guide_trigger triggerInfo = (guide_trigger)triggerList[triggerStr];
        if (triggerInfo != null) {
            guide info = (guide)gList[triggerInfo.guide_id];
            Debuger.Log("[Guide trigger]-> " + triggerStr + " ");
            if (info != null) {
                // A new trigger replaces any forced-binding step that was still waiting.
                checkShowGuide = false;
                // Any trigger containing "level" (ordinal match) first calls main.showIndexPanel
                // before the guide is shown.
                if (triggerStr.IndexOf("level", System.StringComparison.Ordinal) != -1) {    //关卡需要复位场景
                    main.showIndexPanel();
                }
                showGuide(info);
            }
            else {
                Debuger.Log("guide" + triggerInfo.guide_id + " 引导数据配置错误");
            }
        }
    }

    /// <summary> 执行下一步 </summary>
    private void delayCheck() {
        // isCheck is set here and cleared at the start of checkNext, blocking BlackClick during
        // the handover.
        isCheck = true;
        checkNext();
    }

    /// <summary> 执行下一步 </summary>
    public void checkNext() {
        isCheck = false;
        // The current step's finish action always runs before the mystery check or the move to the
        // next step.
        checkFinish();
        // While Data.mystery.isGuide is true the chain stops here; the overlay stays visible only
        // if a clone still exists.
        if (Data.mystery.isGuide) {
            Debuger.Log("[Mystery Guide]");
            if (target == null) {
                gameObject.SetActive(false);
            }
            return;
        }
        if (target != null) {
            target.SetActive(false);
            Destroy(target);
        }
        // next_id 0 marks the last step of a chain.
        if (nowGuide.next_id == 0) {  //没有下一步
            isGuide = false;
            gameObject.SetActive(false);
            Debuger.Log("[Guide Over]");
            return;
        }
        Debuger.Log("[Guide Next]->" + nowGuide.next_id);
        if (gList == null) {
            gList = Cache.GuideList;
        }
        // A missing next record is only logged, leaving the overlay in its current state.
        guide info = (guide)gList[nowGuide.next_id];
        if (info != null) {
            showGuide(info);
        }
        else {
            Debuger.Log("guide" + nowGuide.next_id + " 引导数据配置错误");
        }
    }

    /// <summary> 当前引导完成检测 </summary>
    public void checkFinish() {
        if (finishList == null) {
            return;
        }
        // The action is looked up by the current step's id and is not removed, so it runs again if
        // that step repeats.
        System.Action act = (System.Action)finishList[nowGuide.id];
        if (act != null) {
            act();
        }
    }

    /// <summary> 绑定完成行为 </summary>
    /// <param name="guideId"></param>
    /// <param name="act"></param>
    public void bindFinish(int guideId, System.Action act) {
        if (finishList == null) {
            finishList = new Hashtable();
        }
        // Only one action is kept per guide ID; binding again replaces it.
        finishList[guideId] = act;
    }

    /// <summary> 绑定引导 </summary>
    /// <param name="btn">被绑定物体</param>
    /// <param name="guideList"></param>
    /// <param name="deff">箭头偏移</param>
    /// <param name="dir">箭头方向</param>
    /// <param name="noClick">不需要点击克隆</param>
    public void bind(GameObject btn, ArrayList guideList, Vector2 deff = default(Vector2), Dir dir = Dir.UP, bool noClick = false) {
        // One GuideInfo is stored per ID in guideList, all sharing the same object, offset,
        // direction and flag; every element must be a boxed int or the cast throws. For example,
        // bind(btn, [101, 102]) adds two entries that point at btn.
        if (gList == null) {
            gList = Cache.GuideList;
        }
        if (btnList == null) {
            btnList = new Hashtable();
        }
        if (guideList != null) {
            for (int i = 0; i < guideList.Count; i++) {
                GuideInfo gInfo = new GuideInfo();
                gInfo.id = (int)guideList[i];
                gInfo.btn = btn;
                gInfo.deff = deff;
                gInfo.dir = dir;
                gInfo.noClick = noClick;
                btnList[gInfo.id] = gInfo;
            }
        }
    }

    /// <summary> 绑定引导 </summary>
    /// <param name="btn">被绑定物体</param>
    /// <param name="guideId"></param>
    /// <param name="deff">箭头偏移</param>
    /// <param name="dir">箭头方向</param>
    /// <param name="noClick">不需要点击克隆</param>
    public void bind(GameObject btn, int guideId, Vector2 deff = default(Vector2), Dir dir = Dir.UP, bool noClick = false) {
        // Wraps the single ID in a list so both overloads store entries the same way.
        ArrayList list = new ArrayList();
        list.Add(guideId);
        bind(btn, list, deff, dir, noClick);
    }

    /// <summary> 解绑 </summary>
    /// <param name="btn"></param>
    /// <param name="guideId"></param>
    public void unbind(GameObject btn, int guideId = 0) {
        // Every entry whose bound object is btn is removed.
        if (btnList == null) {
            return;
        }
        ICollection keyCol = btnList.Values;
        // IDs are collected first because the Hashtable cannot be changed while its Values are
        // being enumerated.
        ArrayList keys = new ArrayList();
        foreach (GuideInfo keyInfo in keyCol) {
            if (keyInfo.btn == btn) {
                keys.Add(keyInfo.id);
            }
        }
        for (int i = 0; i < keys.Count; i++) {
            int id = (int)keys[i];
            btnList.Remove(id);
        }
    }

    /// <summary> 箭头方向 </summary>
    public enum Dir { UP, DOWN, LEFT, RIGHT }
    /// <summary> 引导类型 </summary>
    public enum Type { Talk, Tip }
}
