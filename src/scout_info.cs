/// <summary>
/// A recruit tier, keyed 1 up.
/// </summary>
public class scout_info {
	public int scout_level;
	public string name;
	public string desc_normal;
	public string desc_pro;
	public int unlock_level;
}
