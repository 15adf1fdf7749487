/// <summary>
/// A world-war troop, keyed by id: its level and its kind (a wow_troop_multi row).
/// </summary>
public class wow_troop_info {
	public int id;
	public int level;
	public int multi_id;
}
