/// <summary>
/// Adventure progress; id is the furthest stage reached and unlocks the scout tiers.
/// </summary>
public class AdventureData : BaseData {
	public int id;
}
