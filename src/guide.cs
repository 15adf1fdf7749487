/// <summary>
/// One guide step: next_id 0 ends the chain; btn names the button the step points at.
/// </summary>
public class guide {
	public int id;
	public int next_id;
	public int type;
	public int click;
	public int style;
	public string desc;
	public string model;
	public string voice;
	public string movie;
	public string btn;
}
