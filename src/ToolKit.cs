using UnityEngine;

public class ToolKit {
	/// <summary>
	/// Puts a copy of the prefab at path under parent, named name, and gives its component T.
	/// </summary>
	public static T loadPrefab<T>(string path, Transform parent, string name) where T : Component{
		GameObject prefab = Resources.Load<GameObject>(path);
		GameObject go = NGUITools.AddChild(parent.gameObject, prefab);
		go.name = name;
		return go.GetComponent<T>();
	}
}
