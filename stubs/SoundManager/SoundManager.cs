// Stand-in for the SoundManager audio plug-in: no sound device here, so it keeps the mute state
// and prints it, and prints the music volume and each effect it would play.
using UnityEngine;

public static class SoundManager
{
	public static bool musicMuted { get; private set; }
	public static bool sfxMuted { get; private set; }

	public static void MuteMusic(bool mute) { musicMuted = mute; Debug.Log("[Sound] music muted: " + mute); }
	public static void MuteSFX(bool mute) { sfxMuted = mute; Debug.Log("[Sound] effects muted: " + mute); }
	public static void SetVolumeMusic(float volume) { Debug.Log("[Sound] music volume: " + volume); }
	public static void PlaySFX(string clipName)
	{
		if (!sfxMuted) Debug.Log("[Sound] " + clipName);
	}
}
