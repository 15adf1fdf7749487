/*
 * Drives the recruit screen: the player steps between scout tiers, sees prices and free counts for
 * two recruit types, sees three offered heroes and a storage list, and sends search requests to
 * the server. While enabled, it registers handlers for six RoleScout commands. Each handler loads
 * the reply into Data.recuit and redraws the affected parts, so the screen changes only after a
 * server reply. OnEnable picks the starting tier and requests fresh info. OnDisable removes the
 * handlers and stops every timed call, including the hero bounce loop and the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Pomelo.DotNetClient;
using LitJson;

public class RecuitPanel : BaseMonoBehaviour
{
		public GameObject returnBtn;
		public GameObject leftBtn;
		public GameObject RightBtn;
		public GameObject RecuitBtn1;
		public GameObject RecuitBtn2;

		public UILabel recuiteTypeTxt;
		public UILabel descTxt;
		public UILabel price1;
		public UILabel price2;
		public UILabel cdTxt1;

		public UILabel cdTxt2;

		public RecuitHeroItem hero1;
		public RecuitHeroItem hero2;
		public RecuitHeroItem hero3;

		public ConfirmPanel ConfirmPanel;

		public RecuitHeroList KeepList;
		public RecuitOKPanel recuitOk;

		/// <summary>
		/// Tiers in a Hashtable, taken from Cache.ScoutInfo on the first enable and kept after
		/// that; the left-button lookup reads it by integer keys.
		/// </summary>
		private Hashtable ScoutInfo;
		/// <summary>
		/// Tier currently shown; its scout_level goes into every search request.
		/// </summary>
		private scout_info currentScout;
		/// <summary>
		/// Set by checkAlert when an offered hero of appraise 4 or more can still be recruited; a
		/// search then needs a confirmation first.
		/// </summary>
		private bool showAlert;

		/// <summary>
		/// All five buttons share one click handler, which tells them apart by reference.
		/// </summary>
		public void Awake ()
		{
				UIEventListener.Get (returnBtn).onClick = ButtonClick;
				UIEventListener.Get (leftBtn).onClick = ButtonClick;
				UIEventListener.Get (RightBtn).onClick = ButtonClick;
				UIEventListener.Get (RecuitBtn1).onClick = ButtonClick;
				UIEventListener.Get (RecuitBtn2).onClick = ButtonClick;
				KeepList.removeItems ();
		}

		private void ButtonClick (GameObject go)
		{
				SoundUtils.PlaySFX (SoundUtils.effect.click);
				if (go == returnBtn) {
						main.showIndexPanel ();
				} else if (go == leftBtn) {
						// No level check is needed here: the current tier is unlocked, so any tier
						// with a lower unlock_level is unlocked too.
						scout_info info = getFrontScout ();
						if (info != null) {
								currentScout = info;
								showScoutInfo (currentScout);
						}
				} else if (go == RightBtn) {
						scout_info info = getNextScout ();
						// A higher tier is shown only once the role level reaches its
						// unlock_level; otherwise the tip shows that level, and at the top tier
						// nothing happens.
						if (info != null && info.unlock_level <= Data.role.level) {
								currentScout = info;
								showScoutInfo (currentScout);

						} else if (info != null) {
								Tip.show (string.Format (Manager.Language.GetString ("RecuitPanel.Tip", string.Empty), info.unlock_level), 20);
						}
				} else if (go == RecuitBtn1) {
						// checkAlert recomputes showAlert from the offered heroes right before the
						// choice, so a value left by showHero does not decide it.
						checkAlert ();
						if (showAlert) {
								Dialog.show (Manager.Language.GetString ("RecuitPanel.Dialog", string.Empty),
										string.Format (Manager.Language.GetString ("RecuitPanel.Dialog1", string.Empty), HeroConstants.getHeroRarityByQuality (4)), dialogBack1, DialogManager.DialogCount.YESNO);
						} else {
								// Type 1 goes with RecuitBtn1 and type 2 with RecuitBtn2; the
								// reply is handled by searchCallBack.
								JsonData data = new JsonData ();
								data ["level"] = currentScout.scout_level;
								data ["type"] = 1;
								Socket.Send (CMD.RoleScout_search, data);
						}
				} else if (go == RecuitBtn2) {
						checkAlert ();
						if (showAlert) {
								Dialog.show (Manager.Language.GetString ("RecuitPanel.Dialog", string.Empty),
										string.Format (Manager.Language.GetString ("RecuitPanel.Dialog1", string.Empty), HeroConstants.getHeroRarityByQuality (4)), dialogBack2, DialogManager.DialogCount.YESNO);
						} else {
								JsonData data = new JsonData ();
								data ["level"] = currentScout.scout_level;
								data ["type"] = 2;
								Socket.Send (CMD.RoleScout_search, data);
						}
				}
		}

		/// <summary>
		/// Sends the type 1 search only after the player confirms; a no answer sends nothing.
		/// </summary>
		private void dialogBack1 (bool yes)
		{
				if (yes) {
						JsonData data = new JsonData ();
						data ["level"] = currentScout.scout_level;
						data ["type"] = 1;
						Socket.Send (CMD.RoleScout_search, data);
				} 
		}

		private void dialogBack2 (bool yes)
		{
				if (yes) {
						JsonData data = new JsonData ();
						data ["level"] = currentScout.scout_level;
						data ["type"] = 2;
						Socket.Send (CMD.RoleScout_search, data);
				} 
		}

		/// <summary>
		/// Handlers added here are removed in OnDisable, so replies reach the panel only while it
		/// is enabled; a null Socket skips the whole setup.
		/// </summary>
		void OnEnable ()
		{
				if (Socket != null) {
						Socket.addCallBack (CMD.RoleScout_getinfo, infoCallBack);
						Socket.addCallBack (CMD.RoleScout_search, searchCallBack);
						Socket.addCallBack (CMD.RoleScout_sign, signCallBack);
						Socket.addCallBack (CMD.RoleScout_save, saveCallBack);
						Socket.addCallBack (CMD.RoleScout_buyPlace, buyCallBack);
						Socket.addCallBack (CMD.RoleScout_cancel, cancelCallBack);
						if (ScoutInfo == null) {
								ScoutInfo = Cache.ScoutInfo;
						}
						scout_info initInfo = null;
						// Chooses the unlocked tier with the highest unlock_level, tested against the
						// role level as the right button does.
						foreach (scout_info info in ScoutInfo.Values) {
								if (Data.role.level >= info.unlock_level) {
										if (initInfo == null || initInfo.unlock_level < info.unlock_level) {
												initInfo = info;
										}
								}
						}
						// The getinfo reply fills Data.recuit, and infoCallBack then draws heroes,
						// storage and prices and starts the bounce loop.
						Socket.Send (CMD.RoleScout_getinfo);
						currentScout = initInfo;
						showScoutInfo (currentScout);
				}
				// The countdown stops here; showHero restarts it when proNum is zero.
				showAlert = false;
				CancelInvoke ("reduceTime");
		}

		private scout_info getNextScout ()
		{
				// Returns the tier with the lowest unlock_level above the current one, whatever order
				// the Hashtable gives, so no tier is skipped.
				scout_info next = null;
				foreach (scout_info info in ScoutInfo.Values) {
						if (currentScout.unlock_level < info.unlock_level && (next == null || info.unlock_level < next.unlock_level)) {
								next = info;
						}
				}
				// Null at the highest tier, which ButtonClick treats as no move.
				return next;
		}

		/// <summary>
		/// Reads tiers by integer keys from ScoutInfo.Count down to 1 and returns the first whose
		/// unlock_level is below the current one, or null if none is, so a tier under a larger key
		/// wins.
		/// </summary>
		private scout_info getFrontScout ()
		{
				for (int i = ScoutInfo.Count; i > 0; i--) {
						scout_info info = (scout_info)ScoutInfo [i];
						if (currentScout.unlock_level > info.unlock_level) {
								return info;
						}
				}
				return null;
		}

		/// <summary>
		/// Sign, save and cancel replies all carry storage, so each reloads Data.recuit with it and
		/// redraws heroes and the keep list; sign also rebuilds the offered heroes first.
		/// </summary>
		public void signCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				Data.recuit.initHero ();
				Data.recuit.initStorage (msg ["data"] ["storage"]);
				showHero ();
				showKeepList ();
		}

		private void cancelCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				Data.recuit.initStorage (msg ["data"] ["storage"]);
				showHero ();
				showKeepList ();
		}

		public void saveCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				Data.recuit.initStorage (msg ["data"] ["storage"]);
				showHero ();
				showKeepList ();
		}

		/// <summary>
		/// Only the keep list is redrawn after a buyPlace reply.
		/// </summary>
		public void buyCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				showKeepList ();
		}

		/// <summary>
		/// Heroes and price labels are redrawn, since both read Data.recuit; the keep list is left
		/// as it is.
		/// </summary>
		public void searchCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				Data.recuit.initHero ();
				showScoutInfo (currentScout);
				showHero ();
		}

		public void infoCallBack (JsonData msg)
		{
				Data.recuit.initData (msg ["data"]);
				Data.recuit.initHero ();
				showHero ();
				showKeepList ();
				showScoutInfo (currentScout);
				// Starts a loop that alternates every 5 seconds: heroes 1 and 3 jump, then hero 2,
				// then 1 and 3 again, until CancelInvoke in OnDisable ends it.
				Invoke ("JumpHero1", 5f);
		}

		void JumpHero1 ()
		{
				hero1.Jump ();
				hero3.Jump ();
				Invoke ("JumpHero2", 5f);
		}

		void JumpHero2 ()
		{
				hero2.Jump ();
				Invoke ("JumpHero1", 5f);
		}

		void OnDisable ()
		{
				if (Socket != null) {
						Socket.removeCallBack (CMD.RoleScout_getinfo, infoCallBack);
						Socket.removeCallBack (CMD.RoleScout_search, searchCallBack);
						Socket.removeCallBack (CMD.RoleScout_sign, signCallBack);
						Socket.removeCallBack (CMD.RoleScout_save, saveCallBack);
						Socket.removeCallBack (CMD.RoleScout_buyPlace, buyCallBack);
						Socket.removeCallBack (CMD.RoleScout_cancel, cancelCallBack);
				}
				CancelInvoke ();
				showAlert = false;
		}

		void showScoutInfo (scout_info info)
		{
				recuiteTypeTxt.text = info.name;
				descTxt.text = info.desc_normal + "\n" + info.desc_pro;
				setting_info setInfo1 = (setting_info)Cache.SettingInfo ["scout_normal_money"];
				setting_info setInfo2 = (setting_info)Cache.SettingInfo ["scout_pro_gold"];
				// While normalNum is above zero, the localized RecuitPanel.price1 text is shown in
				// place of the price; otherwise the price comes from the scout_normal_money
				// setting through ResInfo.str2info. price2 does the same with proNum and
				// scout_pro_gold.
				price1.text = Data.recuit.normalNum > 0 ? Manager.Language.GetString ("RecuitPanel.price1", string.Empty) : ResInfo.str2info (setInfo1.value).numStr;
				price2.text = Data.recuit.proNum > 0 ? Manager.Language.GetString ("RecuitPanel.price1", string.Empty) : ResInfo.str2info (setInfo2.value).numStr;
		}

		void showHero ()
		{
				// Fills the three hero slots from heroList keys 1 to 3; a missing entry gives a
				// null info, which is passed to the slot as it is.
				int i = 1;
				while (i <= 3) {
						hero_info info = Data.recuit.heroList [i] as hero_info;
						showAlert = info != null && info.appraise >= 4 && Data.recuit.checkCanRecuit (info.uid);
						switch (i) {
						case 1:
								showHeroItem (hero1, info);
								break;
						case 2:
								showHeroItem (hero2, info);
								break;
						case 3:
								showHeroItem (hero3, info);
								break;
						}
						i++;
				}
				// With a count left, each label shows that count; when proNum is zero, the second
				// label becomes a live countdown instead.
				if (Data.recuit.normalNum > 0) {
						cdTxt1.text = string.Format (Manager.Language.GetString ("RecuitPanel.cdTxt1", string.Empty), Data.recuit.normalNum);
				} else {
						cdTxt1.text = Manager.Language.GetString ("RecuitPanel.cdTxt2", string.Empty);
				}

				if (Data.recuit.proNum > 0) {
						cdTxt2.text = string.Format (Manager.Language.GetString ("RecuitPanel.cdTxt1", string.Empty), Data.recuit.proNum);
				} else {
						// Cancelling first keeps a single repeating countdown when showHero runs
						// again; the direct call fills the label at once instead of after one
						// second.
						CancelInvoke ("reduceTime");
						reduceTime ();
						InvokeRepeating ("reduceTime", 1, 1);
				}
		} 
		
		/// <summary>
		/// Shows the time left as proExpire minus server_time, then lowers proExpire by one each
		/// second. Example: a gap of 3 shows 3, 2, then 1; after that tick the gap is 0, the repeat
		/// stops and the label shows the count text with proNum.
		/// </summary>
		void reduceTime ()
		{
				cdTxt2.text = string.Format (Manager.Language.GetString ("RecuitPanel.cdTxt3", string.Empty), StringUtil.timeFormat (Data.recuit.proExpire - Data.role.server_time, true));
				Data.recuit.proExpire--;
				if (Data.recuit.proExpire - Data.role.server_time <= 0) {
						CancelInvoke ("reduceTime");
						cdTxt2.text = string.Format (Manager.Language.GetString ("RecuitPanel.cdTxt1", string.Empty), Data.recuit.proNum);
				}
		}

		/// <summary>
		/// Stops at the first hero of appraise 4 or more that checkCanRecuit accepts, leaving
		/// showAlert true; if there is none, it ends false.
		/// </summary>
		void checkAlert ()
		{
				int i = 1;
				while (i <= 3) {
						hero_info info = Data.recuit.heroList [i] as hero_info;
						showAlert = info != null && info.appraise >= 4 && Data.recuit.checkCanRecuit (info.uid);
						if (showAlert)
								break;
						i++;
				}
		}

		/// <summary>
		/// Rebuilds the list from scratch: stored heroes, empty slots up to storageMax, one item
		/// with the second flag set, then more flagged items until there are at least 5. Example: 2
		/// stored with storageMax 3 gives 2 heroes, 1 empty and 2 flagged items; 4 stored with
		/// storageMax 6 gives 7 items and no padding.
		/// </summary>
		public void showKeepList ()
		{
				KeepList.removeItems ();
				if (Data.recuit.storage != null && Data.recuit.storage.Count > 0) {
						IDictionary heroStorage = Data.recuit.storage;
						foreach (DictionaryEntry key in heroStorage) {
								JsonData hero = (JsonData)key.Value;
								KeepList.addItem (hero);
						}
				}
				int normalCount = KeepList.Length ();
				int count = Data.recuit.storageMax - normalCount;
				for (int i = 0; i < count; i++) {
						KeepList.addItem (null);
				}
				KeepList.addItem (null, true);
				for (int i = 0; i < 5; i++) {
						if (KeepList.Length () >= 5) {
								break;
						} else {
								KeepList.addItem (null, true);
						}
				}

				KeepList.Reposition ();
		}

		void showHeroItem (RecuitHeroItem hero, hero_info info)
		{
				hero.showInfo (info);
		}

		public void showConfirmPanel (hero_info info, bool isKeep = false)
		{
				ConfirmPanel.show (info, isKeep);
		}

		public void showRecuitOk (hero_info info)
		{
				recuitOk.show (info);
		}
}
