/// <summary>
/// The guide step that a trigger, such as "level1", starts.
/// </summary>
public class guide_trigger {
	public int guide_id;
}
