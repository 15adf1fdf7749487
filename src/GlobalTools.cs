/*
 * Keeps process-wide settings in static fields and moves between scenes. GotoStage and
 * GotoNextStagePreLoading record the current scene in PreviousStage, store the target in NextStage
 * and load the PreLoading scene. GotoNextStage then loads whatever NextStage holds, so it depends
 * on one of those having run first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalTools  {
	public const string SettingPath = "GameSetting";
	public const string LanguagePath = "Lan_zh_cn";

	/// <summary>
	/// The keys below all use the UserInfo.txt name followed by a tag query, one tag per stored
	/// value.
	/// </summary>
	public const string UserInfoPath = "UserInfo.txt";
	public const string IsGM = "UserInfo.txt?tag=IsGM";
	public const string IsSuper = "UserInfo.txt?tag=IsSuper";
	public const string SelectSever = "UserInfo.txt?tag=SelectSever";
	public const string Cache="UserInfo.txt?tag=Cache";
	public const string CacheVersion = "UserInfo.txt?tag=version";
	public const string UserInfoUsername="UserInfo.txt?tag=username";
	public const string UserInfoUserpsw="UserInfo.txt?tag=userpsw";
	public const string UserInfoSpeed="UserInfo.txt?tag=speed";
	public const string UserInfoScreen="UserInfo.txt?tag=screen";
	public const string MuteMusic="UserInfo.txt?tag=music";
	public const string MuteSFX="UserInfo.txt?tag=sfx";
	public const string ScreenMsg = "UserInfo.txt?tag=screenmsg";
	public const string ChatMsg = "UserInfo.txt?tag=chatmsg";
	public const string ChatHistoryMsg="UserInfo.txt?tag=chathistorymsg";
	public const string IsFirst="UserInfo.txt?tag=first";
	public const string SpeedGuide="UserInfo.txt?tag=SpeedGuide";
	public const string serverID = "UserInfo.txt?tag=serverid";
    public const string newHero = "UserInfo.txt?tag=newhero";
    public const string Tuisong = "UserInfo.txt?tag=tuisong";

    public const string IndexStage = "Index";
	public const string DebugStage = "Debug";
	public const string LoginStage = "Login";//登陆维护页面
	public const string DownLoadStage= "DownLoad";//下载资源页面
	public const string PreLoadingStage= "PreLoading";
	public const string EmptyStage = "Empty";

    /// <summary>
    /// Both start as DownLoad, so calling GotoNextStage before any stage change loads the DownLoad
    /// scene.
    /// </summary>
    public static String PreviousStage = DownLoadStage;
	public static String NextStage = DownLoadStage;  
	public static bool GameDebug = false;
	public static bool LoadLocal;
	public static bool VIP = false;
    public static bool HasShare=true;
    public static String OPEN_ID = String.Empty;
    public static String OPEN_KEY = String.Empty;
    public static String GameIP = String.Empty;
    public static String LogIP = String.Empty;
	public static short GamePort;	
	static public string GameUrl;
    public static string CacheUrl;
    public static long ClientVer = 0;
	public static long CacheVer = 0;
	public static long ClientTime = 0;
	
	public static int screenWidth = 640;
	public static int screenHeight = 1136;
    public static String packName = "com.example.app";
	public static short LogPort;
	public static bool isUpToDate = false;
	public static bool isBanshu = false;
    public static int gameState = 0;

    /// <summary>
    /// Same as GotoNextStagePreLoading; every stage change made through it passes through the
    /// PreLoading scene.
    /// </summary>
    public static void GotoStage(string stageName)
    {
        GotoNextStagePreLoading(stageName);
    }

    /// <summary>
    /// Returns isUpToDate. When it is false, a load of the Empty scene has also been requested, so
    /// a false result means the current scene is being left.
    /// </summary>
    public static bool GotoInitDate()
    {
        if (!isUpToDate)
            SceneManager.LoadScene(EmptyStage);
        return isUpToDate;
    }

    public static void GotoNextStagePreLoading(string nextStageName)
    {
        // Read first, while the active scene is still the one being left.
        PreviousStage = SceneManager.GetActiveScene().name;
        NextStage = nextStageName;
        SceneManager.LoadScene(PreLoadingStage);
        GC.Collect();
    }

    public static void GotoNextStage()
    {
        SceneManager.LoadScene(NextStage);
    }
}
