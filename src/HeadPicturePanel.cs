using UnityEngine;

/// <summary>
/// The head picture screen of the settings; close hides it.
/// </summary>
public class HeadPicturePanel : SettingSetSignPanel {
}
