/// <summary>
/// Mystery module; isGuide is set while its own guide runs, which stops the main guide chain.
/// </summary>
public class MysteryData : BaseData {
	public bool isGuide;
}
