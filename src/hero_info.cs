/// <summary>
/// A hero of the config; appraise is its quality 1 to 8.
/// </summary>
public class hero_info {
	public int uid;
	public string name;
	public int appraise;
	public int is_better;
	public int weapon_type;
	public string model;
	public string quote;
}
