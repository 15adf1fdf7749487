/// <summary>
/// The march guide movie (出征): an army marches out, then the callback runs.
/// </summary>
public class GuideMovie2 : GuideMovie1 {
}
