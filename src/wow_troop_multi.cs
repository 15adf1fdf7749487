/// <summary>
/// A kind of world-war troop.
/// </summary>
public class wow_troop_multi {
	public int id;
	public string name;
}
