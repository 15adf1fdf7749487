/// <summary>
/// The chat on the home screen; the guide hides it while it runs.
/// </summary>
public class ChatPanel : BaseMonoBehaviour {
}
