using UnityEngine;
using System;

/// <summary>
/// Base for scripts that need the shared managers. Each accessor fetches its singleton once and
/// keeps it in a static field shared by all subclasses.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
	public static IndexMain main{
		get;
		set;
	}
	public ResourceManager Res{
		get{
			return _res ?? (_res = UnitySingleton<ResourceManager>.Instance);
		}
	}
	#region Data
	/// <summary>
	/// The _data.
	/// </summary>
	private static DataManager _data;
	
	/// <summary>
	/// Gets the DataManager.
	/// </summary>
	/// <value>The data.</value>
	public DataManager Data
	{
		get {
			if(_data == null){
				_data = UnitySingleton<DataManager>.Instance;
				// Set on first access, so BaseData sees the same DataManager.
				BaseData.Data = _data;
			}
			return _data;
		}
	}
	
	/// <summary>
	/// The _cache.
	/// </summary>
	private static CacheData _cache;
	
	/// <summary>
	/// Gets the CacheData .
	/// </summary>
	/// <value>The cache.</value>
	public CacheData Cache
	{
		get {
			if(_cache == null){
				_cache = CacheData.Instance;
				// Data is wired in only on first lazy access. A value assigned through the setter
				// skips this.
				_cache.Data = Data;
			}
			return _cache;
		}
		set {
			_cache = value;
		}
	}
	#endregion
	private static GameManager _manager;
	
	/// <summary>
	/// Gets the GameManager.
	/// </summary>
	/// <value>The manager.</value>
	public GameManager Manager
	{
		get {
			return _manager ?? (_manager = UnitySingleton<GameManager>.Instance);
		}
	}
	private static GameSocket _socket;

	private static CommandName _cmd;
	/// <summary>
	/// Gets the CMD.
	/// </summary>
	/// <value>The CMD.</value>
	public CommandName CMD
	{
		get {
			return _cmd ?? (_cmd = new CommandName());
		}
	}
	
	/// <summary>
	/// Gets the socket.
	/// </summary>
	/// <value>The socket.</value>
	public GameSocket Socket
	{
		get {
			// The socket is created only while GameSocket is not torn down and
			// GlobalTools.isUpToDate holds; otherwise this can return null.
			if(!UnitySingleton<GameSocket>.isDestroy){
				SocketInit();
			}
			return _socket;
		}
	}
	public static void ConnectSocket(System.Action<bool> successBack){
		// Does nothing until the Socket getter has created _socket.
		if(_socket){
			_socket.SocketInit (successBack);
		}
	}
	private static void SocketInit(){
		if(GlobalTools.isUpToDate){
			if(_socket == null){
				_socket = UnitySingleton<GameSocket>.Instance;
			}
		}
	}

	private static DialogManager _dialog;
	
	/// <summary>
	/// Gets the dialog.
	/// </summary>
	/// <value>The dialog.</value>
	public DialogManager Dialog
	{
		get { return _dialog ?? (_dialog = UnitySingleton<DialogManager>.Instance); }
	}
	private static DiamondsDialogManager _diamondDialog;
	public DiamondsDialogManager DiamondsDialog{
		get { return _diamondDialog ?? (_diamondDialog = UnitySingleton<DiamondsDialogManager>.Instance); }
	}

	private static TipsManager _tip;
	
	/// <summary>
	/// Gets the tip.
	/// </summary>
	/// <value>The tip.</value>
	public TipsManager Tip
	{
		get {
			if(_tip == null){
				_tip = UnitySingleton<TipsManager>.Instance;
			}
			return _tip;
		}
	}

	private static ResourceManager _res;

	void OnApplicationQuit()
	{
		if(Socket != null && Socket.Connected)
		{
			Socket.Closed();
			Debug.Log("Socket.Connected->"+Socket.Connected);
		}
	}

	/// <summary>
	/// Raises the application pause event.
	/// </summary>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	void OnApplicationPause(bool pause)
	{
		// gameState goes from 1 to 2 on pause and from 2 to 3 on resume. Other states are left as
		// they are.
		if(pause && GlobalTools.gameState == 1){
			GlobalTools.gameState = 2;
		}else if(!pause && GlobalTools.gameState == 2){
			GlobalTools.gameState = 3;
		}
	}
	
	/// <summary>
	/// Gets the child component by name.
	/// </summary>
	/// <returns>The child component by name.</returns>
	/// <param name="go">Go.</param>
	/// <param name="childName">Child name.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T getChildComponentByName<T>(GameObject go, string childName) where T : Component
	{
		// A null object or an empty name returns null silently. A missing child returns null and
		// logs an error.
		if(go != null && !string.IsNullOrEmpty(childName)){
			Transform child = go.transform.FindChild(childName);
			if(child != null)return child.GetComponent<T>();
			else Debug.LogError("Can't find child " + childName + ".");
		}
		return null;
	}

	#region NotificationMessage

	public static  void NotificationMessage (string message, int hour, bool isRepeatDay)
	{
		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int day = DateTime.Now.Day;
		
		// Targets today at the given hour, on the hour. An hour outside 0–23 makes the DateTime
		// constructor throw.
		DateTime newDate = new DateTime (year, month, day, hour, 0, 0);
		
		NotificationMessage (message, newDate, isRepeatDay);
	}
	
	public static void NotificationMessage (string message, DateTime newDate, bool isRepeatDay)
	{
		UnityEngine.iOS.LocalNotification notification = new UnityEngine.iOS.LocalNotification ();
		notification.alertBody = message;
		notification.fireDate = newDate;
		if (isRepeatDay) {
			notification.repeatInterval = UnityEngine.iOS.CalendarUnit.Day;
		}
		UnityEngine.iOS.NotificationServices.ScheduleLocalNotification (notification);
	}
	
	public static void CleanNotification ()
	{
		UnityEngine.iOS.NotificationServices.CancelAllLocalNotifications ();
	}
	#endregion
	
}
