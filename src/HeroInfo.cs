/// <summary>
/// A hero the player owns: its name and its config row.
/// </summary>
public class HeroInfo {
	public string name;
	public hero_info baseInfo;
}
