/// <summary>
/// Holds hundreds of dotted identifiers as public string fields, grouped in blocks by prefix. Every
/// value except Change has the form Prefix.action. Most field names join the same two parts with an
/// underscore, so new CommandName().Mall_buy yields "Mall.buy". The fields are instance fields with
/// initializers rather than const or static, so code reads them through a CommandName object, and
/// each new object starts with these same literal values. The class has no methods, so any matching
/// against these texts happens in the code that uses it, and that code compares the string value,
/// not the field name.
/// </summary>
public class CommandName{
	/// <summary>
	/// Unlike the other values, this one has no dot and no prefix, so code that splits values on
	/// the dot gets one part here instead of two.
	/// </summary>
	public string Change = "Change";
	/// <summary>
	/// Values are compared as written: string equality in C# is ordinal and case-sensitive, so
	/// "Role.Register" or a value with extra spaces would not equal this field.
	/// </summary>
	public string Role_register = "Role.register"; 
	/// <summary>
	/// Role.logins and Role.loginr, on the next line, differ only in their last letter, so an exact
	/// comparison is needed to tell them apart.
	/// </summary>
	public string Role_logins = "Role.logins";
	public string Role_loginr = "Role.loginr";
	/// <summary>
	/// Role.info here and Role.getInfo two lines down are separate values; neither is an alias of
	/// the other.
	/// </summary>
	public string Role_info = "Role.info";
	public string Role_sign = "Role.sign";
	public string Role_getInfo = "Role.getInfo";
	/// <summary>
	/// This value sits inside the Role block but carries the Daily prefix, so a block's position
	/// does not tell you its members' prefix; read each value.
	/// </summary>
	public string Daily_init = "Daily.init";
	public string Role_getUid = "Role.getUid";
	public string Role_firstCombat = "Role.firstCombat";
	public string Role_quick = "Role.quick";
	public string Role_getmod = "Role.getmod";
	public string Role_setmod = "Role.setmod";
	public string Role_warn = "Role.warn";
	public string Role_rename = "Role.rename";
	/// <summary>
	/// Another value with its own prefix, Notice, inside the Role run.
	/// </summary>
	public string Notice_getinfo = "Notice.getinfo";
	public string Role_version = "Role.version";
	
	/// <summary>
	/// The RoleItem block starts here. RoleItem.merge and RoleItem.mergex, a few lines down, are
	/// two distinct values that differ by one trailing letter.
	/// </summary>
	public string RoleItem_list = "RoleItem.list";
	public string RoleItem_use = "RoleItem.use";
	public string RoleItem_sell = "RoleItem.sell";
	public string RoleItem_merge = "RoleItem.merge";
	public string RoleItem_mergex = "RoleItem.mergex";
	public string RoleItem_lock = "RoleItem.lock";

	/// <summary>
	/// The RoleScout block starts here. More RoleScout values (getHeroNews, getHeroReward, notify)
	/// appear further down, next to the Quest block, so a search for every RoleScout value has to
	/// cover both places.
	/// </summary>
	public string RoleScout_getinfo = "RoleScout.getinfo";
	public string RoleScout_search = "RoleScout.search";
	public string RoleScout_save = "RoleScout.save";
	public string RoleScout_cancel = "RoleScout.cancel";
	/// <summary>
	/// The action part sign also appears under other prefixes, such as Role.sign; the whole dotted
	/// text, prefix included, is what makes each value distinct.
	/// </summary>
	public string RoleScout_sign = "RoleScout.sign";
	public string RoleScout_buyPlace = "RoleScout.buyPlace";

	/// <summary>
	/// Action parts like getinfo, exchange and gift repeat across many prefixes, for example
	/// Tavern.getinfo, Mall.getinfo and Sign.getinfo, so matching on the action part alone would
	/// confuse these values.
	/// </summary>
	public string Tavern_getinfo = "Tavern.getinfo";
	public string Tavern_start = "Tavern.start";
	public string Tavern_exchange = "Tavern.exchange";
	public string Tavern_gift = "Tavern.gift";
	public string Tavern_getlog = "Tavern.getlog";

	/// <summary>
	/// The RoleHero block starts here. Action parts here are camel-cased, such as getHeros and
	/// getSellRes, and must be matched with that exact casing.
	/// </summary>
	public string RoleHero_getHeros = "RoleHero.getHeros";
	public string RoleHero_sell = "RoleHero.sell";
	public string RoleHero_getSellRes = "RoleHero.getSellRes";
	public string RoleHero_fighting = "RoleHero.fighting";
	public string RoleHero_sleep = "RoleHero.sleep";
	public string RoleHero_order = "RoleHero.order";
	public string RoleHero_addexp = "RoleHero.addexp";
	public string RoleHero_change = "RoleHero.change";
	public string RoleHero_jobs = "RoleHero.jobs";
	public string RoleHero_unlock = "RoleHero.unlock";

	public string RoleWake_getinfo = "RoleWake.getinfo";
	public string RoleWake_start = "RoleWake.start";
	public string RoleWake_set = "RoleWake.set";
	public string RoleWake_auto = "RoleWake.auto";
	public string RoleWake_upSkill = "RoleWake.upSkill";
	public string RoleWake_setSkill = "RoleWake.setSkill";
	public string RoleWake_autoSkill = "RoleWake.autoSkill";
	public string RoleWake_merge = "RoleWake.merge";

	/// <summary>
	/// The field prefix is spelled Roleupgrade with a lowercase u, while the value uses
	/// RoleUpgrade; the value's spelling is what any comparison sees.
	/// </summary>
	public string Roleupgrade_getinfo = "RoleUpgrade.getinfo";
	public string Roleupgrade_start = "RoleUpgrade.start";
	
	public string Gem_wake = "Gem.wake";
	public string Gem_up = "Gem.up";
	
	public string RoleTeam_getinfo = "RoleTeam.getinfo";
	/// <summary>
	/// The trailing 2 in takeon2 and takeoff2 is part of the value, so "RoleTeam.takeon" would not
	/// equal it.
	/// </summary>
	public string RoleTeam_takeon2 = "RoleTeam.takeon2";
	public string RoleTeam_takeoff2 = "RoleTeam.takeoff2";
	public string RoleTeam_getWeaponTypes = "RoleTeam.getWeaponTypes";
	public string RoleTeam_upWeaponType = "RoleTeam.upWeaponType";
	public string RoleTeam_setWeaponType = "RoleTeam.setWeaponType";
	public string RoleTeam_sethero = "RoleTeam.sethero";

	/// <summary>
	/// The RoleMerge block mixes casings: some actions are lowercase words run together, such as
	/// composeexchange and composebuynum, and others are camel-cased, such as exchangeHero and
	/// heroFlush. Each has to be copied exactly.
	/// </summary>
	public string RoleMerge_equip = "RoleMerge.equip";
	public string RoleMerge_hero = "RoleMerge.hero";
	public string RoleMerge_gem = "RoleMerge.gem";
	public string RoleMerge_info = "RoleMerge.info";
	public string RoleMerge_flush = "RoleMerge.flush";
	public string RoleMerge_exchange = "RoleMerge.exchange";
	public string RoleMerge_heroInfo = "RoleMerge.heroInfo";
	public string RoleMerge_heroFlush = "RoleMerge.heroFlush";
	public string RoleMerge_exchangeHero = "RoleMerge.exchangeHero";
	public string RoleMerge_exchangeNegotiate = "RoleMerge.exchangeNegotiate";
	public string RoleMerge_addNegotiate = "RoleMerge.addNegotiate";
	public string RoleMerge_delNegotiate = "RoleMerge.delNegotiate";
	public string RoleMerge_buyRoom = "RoleMerge.buyRoom";
	public string RoleMerge_composeInfo = "RoleMerge.composeInfo";
	public string RoleMerge_compose = "RoleMerge.compose";
	public string RoleMerge_decompose = "RoleMerge.decompose";
	public string RoleMerge_composeexchange = "RoleMerge.composeexchange";
	public string RoleMerge_composebuynum = "RoleMerge.composebuynum";
	public string RoleMerge_composebuy = "RoleMerge.composebuy";
	
	public string RoleExplore_getinfo = "RoleExplore.getinfo";
	public string RoleExplore_start = "RoleExplore.start";
	public string RoleExplore_event = "RoleExplore.event";
	public string RoleExplore_box = "RoleExplore.box";
	public string RoleExplore_eat = "RoleExplore.eat";
	public string RoleExplore_update = "RoleExplore.update";
	public string RoleExplore_balance = "RoleExplore.balance";
	public string RoleExplore_getlist = "RoleExplore.getlist";

	/// <summary>
	/// Combat has a single value in this class.
	/// </summary>
	public string Combat_complete = "Combat.complete";

	public string FriendWar_getinfo = "FriendWar.getinfo";
	public string FriendWar_refresh = "FriendWar.refresh";
	public string FriendWar_fight = "FriendWar.fight";
	public string FriendWar_reward = "FriendWar.reward";
	public string FriendWar_exchange = "FriendWar.exchange";
	public string FriendWar_inspire = "FriendWar.inspire";

	public string Rich_getinfo = "Rich.getinfo";
	public string Rich_enter = "Rich.enter";
	public string Rich_back = "Rich.back";
	public string Rich_play = "Rich.play";
	public string Rich_autoplay = "Rich.autoplay";
	public string Rich_event = "Rich.event";
	public string Rich_reset = "Rich.reset";

	/// <summary>
	/// The Chat block has four separate red-packet values: redpacket, getredpacket, sendredpacket
	/// and recvredpacket. None of them equals another.
	/// </summary>
	public string Chat_send = "Chat.send";
	public string Chat_msg = "Chat.msg";
	public string Chat_logs = "Chat.logs";
	public string Chat_redpacket = "Chat.redpacket";
	public string Chat_getredpacket = "Chat.getredpacket";
	public string Chat_sendredpacket = "Chat.sendredpacket";
	public string Chat_recvredpacket = "Chat.recvredpacket";
	public string Chat_all = "Chat.all";

	/// <summary>
	/// MsgBox has two values, message and private, each under the MsgBox prefix.
	/// </summary>
	public string MsgBox_message = "MsgBox.message";
	public string MsgBox_private = "MsgBox.private";
	
	public string Comment_getNews = "Comment.getNews";
	public string Comment_getCount = "Comment.getCount";
	public string Comment_getTops = "Comment.getTops";
	public string Comment_send = "Comment.send";
	public string Comment_like = "Comment.like";

	public string RoleEmail_getlist = "RoleEmail.getlist";
	public string RoleEmail_delete = "RoleEmail.delete";
	public string RoleEmail_read = "RoleEmail.read";
	public string RoleEmail_fetch = "RoleEmail.fetch";
	public string RoleEmail_batch = "RoleEmail.batch";
	public string RoleEmail_new = "RoleEmail.new";

	public string Mall_buy = "Mall.buy";
	public string Mall_getinfo = "Mall.getinfo";
	
	/// <summary>
	/// Friend.agree and Friend.agreex, further down, are distinct values that differ by one
	/// trailing letter, as do the two bless variants, bless and blessnew.
	/// </summary>
	public string Friend_getinfo = "Friend.getinfo";
	public string Friend_addFriend = "Friend.addFriend";
	public string Friend_addBlack = "Friend.addBlack";
	public string Friend_delBlack = "Friend.delBlack";
	public string Friend_addFriendByName = "Friend.addFriendByName";
	public string Friend_delFriend = "Friend.delFriend";
	public string Friend_ignore = "Friend.ignore";
	public string Friend_agree = "Friend.agree";
	public string Friend_recommend = "Friend.recommend";
	public string Friend_bless = "Friend.bless";
	public string Friend_blessnew = "Friend.blessnew";
	public string Friend_notify = "Friend.notify";
	public string Friend_fight = "Friend.fight";
	public string Friend_agreex = "Friend.agreex";
	public string Friend_online = "Friend.online";
	
	public string Sign_getinfo = "Sign.getinfo";
	public string Sign_start = "Sign.start";

	public string Ladder_getinfo = "Ladder.getinfo";
	public string Ladder_getrank = "Ladder.getrank";
	public string Ladder_fight = "Ladder.fight";
	public string Ladder_reward = "Ladder.reward";
	public string Ladder_clearcd = "Ladder.clearcd";
	/// <summary>
	/// The field name ends in getCardList, but its value is "Ladder.getCardLog"; code that builds
	/// or compares the text must use the value, not a text derived from the field name.
	/// </summary>
	public string Ladder_getCardList = "Ladder.getCardLog";
	public string Ladder_getCard = "Ladder.getCard";
	public string Ladder_delEvent = "Ladder.delEvent";
	public string Ladder_card = "Ladder.card";
	/// <summary>
	/// As with the card field above, the name says getFightList while the value is
	/// "Ladder.getFightLog".
	/// </summary>
	public string Ladder_getFightList = "Ladder.getFightLog";
	public string Ladder_getEventRes = "Ladder.getEventRes";

	public string Arena_getinfo = "Arena.getinfo";
	public string Arena_fight = "Arena.fight";
	public string Arena_refresh = "Arena.refresh";
	public string Arena_reward = "Arena.reward";
	public string Arena_box = "Arena.box";
	public string Arena_logs = "Arena.logs";
	public string Arena_getrank = "Arena.getrank";
	public string Arena_combatlog = "Arena.combatlog";
	public string Arena_like = "Arena.like";
	public string Arena_new = "Arena.new";

	public string Quest_getinfo = "Quest.getinfo";
	public string Quest_done = "Quest.done";

	public string RoleScout_getHeroNews = "RoleScout.getHeroNews";
	public string RoleScout_getHeroReward = "RoleScout.getHeroReward";
	public string RoleScout_notify = "RoleScout.notify";
	
	public string Magic_getinfo = "Magic.getinfo";
	public string Magic_open = "Magic.open";
	
	/// <summary>
	/// The League block starts here and is the longest run with one prefix. It also ends with two
	/// Resource values, with no blank line between them and the League values.
	/// </summary>
	public string League_getinfo = "League.getinfo";
	public string League_getGoddess = "League.getGoddess";
	public string League_getMembers = "League.getMembers";
	public string League_getLogs = "League.getLogs";
	public string League_getPosList = "League.getPosList";
	public string League_join = "League.join";
	public string League_modify = "League.modify";
	public string League_setManager = "League.setManager";
	public string League_donate = "League.donate";
	public string League_gift = "League.gift";
	public string League_pray = "League.pray";
	public string League_boss = "League.boss";
	public string League_grablog = "League.grablog";
	public string League_getEnterInfo = "League.getEnterInfo";
	public string League_getWarInfo = "League.getWarInfo";
	public string League_warClose = "League.warClose";
	public string League_enterWar = "League.enterWar";
	public string League_getWarMembers = "League.getWarMembers";
	public string League_newWarMember = "League.newWarMember";
	public string League_combatWar = "League.combatWar";
	public string League_getWarRank = "League.getWarRank";
	public string League_superWar = "League.superWar";
	public string League_gloryUp = "League.gloryUp";
	public string League_gloryDaily = "League.gloryDaily";
	public string League_cityAward = "League.cityAward";
	public string League_getCityInfo = "League.getCityInfo";
	public string League_modifyWar = "League.modifyWar";
	public string League_event = "League.event";
	public string League_agree = "League.agree";
	public string League_inspire = "League.inspire";
	public string League_joinwar = "League.joinwar";
	public string League_leavewar = "League.leavewar";
	public string League_kill = "League.kill";
	public string League_getAutoinfo = "League.getAutoinfo";
	public string League_startAutoWar = "League.startAutoWar";
	public string League_stopAutoWar = "League.stopAutoWar";
	public string League_getAutoWarReward = "League.getAutoWarReward";
	public string League_addpay = "League.addpay";
	public string League_grab = "League.grab";
	public string League_getScoreInfo = "League.getScoreInfo";
	public string League_clear = "League.clear";
	public string League_updateScore = "League.updateScore";
	public string League_updateTop = "League.updateTop";
	public string League_getWarList = "League.getWarList";
	public string League_leaveScore = "League.leaveScore";
	public string League_buylife = "League.buylife";
	public string League_change = "League.change";
	public string League_changeinfo = "League.changeinfo";
	/// <summary>
	/// Resource.new and Resource.fetch carry their own prefix even though they follow the League
	/// values directly.
	/// </summary>
	public string Resource_new = "Resource.new";
	public string Resource_fetch = "Resource.fetch";
	
	/// <summary>
	/// The field prefix is spelled Actgoblin, while the value uses ActGoblin with a capital G;
	/// comparisons see the value's casing.
	/// </summary>
	public string Actgoblin_getinfo = "ActGoblin.getinfo";
	public string Actgoblin_buy = "ActGoblin.buy";
	public string Actgoblin_refresh = "ActGoblin.refresh";
	
	public string ActSplendid_getinfo = "ActSplendid.getinfo";
	public string ActSplendid_reward = "ActSplendid.reward";

	public string ActActive_getinfo = "ActActive.getinfo";
	public string ActActive_reward = "ActActive.reward";
	public string ActActive_box = "ActActive.box";

	public string ActMeal_getinfo = "ActMeal.getinfo";
	public string ActMeal_reward = "ActMeal.reward";
	public string ActMeal_new = "ActMeal.new";
	
	public string ActTarget_getinfo = "ActTarget.getinfo";
	public string ActTarget_reward = "ActTarget.reward";

	public string ActVip_reward = "ActVip.reward";

	public string Vip_getinfo = "Vip.getinfo";
	public string Vip_gift = "Vip.gift";
	public string Vip_dailyGift = "Vip.dailyGift";

	/// <summary>
	/// The field prefix is Act2day, but the value is spelled Act2Day with a capital D.
	/// </summary>
	public string Act2day_getinfo = "Act2Day.getinfo";
	public string Act2day_reward = "Act2Day.reward";

	public string ActFirstPay_getinfo = "ActFirstPay.getinfo";
	public string ActFirstPay_reward = "ActFirstPay.reward";
	public string ActFirstPay_buy = "ActFirstPay.buy";
	public string ActFirstPay_update = "ActFirstPay.update";

	public string ActGift_getinfo = "ActGift.getinfo";
	public string ActGift_fetch = "ActGift.fetch";

	public string ActVersion_getinfo = "ActVersion.getinfo";
	/// <summary>
	/// The field name ends in fetch, but the value's action part is reward, giving
	/// "ActVersion.reward".
	/// </summary>
	public string ActVersion_fetch = "ActVersion.reward";

	public string Act7Day_getinfo = "Act7Day.getinfo";
	public string Act7Day_reward = "Act7Day.reward";

	public string ActShare_getinfo = "ActShare.getinfo";
	public string ActShare_reward = "ActShare.reward";
	public string ActShare_notify = "ActShare.notify";

	public string ActRank_getinfo = "ActRank.getinfo";
	public string ActRank_reward = "ActRank.reward";

	public string ActMagicalGirl_getinfo = "ActMagicalGirl.getinfo";
	public string ActMagicalGirl_fire = "ActMagicalGirl.fire";
	public string ActMagicalGirl_pillage = "ActMagicalGirl.pillage";
	public string ActMagicalGirl_exchange = "ActMagicalGirl.exchange";
	public string ActMagicalGirl_buy = "ActMagicalGirl.buy";

	public string ActForever_getinfo = "ActForever.getinfo";
	public string ActForever_reward = "ActForever.reward";

	public string ActGoldenHero_getinfo = "ActGoldenHero.getinfo";
	public string ActGoldenHero_reward = "ActGoldenHero.reward";

	public string Collect_getinfo = "Collect.getinfo";
	public string Collect_set = "Collect.set";
	public string Collect_reward = "Collect.reward";

	/// <summary>
	/// The Maze block has both clearcd and clear as separate actions, and the action clearcd also
	/// appears under the Ladder and UnionWar prefixes.
	/// </summary>
	public string Maze_getinfo = "Maze.getinfo";
	public string Maze_run = "Maze.run";
	public string Maze_next = "Maze.next";
	public string Maze_clearcd = "Maze.clearcd";
	public string Maze_search = "Maze.search";
	public string Maze_change = "Maze.change";
	public string Maze_show = "Maze.show";
	public string Maze_clear = "Maze.clear";
	
	public string ActLevelGift_getinfo = "ActLevelGift.getinfo";
	public string ActLevelGift_reward = "ActLevelGift.reward";

	/// <summary>
	/// This Role value stands apart from the main Role block, so a search for every Role value has
	/// to include it.
	/// </summary>
	public string Role_kick = "Role.kick";
	
	public string ActManyGold_getinfo = "ActManyGold.getinfo";
	public string ActManyGold_reward = "ActManyGold.reward";

	public string ActTimeLimit_getinfo = "ActTimeLimit.getinfo";
	public string ActTimeLimit_reward = "ActTimeLimit.reward";

	public string ActBeta_getinfo = "ActBeta.getinfo";

	public string ActCountdown_getinfo = "ActCountdown.getinfo";
	public string ActCountdown_reward = "ActCountdown.reward";
	
	public string ActCrazy7_getinfo = "ActCrazy7.getinfo";
	public string ActCrazy7_reward = "ActCrazy7.reward";
	public string ActCrazy7_buy = "ActCrazy7.buy";

	public string Guide_getinfo = "Guide.getinfo";

	public string ActNeko_getinfo = "ActNeko.getinfo";
	public string ActNeko_knock = "ActNeko.knock";

	/// <summary>
	/// ActCatchup uses the actions info and do instead of the getinfo and reward pair used by most
	/// Act prefixes.
	/// </summary>
	public string ActCatchup_info = "ActCatchup.info";
	public string ActCatchup_do = "ActCatchup.do";

	public string ActPayOnce_getinfo = "ActPayOnce.getinfo";
	public string ActPayOnce_reward = "ActPayOnce.reward";
	public string ActPayOnce_notify = "ActPayOnce.notify";

	public string ActPayMore_getinfo = "ActPayMore.getinfo";
	public string ActPayMore_reward = "ActPayMore.reward";
	public string ActPayMore_notify = "ActPayMore.notify";

	public string ActMall_getinfo = "ActMall.getinfo";
	public string ActMall_exchange = "ActMall.exchange";

	public string ActHeroBank_getinfo = "ActHeroBank.getinfo";
	public string ActHeroBank_reward = "ActHeroBank.reward";
	public string ActHeroBank_notify = "ActHeroBank.notify";

	public string ActMallSpecial_getinfo = "ActMallSpecial.getinfo" ;
	public string ActMallSpecial_exchange = "ActMallSpecial.exchange" ;
	
	/// <summary>
	/// The Union block starts here. Besides membership actions, it includes marriage, marry, match,
	/// cancel, propose, buyring and marrynotify. Union.cancel shares its action part with
	/// RoleScout.cancel but not its prefix.
	/// </summary>
	public string Union_getlist = "Union.getlist";
	public string Union_getinfo = "Union.getinfo";
	public string Union_create = "Union.create";
	public string Union_apply = "Union.apply";
	public string Union_check = "Union.check";
	public string Union_kick = "Union.kick";
	public string Union_position = "Union.position";
	public string Union_quit = "Union.quit";
	public string Union_getInviteList = "Union.getInviteList";
	public string Union_accept = "Union.accept";
	public string Union_reject = "Union.reject";
	public string Union_modify = "Union.modify";
	public string Union_invite = "Union.invite";
	public string Union_getMemberList = "Union.getMemberList";
	public string Union_notify = "Union.notify";
	public string Union_beinvite = "Union.beinvite";
	public string Union_pass = "Union.pass";
	public string Union_posamount = "Union.posamount";
	public string Union_getApplyList = "Union.getApplyList";
	public string Union_getRankList = "Union.getRankList";
	public string Union_like = "Union.like";
	public string Union_home = "Union.home";
	public string Union_refresh = "Union.refresh";
	public string Union_exchange = "Union.exchange";
	public string Union_donate = "Union.donate";
	public string Union_view = "Union.view";
	public string Union_marriage = "Union.marriage";
	public string Union_marry = "Union.marry";
	public string Union_match = "Union.match";
	public string Union_cancel = "Union.cancel";
	public string Union_propose = "Union.propose";
	public string Union_buyring = "Union.buyring";
	public string Union_marrynotify = "Union.marrynotify";
	
	/// <summary>
	/// UnionRace is a separate prefix from Union, so "UnionRace.getinfo" and "Union.getinfo" are
	/// different values.
	/// </summary>
	public string UnionRace_getinfo = "UnionRace.getinfo";
	public string UnionRace_getlist = "UnionRace.getlist";
	public string UnionRace_auto = "UnionRace.auto";
	public string UnionRace_save = "UnionRace.save";
	public string UnionRace_agree = "UnionRace.agree";
	public string UnionRace_getrewardlist = "UnionRace.getrewardlist";
	public string UnionRace_reward = "UnionRace.reward";
	public string UnionRace_notify = "UnionRace.notify";

	/// <summary>
	/// UnionWar has the largest number of actions after League. Several actions here (agree,
	/// clearcd, reward, notify, kill) also occur under other prefixes.
	/// </summary>
	public string UnionWar_getinfo = "UnionWar.getinfo";
	public string UnionWar_agree = "UnionWar.agree";
	public string UnionWar_relation = "UnionWar.relation";
	public string UnionWar_select = "UnionWar.select";
	public string UnionWar_enter = "UnionWar.enter";
	public string UnionWar_enterland = "UnionWar.enterland";
	public string UnionWar_leaveland = "UnionWar.leaveland";
	public string UnionWar_speed = "UnionWar.speed";
	public string UnionWar_buyspeed = "UnionWar.buyspeed";
	public string UnionWar_usecard = "UnionWar.usecard";
	/// <summary>
	/// The field name is spelled refresCard, without the h, but the value is
	/// "UnionWar.refreshCard"; the value is what matches.
	/// </summary>
	public string UnionWar_refresCard = "UnionWar.refreshCard";
	public string UnionWar_cardinfo = "UnionWar.cardinfo";
	public string UnionWar_occupy = "UnionWar.occupy";
	public string UnionWar_fire = "UnionWar.fire";
	public string UnionWar_clearcd = "UnionWar.clearcd";
	public string UnionWar_roleranks = "UnionWar.roleranks";
	public string UnionWar_unionranks = "UnionWar.unionranks";
	public string UnionWar_warlist = "UnionWar.warlist";
	public string UnionWar_ahead = "UnionWar.ahead";
	public string UnionWar_reward = "UnionWar.reward";
	public string UnionWar_card = "UnionWar.card";
	public string UnionWar_kill = "UnionWar.kill";
	public string UnionWar_leave = "UnionWar.leave";
	public string UnionWar_balance = "UnionWar.balance";
	public string UnionWar_start = "UnionWar.start";
	public string UnionWar_close = "UnionWar.close";
	/// <summary>
	/// UnionWar.syncdouble and UnionWar.sync on the next line are separate values; a prefix match
	/// on "UnionWar.sync" would cover both, while an exact match separates them.
	/// </summary>
	public string UnionWar_syncdouble = "UnionWar.syncdouble";
	public string UnionWar_sync = "UnionWar.sync";
	public string UnionWar_cardlog = "UnionWar.cardlog";
	public string UnionWar_push = "UnionWar.push";
	public string UnionWar_notify = "UnionWar.notify";

	public string ActSpecial_getinfo = "ActSpecial.getinfo";
	public string ActSpecial_buy = "ActSpecial.buy";

	public string ActRedpacket_getinfo = "ActRedpacket.getinfo";
	public string ActRedpacket_reward = "ActRedpacket.reward";
	public string ActRedpacket_notify = "ActRedpacket.notify";
	
	/// <summary>
	/// The LuckCard block includes start as its last action. KingWar has its own luckCardGift value
	/// under a different prefix.
	/// </summary>
	public string LuckCard_getinfo = "LuckCard.getinfo";
	public string LuckCard_wish = "LuckCard.wish";
	public string LuckCard_shop = "LuckCard.shop";
	public string LuckCard_search = "LuckCard.search";
	public string LuckCard_notify = "LuckCard.notify";
	public string LuckCard_start = "LuckCard.start"; 
	
	public string ActCollectCard_getinfo = "ActCollectCard.getinfo";
	public string ActCollectCard_card = "ActCollectCard.card";
	public string ActCollectCard_gift = "ActCollectCard.gift";
	public string ActCollectCard_dailyGift = "ActCollectCard.dailyGift";
	public string ActCollectCard_avatar = "ActCollectCard.avatar";
	
	public string ActUpdate_getinfo = "ActUpdate.getinfo";
	public string ActUpdate_reward = "ActUpdate.reward";
	
	/// <summary>
	/// The WorldWar block starts here. path and pathcls are separate values that share a leading
	/// part.
	/// </summary>
	public string WorldWar_getinfo = "WorldWar.getinfo";
	public string WorldWar_move = "WorldWar.move";
	public string WorldWar_load = "WorldWar.load";
	public string WorldWar_attack = "WorldWar.attack";
	public string WorldWar_collect = "WorldWar.collect";
	public string WorldWar_path = "WorldWar.path";
	public string WorldWar_tile = "WorldWar.tile";
	public string WorldWar_spy = "WorldWar.spy";
	public string WorldWar_recruit = "WorldWar.recruit";
	public string WorldWar_troop = "WorldWar.troop";
	public string WorldWar_pathcls = "WorldWar.pathcls";
	public string WorldWar_hold = "WorldWar.hold";
	public string WorldWar_idle = "WorldWar.idle";
	public string WorldWar_cure = "WorldWar.cure";
	public string WorldWar_vacation = "WorldWar.vacation";
	public string WorldWar_shield = "WorldWar.shield";
	public string WorldWar_dismiss = "WorldWar.dismiss";
	public string WorldWar_finish = "WorldWar.finish";
	
	/// <summary>
	/// The KingWar block starts here. It pairs get and fetch forms for area and emperor resources:
	/// getAreaRes with fetchAreaRes, and getEmperorRes with fetchEmperorRes. Each is a distinct
	/// value.
	/// </summary>
	public string KingWar_getinfo = "KingWar.getinfo";
	public string KingWar_getAreaInfo = "KingWar.getAreaInfo";
	public string KingWar_getLandInfo = "KingWar.getLandInfo";
	public string KingWar_apply = "KingWar.apply";
	public string KingWar_getRaceInfo = "KingWar.getRaceInfo";
	public string KingWar_getEmperorRaceInfo = "KingWar.getEmperorRaceInfo";
	public string KingWar_card = "KingWar.card";
	public string KingWar_event = "KingWar.event";
	public string KingWar_delEvent = "KingWar.delEvent";
	public string KingWar_emperorLogs = "KingWar.emperorLogs";
	public string KingWar_exchange = "KingWar.exchange";
	public string KingWar_dailyGift = "KingWar.dailyGift";
	public string KingWar_luckCardGift = "KingWar.luckCardGift";
	public string KingWar_goldExchange = "KingWar.goldExchange";
	public string KingWar_gift = "KingWar.gift";
	public string KingWar_getLandRes = "KingWar.getLandRes";
	public string KingWar_agree = "KingWar.agree";
	public string KingWar_fetchEventRes = "KingWar.fetchEventRes";
	public string KingWar_areaRank = "KingWar.areaRank";
	public string KingWar_emperorRank = "KingWar.emperorRank";
	public string KingWar_fetchAreaRes = "KingWar.fetchAreaRes";
	public string KingWar_fetchEmperorRes = "KingWar.fetchEmperorRes";
	public string KingWar_roleRank = "KingWar.roleRank";
	public string KingWar_details = "KingWar.details";
	public string KingWar_getAreaRes = "KingWar.getAreaRes";
	public string KingWar_getEmperorRes = "KingWar.getEmperorRes";
	
	public string ActVote_getinfo = "ActVote.getinfo";
	public string ActVote_vote = "ActVote.vote";

	/// <summary>
	/// The Test values close the class.
	/// </summary>
	public string Test_Echo = "Test.echo";
	/// <summary>
	/// The action part here starts with a capital C, unlike the lowercase-first actions elsewhere
	/// in this class. Because string equality is case-sensitive, "Test.combat" would not equal it.
	/// </summary>
	public string Test_Combat = "Test.Combat";
	public string Test_msg = "Test.msg";
}
