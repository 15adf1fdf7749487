/// <summary>
/// Stores of the modules this client part does not hold; DataManager.clearAllData only renews them.
/// </summary>
public class BagData : BaseData {}
/// <summary>
/// None of these stores adds members to BaseData; each only gives its module a type of its own.
/// </summary>
public class BattleData : BaseData {}
public class HeroData : BaseData {}
public class EquipData : BaseData {}
public class MergyData : BaseData {}
public class ChatData : BaseData {}
public class EmailData : BaseData {}
public class MallData : BaseData {}
public class FirendData : BaseData {}
public class FirendFightData : BaseData {}
public class SignInData : BaseData {}
public class LadderData : BaseData {}
public class ArenaData : BaseData {}
public class QuestData : BaseData {}
public class MagicData : BaseData {}
public class LeagueData : BaseData {}
public class LeagueWarData : BaseData {}
public class CallData : BaseData {}
public class ActivityData : BaseData {}
public class CollectData : BaseData {}
public class BBSData : BaseData {}
public class MazeData : BaseData {}
public class LevelGiftData : BaseData {}
public class VipData : BaseData {}
public class KnightData : BaseData {}
public class KnightDuelData : BaseData {}
public class LandWarData : BaseData {}
public class KingWarData : BaseData {}
