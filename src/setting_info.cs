/// <summary>
/// A game setting, keyed by name.
/// </summary>
public class setting_info {
	public string name;
	public string value;
}
