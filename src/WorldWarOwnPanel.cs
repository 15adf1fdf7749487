/// <summary>
/// A tile the player holds.
/// </summary>
public class WorldWarOwnPanel : WorldWarOtherPanel {
}
