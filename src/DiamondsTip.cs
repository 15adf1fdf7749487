/// <summary>
/// Holds a fixed set of text keys as public static string fields and has no methods. Every value
/// repeats its own field name, except LeagurDonate10, whose value reads LeagueDonate10. The fields
/// are neither const nor readonly, so any code may reassign one at runtime, and every later reader
/// then sees the new text.
/// </summary>
public class DiamondsTip
{
	public static string MerchantBuy     = "MerchantBuy";
	public static string MerchantFresh     = "MerchantFresh";
	public static string GoldDice     = "GoldDice";
	public static string KeepBuy     = "KeepBuy";
	public static string TavernFresh     = "TavernFresh";
	public static string ArenaCD     = "ArenaCD";
	public static string CallPay     = "CallPay";
	/// <summary>
	/// CallPay and CallPay10 are distinct keys; the second is the first with the suffix 10, the
	/// same pattern as LeagueDonate and LeagurDonate10.
	/// </summary>
	public static string CallPay10     = "CallPay10";
	public static string FirendFightFresh     = "FirendFightFresh";
	public static string SignIn    = "SignIn";
	public static string ArenaBuy   = "ArenaBuy";
	public static string MazeCD   = "MazeCD";
	public static string MazeSearch     = "MazeSearch";
	public static string MazeLight    = "MazeLight";
	public static string MazeClear   = "MazeClear";
	public static string LeagueWarMorale    = "LeagueWarMorale";
	public static string LeagueWarClearCD    = "LeagueWarClearCD";
	public static string LeagueDonate     = "LeagueDonate";
	public static string LeagurDonate10     = "LeagueDonate10";
	public static string LeagueWarLife     = "LeagueWarLife";
	public static string SevenDaysBuy   = "SevenDaysBuy";
	public static string CatBuy       = "CatBuy";
	public static string AddPayBuy    = "AddPayBuy";
	public static string KnightMarketFresh      = "KnightMarketFresh";
	public static string KnightDonate1      = "KnightDonate1";
	public static string KnightDonate2      = "KnightDonate2";
	public static string CatchupBuy      = "CatchupBuy";
	public static string ActSpecialBuy      = "ActSpecialBuy";
	public static string LandWarCD      = "LandWarCD";
	public static string WitchChallengeBuy    = "WitchChallengeBuy";
	public static string WitchPillageBuy1    = "WitchPillageBuy1";
	public static string WitchPillageBuy2    = "WitchPillageBuy2";
	public static string RoleChangeName    = "RoleChangeName";
	public static string RoleChangeLeague    = "RoleChangeLeague";
	public static string HeroLock    = "HeroLock";
	public static string ActMallExchange    = "ActMallExchange";
	public static string ActMallSpecialExchange    = "ActMallSpecialExchange";
	public static string ActGuideBuy    = "ActGuideBuy";
	public static string LuckCardExplore1    = "LuckCardExplore1";
	public static string LuckCardExplore2    = "LuckCardExplore2";
	public static string CardCollectSign    = "CardCollectSign";
	public static string KingWarGoldExchange    = "KingWarGoldExchange";
	public static string KingWarExchange    = "KingWarExchange";
	public static string CardMergyTip    = "CardMergyTip";
}
