/// <summary>
/// A world-war mine, keyed by resource id.
/// </summary>
public class wow_mine_info {
	public int id;
	public string name;
	public int level;
}
