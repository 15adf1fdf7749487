using LitJson;
using UnityEngine;

/// <summary>
/// The player's role, filled from the Role.info reply.
/// </summary>
public class RoleData : BaseData {
	public string uid;
	public string role_name;
	public int level;
	public int server_day;
	public int server_time;
	public int rename_num;
	public int league_id;
	public int league_change;
	public string union_id;
	public int zone_id;
	public string zone_name;
	private float infoTime;

	/// <summary>
	/// The server's clock now: the reply's server_time, advanced by the game time since it came.
	/// </summary>
	public int local_time{
		get{
			return server_time + (int)(Time.realtimeSinceStartup - infoTime);
		}
	}

	public override void initData(JsonData data){
		base.initData(data);
		infoTime = Time.realtimeSinceStartup;
	}
}
