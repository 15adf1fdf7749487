/// <summary>
/// The static terrain of one world-war area, keyed "ax|ay": rows split by "|", cells by ",".
/// </summary>
public class wow_map {
	public string landform_id;
}
