/// <summary>
/// The player's role, filled from the Role.info reply.
/// </summary>
public class RoleData : BaseData {
	public string uid;
	public string role_name;
	public int level;
	public int server_day;
	public int server_time;
	public int local_time;
	public int rename_num;
	public int league_id;
	public int league_change;
	public string union_id;
	public int zone_id;
	public string zone_name;
}
