using UnityEngine;

/// <summary>
/// Loads art from Resources.
/// </summary>
public class ResourceManager : UnitySingleton<ResourceManager> {
	public void showSecMapTexture(UITexture texture, string name){
		texture.mainTexture = Resources.Load<Texture2D>(name);
	}
}
