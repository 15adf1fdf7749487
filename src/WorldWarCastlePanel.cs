/// <summary>
/// A castle tile.
/// </summary>
public class WorldWarCastlePanel : WorldWarOtherPanel {
}
