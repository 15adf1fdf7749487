/// <summary>
/// Adventure progress; id is the furthest stage reached.
/// </summary>
public class AdventureData : BaseData {
	public int id;
}
