/// <summary>
/// An item of the config.
/// </summary>
public class item_info {
	public int id;
	public string name;
	public int appraise;
	public int effect_base;
	public int equip_type;
}
