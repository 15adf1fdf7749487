/*
 * Holds the client's per-feature data objects as public fields on one singleton, plus a small set
 * of string flags for diamond tips. clearAllData replaces every holder with a fresh instance. It
 * must run before checkDiamondsTip or addDiamondsTip, because diamondsTips is only created there.
 */
using System.Collections;
using UnityEngine;

public class DataManager : UnitySingleton<DataManager> {
	public ArrayList serverAllList;
	public ArrayList serverSelfList;
	public RoleData role;
	public BagData bag;
	public RecuitData recuit;
	public BattleData battle;
	public HeroData hero;
	public EquipData equip;
	public MergyData mergy;
	public MysteryData mystery;
	public ChatData chat;
	public EmailData email;
	public MallData mall;
	public FirendData firend;
	public FirendFightData firendFight;
	public AdventureData adventure;
	public SignInData signIn;
	public LadderData ladder;
	public ArenaData arena;
	public QuestData quest;
	public MagicData magic;
	public LeagueData league;
	public LeagueWarData leagueWar;
	public CallData call;
	public ActivityData activity;
	public CollectData collect;
	/// <summary>
	/// Keys are tip types. The value is only a marker, and only its presence is read. The table
	/// stays null until clearAllData runs.
	/// </summary>
	private Hashtable diamondsTips;
	public BBSData bbs;
	public MazeData maze;
	public LevelGiftData levelGift;
	public VipData vip;
	public KnightData knight;
	public KnightDuelData knightDuel;
    public LandWarData landWar;
    public WorldWarData worldWar;
    public KingWarData kingwar;

    /// <summary>
    /// Assigns new empty instances, so references to the old holders kept elsewhere no longer see
    /// updates made through this singleton. All recorded diamond tips are forgotten.
    /// </summary>
    public void clearAllData()
    {
		serverAllList=new ArrayList();
		serverSelfList=new ArrayList();
		role = new RoleData();
		bag = new BagData();
		recuit = new RecuitData();
		battle = new BattleData();
		hero = new HeroData();
		equip = new EquipData();
		mergy= new MergyData();
		adventure= new AdventureData();
		firendFight= new FirendFightData();
		mystery = new MysteryData();
		chat= new ChatData();
		email= new EmailData();
		mall = new MallData();
		firend= new FirendData();
		signIn= new SignInData();
		ladder = new LadderData();
		arena = new ArenaData();
		quest = new QuestData();
		magic = new MagicData();
		league = new LeagueData();
		leagueWar = new LeagueWarData();
		call = new CallData();
		activity = new ActivityData();
		collect = new CollectData();
		diamondsTips = new Hashtable();
		bbs= new BBSData();
		maze= new MazeData();
		levelGift= new LevelGiftData();
		vip = new VipData();
		knight = new KnightData();
		knightDuel = new KnightDuelData();
        landWar = new LandWarData();
        worldWar = new WorldWarData();
        kingwar = new KingWarData();
    }

    /// <summary>
    /// A missing key reads as null from the Hashtable, so this is false for any type not passed to
    /// addDiamondsTip since the last clearAllData.
    /// </summary>
    public bool checkDiamondsTip(string type)
    {
        if (diamondsTips[type] == null)
            return false;
        return true;
    }

    /// <summary>
    /// Adding the same type again only overwrites the marker.
    /// </summary>
    public void addDiamondsTip(string type)
    {
        diamondsTips[type] = 1;
    }
}
