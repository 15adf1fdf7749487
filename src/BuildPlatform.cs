/// <summary>
/// Target build platforms, numbered from zero in the order listed.
/// </summary>
public enum BuildPlatform:int {
	WebPlayer=0,
	Standalones,
	IOS,
	Android,
	WP8
}
