using System;
using System.Collections.Generic;
using LitJson;
using Pomelo.DotNetClient;

/// <summary>
/// The connection to the game server. Requests go out as JSON; each message that comes back is
/// handed to the one-off callback of its route and to every callback registered for it.
/// </summary>
public class GameSocket : UnitySingleton<GameSocket> {
	private PomeloClient client;
	/// <summary>
	/// Holds one pending callback per route. A second Send with a callback on the same route
	/// replaces the first before its reply arrives.
	/// </summary>
	private Dictionary<string, Action<JsonData>> onceList = new Dictionary<string, Action<JsonData>>();
	private Dictionary<string, List<Action<JsonData>>> callBackList = new Dictionary<string, List<Action<JsonData>>>();

	public bool Connected{
		get{
			return client != null && client.connected;
		}
	}

	public void SocketInit(Action<bool> successBack){
		// The client is kept, so a later SocketInit reconnects with the same object.
		if(client == null){
			client = new PomeloClient();
		}
		client.connect(GlobalTools.GameIP, GlobalTools.GamePort, onMessage, successBack);
	}

	public void Closed(){
		if(client != null){
			client.disconnect();
		}
	}

	public void Send(string cmd){
		Send(cmd, null, null);
	}

	public void Send(string cmd, JsonData data){
		Send(cmd, data, null);
	}

	public void Send(string cmd, JsonData data, Action<JsonData> callBack){
		if(callBack != null){
			onceList[cmd] = callBack;
		}
		// Null data is sent as an empty JSON object.
		client.request(cmd, data == null ? "{}" : data.ToJson());
	}

	public void addCallBack(string cmd, Action<JsonData> callBack){
		if(!callBackList.ContainsKey(cmd)){
			callBackList[cmd] = new List<Action<JsonData>>();
		}
		// The same delegate added twice is registered once.
		if(!callBackList[cmd].Contains(callBack)){
			callBackList[cmd].Add(callBack);
		}
	}

	public void removeCallBack(string cmd, Action<JsonData> callBack){
		if(callBackList.ContainsKey(cmd)){
			callBackList[cmd].Remove(callBack);
		}
	}

	private void onMessage(string route, string json){
		JsonData msg = JsonMapper.ToObject(json);
		Action<JsonData> once;
		if(onceList.TryGetValue(route, out once)){
			// Removed before it runs, so the callback can send on the same route with a new
			// one-off callback. The one-off runs before the registered callbacks.
			onceList.Remove(route);
			once(msg);
		}
		List<Action<JsonData>> list;
		if(callBackList.TryGetValue(route, out list)){
			// Runs over a copy, so callbacks may add or remove listeners while the list runs.
			foreach(Action<JsonData> callBack in list.ToArray()){
				callBack(msg);
			}
		}
	}
}
