/// <summary>
/// Plays sound effects through SoundManager; enum effects play under their enum name.
/// </summary>
public class SoundUtils {
	public enum effect {
		click
	}

	public static void PlaySFX(effect sound){
		SoundManager.PlaySFX(sound.ToString());
	}

	public static void PlayGuideSFX(string voice){
		SoundManager.PlaySFX(voice);
	}
}
