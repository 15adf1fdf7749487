/*
 * Plays the reveal of recruited heroes. RecuitShowPanel takes a JSON object of hero ids. A single
 * result plays on its template item; several results are cloned into a grid and played one after
 * another, each item's finished animation calling showMovieList for the next. Heroes at or above
 * maxQuality also run SuperLight, which then drives the chain in place of the item.
 * RecuitShowHeroItem owns one card: showInfo loads the hero and hides its parts, then showMovie
 * animates the reveal or quickShow jumps to its end state. Clicks on the black backdrop, together
 * with a 3-second canHide timer, decide when the grid skips ahead and when the panel closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;
using Pomelo.DotNetClient;
using LitJson;

public class RecuitShowHeroItem : BaseMonoBehaviour
{
		public GameObject defaultImg;
		public UISprite pan;
		public UISprite card;
		public BaseAvatar Avatar;
		public UISprite ring;
		public GameObject newSign;
		public UISprite lightEffect;
		public GameObject whiteLight;
		public UISprite majorSign;
		public UISprite heroRing;
		public UISpriteAnimation recuitEffect;

		public UILabel heroName;
		public UILabel talkTxt;

		public hero_info _info;//自身对应的武将
		/// <summary>
		/// Set by the panel before playback; decides whether the new sign and the quote are shown.
		/// </summary>
		public bool isNew;
		System.Action _callback;//结束回调

		public void Awake ()
		{
		}

		/// <summary>
		/// Opens the card panel for this hero when the pan is clicked.
		/// </summary>
		private void ButtonClick (GameObject go)
		{
				SoundUtils.PlaySFX (SoundUtils.effect.click);
				if (pan.gameObject == go) {
						main.showCardPanel (_info);
				}
		}

		/// <summary>
		/// Loads the hero by id from Cache.HeroList, hides pan, type sign and white light, and
		/// clears the name, so the item stays blank until showMovie or quickShow.
		/// </summary>
		public void showInfo (int id)
		{
				this._info = (hero_info)Cache.HeroList [id];
				pan.gameObject.SetActive (false);
				majorSign.gameObject.SetActive (false);
				whiteLight.SetActive (false);
				heroName.text = string.Empty;
		}

		/// <summary>
		/// The callback runs once the card finishes its second spin, unless bigLight is true.
		/// RecuitShowPanel passes true for heroes that also play SuperLight, whose own callback
		/// advances the chain, so the chain steps once per hero.
		/// </summary>
		public void showMovie (System.Action callback = null, bool bigLight = false)
		{
				_callback = callback;
				Avatar.gameObject.SetActive (false);
				recuitEffect.gameObject.SetActive (false);
				pan.gameObject.SetActive (true);
				majorSign.gameObject.SetActive (true);
				whiteLight.SetActive (true);
				ring.gameObject.SetActive (false);
				heroRing.gameObject.SetActive (false);
				newSign.gameObject.SetActive (false);
				// Sprite names are built from appraise, so each quality needs matching sprites;
				// for example, appraise 4 uses 4recruitcard and recruitlight4.
				pan.spriteName = HeroConstants.getQualityPan (_info.appraise);
				card.gameObject.SetActive (true);
				card.spriteName = _info.appraise + "recruitcard";
				heroRing.spriteName = "recruitlight" + _info.appraise;
				//卡牌渐显动画
				TweenAlpha tweenAlpha = MovieUtils.getComponent<TweenAlpha> (card.gameObject);
				tweenAlpha.delay = 0;
				tweenAlpha.from = 0.2f;
				tweenAlpha.duration = 0.3f;	
				tweenAlpha.to = 1f;
				// ResetToBeginning restarts the tween from the from value just set, even when it
				// has run before.
				tweenAlpha.ResetToBeginning ();

				tweenAlpha.PlayForward ();

				//卡牌移动动画
				TweenPosition trMove = MovieUtils.getComponent<TweenPosition> (card.gameObject);
				trMove.delay = 0;
				// The card drops from y 100 to y 55 in 0.2 s while fading in over 0.3 s and
				// spinning a full turn over 0.4 s.
				trMove.from = new Vector3 (2, 100);
				trMove.duration = 0.2f;
				trMove.to = new Vector3 (2, 55);
				trMove.ResetToBeginning ();
				trMove.PlayForward ();

				//卡牌旋转动画
				TweenRotation tweenRotation = MovieUtils.getComponent<TweenRotation> (card.gameObject);
				tweenRotation.ResetToBeginning ();
				tweenRotation.duration = 0.4f;
				tweenRotation.from = new Vector3 (0, 0);
				tweenRotation.to = new Vector3 (0, 360);
				tweenRotation.PlayForward ();


				//卡牌旋转动画清空事件并添加下一个动作
				tweenRotation.onFinished.Clear ();
				EventDelegate.Add (tweenRotation.onFinished, () => { 
						// Second stage: a 270-degree spin in 0.3 s. During it, the card fades out
						// after 0.2 s while the avatar model fades in over the same span, so the
						// hero takes the card's place.
						tweenRotation.duration = 0.3f;
						tweenRotation.from = new Vector3 (0, 0);
						tweenRotation.to = new Vector3 (0, 270);
						tweenRotation.ResetToBeginning ();
						tweenRotation.PlayForward ();

						//播放抽卡序列帧特效
						recuitEffect.gameObject.SetActive (true);
						recuitEffect.ResetToBeginning ();
						recuitEffect.Play ();

						tweenAlpha.delay = 0.2f;
						tweenAlpha.from = 1f;
						tweenAlpha.duration = 0.3f;
						tweenAlpha.to = 0f;
						tweenAlpha.ResetToBeginning ();
						tweenAlpha.PlayForward ();

						// tweenAlpha now refers to the avatar model's tween; the card's fade was
						// already started above.
						tweenAlpha = MovieUtils.getComponent<TweenAlpha> (Avatar.model.gameObject);
						tweenAlpha.delay = 0.2f;
						tweenAlpha.from = 0f;
						tweenAlpha.duration = 0.3f;
						tweenAlpha.to = 1f;
						tweenAlpha.ResetToBeginning ();
						tweenAlpha.PlayForward ();

						Avatar.gameObject.SetActive (true);
						Avatar.show (_info.model);


						newSign.SetActive (isNew);
						// The new sign shrinks from five times its size to normal in 0.3 s; it and
						// the quote show only when isNew is true.
						TweenScale tsNew = MovieUtils.getComponent<TweenScale> (newSign);
						tsNew.duration = 0.3f;
						tsNew.from = new Vector3 (5f, 5f);
						tsNew.to = new Vector3 (1f, 1f);
						tsNew.ResetToBeginning ();
						tsNew.PlayForward ();
						talkTxt.gameObject.SetActive (isNew);
						talkTxt.text = _info.quote;
						playTween (talkTxt.gameObject);
						// Extras build up with quality: appraise 3 adds the ring, 4 also adds the
						// hero ring, and 5 or more also adds the light effect.
						if (_info.appraise >= 3) {
								ring.spriteName = HeroConstants.getQualityRing (_info.appraise);
								TweenScale scale = ring.gameObject.GetComponent<TweenScale> ();
								scale.ResetToBeginning ();
								scale.PlayForward ();
								ring.gameObject.SetActive (true);
						}
						if (_info.appraise >= 4) {
								TweenScale scale = heroRing.gameObject.GetComponent<TweenScale> ();
								scale.ResetToBeginning ();
								scale.PlayForward ();
								heroRing.gameObject.SetActive (true);
						}
						lightEffect.gameObject.SetActive (_info.appraise >= 5);
						lightEffect.color = HeroConstants.getHeroColor (_info.appraise);
						majorSign.spriteName = "type" + _info.weapon_type;
						heroName.text = ItemConstants.getColorNameByQuality (_info.name, _info.appraise);

						UISpriteAnimation uiSprit = whiteLight.GetComponent<UISpriteAnimation> ();
						uiSprit.Play ();

						playTween (heroName.gameObject);
						playTween (majorSign.gameObject);

						// Clearing first leaves the final step as the only handler for the end of
						// the 270-degree spin.
						tweenRotation.onFinished.Clear ();

						EventDelegate.Add (tweenRotation.onFinished, () => {
								tweenRotation.onFinished.Clear ();
								// The card is hidden at the end so only the avatar remains.
								card.gameObject.SetActive (false);
								if (_callback != null && bigLight == false)
										_callback ();
						}, true);
				}, true);
	}

		/// <summary>
		/// 对GameObject组件执行播放tween动作
		/// </summary>
		/// <param name="go">目标GameObject.</param>
		private void playTween (GameObject go)
		{
				// Adds a TweenAlpha if the object has none, then fades from 0.1 to 1 over 0.5 s
				// after a 0.5 s delay.
				TweenAlpha tw = go.GetComponent<TweenAlpha> ();
				if (!tw)
						tw = go.AddComponent<TweenAlpha> ();
				if (tw) {
						tw.delay = 0.5f;
						tw.from = 0.1f;
						tw.duration = 0.5f;
						tw.to = 1;
						tw.ResetToBeginning ();
						tw.PlayForward ();
				}
		}

		/// <summary>
		/// Drops the avatar argument's model from 1000 units above its place over 0.3 s after a 0.4
		/// s delay, tilted 90 degrees on z. Then come two small hops, a hold, a higher jump through
		/// avatar.showJump with callback, and a 0.1 s turn back upright. Jump settings are written
		/// to this item's Avatar field.
		/// </summary>
		public void showFallDown (BaseAvatar avatar, System.Action callback)
		{
				

				Avatar.jumpHeight = 60;
				Avatar.jumpUpTime = 0.2f;
				Avatar.jumpDownTime = 0.15f;
				Vector3 original = avatar.model.transform.localPosition;
				avatar.model.transform.localPosition = new Vector3 (original.x, original.y + 1000);
				TweenPosition tp = MovieUtils.getComponent<TweenPosition> (Avatar.model.gameObject);
				tp.method = UITweener.Method.EaseOut;
				tp.duration = 0.3f;
				tp.from = Avatar.model.transform.localPosition;
				tp.to = original;
				tp.delay = 0.4f;
				tp.ResetToBeginning ();
				tp.PlayForward ();
				TweenRotation tr = avatar.model.gameObject.GetComponent<TweenRotation> () ?? avatar.model.gameObject.AddComponent<TweenRotation> ();
				avatar.changeState = BaseAvatar.Action.stand;
				tr.delay = tp.delay;
				tr.duration = avatar.jumpDownTime;
				tr.style = UITweener.Style.Once;
				tr.from = new Vector3 (0, 0, 0);
				tr.to = new Vector3 (0, 0, 90);
				tr.enabled = true;
				tr.ResetToBeginning ();
				tr.PlayForward ();
				EventDelegate.Add (tp.onFinished, () => {
						Avatar.model.transform.localPosition = original;
						showSmallJump (() => {
								tr.delay = 0.5f;
								tr.duration = 0.3f;
								tr.style = UITweener.Style.Once;
								tr.from = new Vector3 (0, 0, 90);
								// From and to are both 90, so this tween only holds the tilt: a
								// 0.5 s delay plus 0.3 s.
								tr.to = new Vector3 (0, 0, 90);
								tr.ResetToBeginning ();
								tr.PlayForward ();
								EventDelegate.Add (tr.onFinished, () => {
										Avatar.jumpHeight = 90;
										Avatar.jumpUpTime = 0.15f;
										Avatar.jumpDownTime = 0.1f;
										// callback goes to the jump and runs when it ends, while
										// _callback from the last showMovie runs right away below.
										avatar.showJump (new Vector2 (0, -15), new Vector2 (),callback);
										tr.delay = 0;
										tr.duration = 0.1f;
										tr.style = UITweener.Style.Once;
										tr.from = tr.to;
										tr.to = new Vector3 (0, 0, 0);
										tr.ResetToBeginning ();
										tr.PlayForward ();
										if (_callback != null)
												_callback ();
								}
								, true);
						});

				}, true);
		}

		/// <summary>
		/// Two hops: the first at height 8, the second at half that, 4, after which callback runs.
		/// </summary>
		void showSmallJump (System.Action callback)
		{
				Avatar.jumpHeight = 8;
				Avatar.jumpUpTime = 0.15f;
				Avatar.jumpDownTime = 0.05f;
				Avatar.showJump (new Vector2 (0, -15), new Vector2 (0, -15), () => {
						Avatar.jumpHeight = Avatar.jumpHeight / 2f;
						Avatar.showJump (new Vector2 (0, -15), new Vector2 (0, -15), callback);
				});
		}

		/// <summary>
		/// 快速完成抽卡显示效果
		/// </summary>
		public void quickShow ()
		{
				gameObject.SetActive (true);
				card.gameObject.SetActive (false);
				pan.gameObject.SetActive (true);
				pan.spriteName = HeroConstants.getQualityPan (_info.appraise);
				Avatar.gameObject.SetActive (true);
				Avatar.show (_info.model);
				newSign.SetActive (isNew);
				talkTxt.gameObject.SetActive (isNew);
				talkTxt.text = _info.quote;
				//开启底框
				heroRing.spriteName = "recruitlight" + _info.appraise;
				if (_info.appraise >= 3) {
						ring.spriteName = HeroConstants.getQualityRing (_info.appraise);
						TweenScale ts = ring.gameObject.GetComponent<TweenScale> ();
						ts.ResetToBeginning ();
						ts.PlayForward ();
						ring.gameObject.SetActive (true);
				}
				//开启背景光圈
				if (_info.appraise >= 4) {
						TweenScale ts = heroRing.gameObject.GetComponent<TweenScale> ();
						ts.ResetToBeginning ();
						ts.PlayForward ();
						heroRing.gameObject.SetActive (true);
				}
				lightEffect.gameObject.SetActive (_info.appraise >= 5);
				lightEffect.color = HeroConstants.getHeroColor (_info.appraise);
				majorSign.spriteName = "type" + _info.weapon_type;
				heroName.text = ItemConstants.getColorNameByQuality (_info.name, _info.appraise);
		}
}

public class RecuitShowPanel : BaseMonoBehaviour
{
		public GameObject black;
		public RecuitShowHeroItem hero;
		public UIGrid grid;
		public SuperLight superLight;

		public GameObject summonSp;
		public DynamicCountLabel summonTxt;

		/// <summary>
		/// Click counter: a click with showCount at 2 or more closes the panel, and canHide can
		/// jump it to 3.
		/// </summary>
		int showCount;

		/// <summary>
		/// Items in play order for showMovieList.
		/// </summary>
		ArrayList showlist;

		/// <summary>
		/// Position of the item now playing, counted from 1; 0 before the chain starts.
		/// </summary>
		int showIndex;

		System.Action _endBack;
		private JsonData _list;

		/// <summary>
		/// Set by canHide when no click came within 3 s; the next click then sets showCount to 3,
		/// so the click after it closes the panel.
		/// </summary>
		private bool notQuickShow;
		/// <summary>
		/// Quality from which a hero also plays SuperLight; Awake may change it from settings.
		/// </summary>
		int maxQuality = 5;

		/// <summary>
		/// While true, showMovieList returns at once, so pending item callbacks start no more
		/// reveals.
		/// </summary>
		bool isQuickShow;

		public void Awake ()
		{
				UIEventListener.Get (black).onClick = onClick;
				// Reads summon_desc_2 as semicolon-separated time:quality pairs and takes the
				// quality of the first pair whose time is above Data.role.server_day, keeping 5 if
				// none is. Example: for 3:4;7:5, server_day 2 gives 4 and server_day 5 gives 5.
				setting_info info = (setting_info)Cache.SettingInfo ["summon_desc_2"];
				string[] summonSetList = StringUtil.Split (info.value, ";");
				foreach (string s in summonSetList) {
						string[] str = StringUtil.Split (s, ":");
						int time = Convert.ToInt32 (str [0]);
						int quality = Convert.ToInt32 (str [1]);
						if (Data.role.server_day < time) {
								maxQuality = quality;
								break;
						}
				}
				showCount = 0;
		}

		/// <summary>
		/// Trace with several results and no wait: the first click (showCount 0) jumps the grid to
		/// its end state, calls _endBack and makes showCount 1; the second click makes it 2; the
		/// third closes and calls _endBack again. If canHide ran first, the first click quick-shows
		/// and sets showCount to 3, and the second click closes.
		/// </summary>
		void onClick (GameObject go)
		{
				SoundUtils.PlaySFX (SoundUtils.effect.click);
				if (showCount == 0 && _list.Count != 1) {
						quickShow ();
						isQuickShow = false;
						if (_endBack != null)
								_endBack ();
				}
				if (showCount >= 2) {
						gameObject.SetActive (false);					
						CancelInvoke ();
						if (_endBack != null)
								_endBack ();
				}
				if (notQuickShow) {
						showCount = 3;
						notQuickShow = false;
				} else {
						showCount++;
				}
		}

		/// <summary>
		/// Sets isQuickShow, starts another 3 s canHide timer and, for several results, rebuilds
		/// the grid with items already in their end state; with one result, only the flag and the
		/// timer change.
		/// </summary>
		void quickShow ()
		{
				isQuickShow = true;
				Invoke ("canHide", 3f);
				TransformUtils.removeAllChilds (grid.gameObject, false);
				if (_list.Count != 1) {
						hero.gameObject.SetActive (false);
						showlist = new ArrayList ();
						showIndex = 0;
						IDictionary infoList = _list;
						foreach (DictionaryEntry key in infoList) {
								int id = Convert.ToInt32 (key.Key.ToString ());
								// Any value whose text is not "1" marks the hero as new.
								bool isNew = key.Value.ToString () != "1";
								GameObject ui = NGUITools.AddChild (grid.gameObject, hero.gameObject);				
								ui.SetActive (true);
								RecuitShowHeroItem item = ui.GetComponent<RecuitShowHeroItem> ();
								item.showInfo (id);
								item.isNew = isNew;
								item.quickShow ();
						}
						grid.Reposition ();
				}
		}

		public void show (JsonData list, System.Action endback)
		{
				_endBack = endback;
				_list = list;
				showCount = 0;
				// canHide fires after 3 s and changes what the next click does.
				Invoke ("canHide", 3f);
				gameObject.SetActive (true);
				TransformUtils.removeAllChilds (grid.gameObject, false);
				showlist = new ArrayList ();
				// A single result plays on the template with no callback, so the chain runs only
				// through SuperLight, when the hero reaches maxQuality.
				if (list.Count == 1) {
						IDictionary infoList = list;
						foreach (DictionaryEntry key in infoList) {
								int id = Convert.ToInt32 (key.Key.ToString ());
								bool isNew = key.Value.ToString () != "1";
								hero.showInfo (id);
								hero.isNew = isNew;
								hero.gameObject.SetActive (true);
								hero.showMovie (null);
								if (hero._info.appraise >= maxQuality) {
										showlist.Add (hero);
										superLight.show (hero._info.uid, showMovieList);
								}
						}
				} else {
						hero.gameObject.SetActive (false);
						showlist = new ArrayList ();
						showIndex = 0;
						IDictionary infoList = list;
						foreach (DictionaryEntry key in infoList) {
								int id = Convert.ToInt32 (key.Key.ToString ());
								bool isNew = key.Value.ToString () != "1";

								GameObject ui = NGUITools.AddChild (grid.gameObject, hero.gameObject);				
								ui.SetActive (true);
								RecuitShowHeroItem item = ui.GetComponent<RecuitShowHeroItem> ();
								item.showInfo (id);
								item.isNew = isNew;
								showlist.Add (item);
						}
						grid.Reposition ();
						// Starts the chain; each item's finish calls showMovieList for the next.
						showMovieList ();
				}
		}

		/// <summary>
		/// Example with three items: showIndex goes 1, 2, 3 as each item finishes, and at 4 it
		/// exceeds the count and the chain stops. An item at or above maxQuality plays with
		/// bigLight, so only SuperLight's callback advances the chain.
		/// </summary>
		void showMovieList ()
		{
				if (isQuickShow)
						return;
				showIndex++;
				// showIndex is 1-based; once it passes the list length, the chain ends.
				if (showIndex <= showlist.Count) {
						RecuitShowHeroItem h = (RecuitShowHeroItem)showlist [showIndex - 1];
						if (h._info.appraise >= maxQuality) {
								h.showMovie (showMovieList, true);
								superLight.show (h._info.uid, showMovieList);
						} else {
								h.showMovie (showMovieList);
						}
				}
		} 

		/// <summary>
		/// Slides summonSp from x -500 to 25 in 0.3 s, then back to -10 in 0.1 s. A one-shot
		/// handler on tp.onFinished then shows the label from 0 and counts up to count * once; for
		/// example, 3 and 10 count to 30.
		/// </summary>
		public void showSummonTxt (int count, int once)
		{
				summonTxt.gameObject.SetActive (false);
				summonSp.transform.localPosition = new Vector3 (-500, 477);			
				Vector3 position = summonSp.transform.localPosition;
				TweenPosition tp = MovieUtils.getComponent<TweenPosition> (summonSp);
				tp.delay = 0;
				tp.duration = 0.3f;
				tp.from = position;
				tp.to = new Vector3 (25, 477);
				tp.ResetToBeginning ();
				tp.PlayForward ();
				// Clearing drops handlers left by earlier calls before the new one is added.
				tp.onFinished.Clear ();
				EventDelegate.Add (tp.onFinished, () => {
						Vector3 p = summonSp.transform.localPosition;
						TweenPosition tp1 = MovieUtils.getComponent<TweenPosition> (summonSp);
						tp1.delay = 0;
						tp1.duration = 0.1f;
						tp1.from = p;
						tp1.to = new Vector3 (-10, 477);
						tp1.ResetToBeginning ();
						tp1.PlayForward ();
						EventDelegate.Add (tp.onFinished, () => {
								summonTxt.gameObject.SetActive (true);
								summonTxt.getLabel.text = "0";
								summonTxt.showCount (count * once);
						}, true);
				}, true);
		}

		/// <summary>
		/// Called 3 s after show or quickShow. With no click yet, it sets notQuickShow; otherwise
		/// it sets showCount to 3, so the next click closes the panel.
		/// </summary>
		public void canHide ()
		{
				if (showCount == 0) {
						notQuickShow = true;
				} else {
						showCount = 3;
				}
		}
}
