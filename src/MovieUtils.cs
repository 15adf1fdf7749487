using UnityEngine;

public class MovieUtils {
	/// <summary>
	/// The object's T, added when it has none, and enabled.
	/// </summary>
	public static T getComponent<T>(GameObject go) where T : Behaviour{
		T comp = go.GetComponent<T>();
		if(comp == null){
			comp = go.AddComponent<T>();
		}
		comp.enabled = true;
		return comp;
	}
}
