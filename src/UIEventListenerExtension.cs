/// <summary>
/// Subclass whose static current field hides UIEventListener's own current.
/// </summary>
public class UIEventListenerExtension : UIEventListener {
    public static new UIEventListener current;
}
