using UnityEngine;

/// <summary>
/// Gives each component type T one shared instance. Instance returns the copy found in the scene or
/// creates a GameObject named after T, and Awake keeps the first copy across scene loads and
/// destroys any later one. The statics are separate for each T.
/// </summary>
public class UnitySingleton<T> : BaseMonoBehaviour where T : Component
{
	private static T _instance;
	
	public static T Instance
	{
		get
		{
			// Set on application quit; after that, Instance returns null rather than creating a
			// new object.
			if(isDestroy)return null;
			if (_instance == null)
			{
				_instance = FindObjectOfType (typeof (T)) as T;
				if (_instance == null)
				{
					GameObject go = new GameObject();
					go.name = typeof(T).ToString();
					_instance = (T)go.AddComponent(typeof(T));
				}
			}
			return _instance;
		}
	}
	
	public virtual void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		if (_instance == null)
		{
			_instance = this as T;
		}
		else
		{
			Destroy (gameObject);
		}
	}
	public static bool isDestroy = false;
	
	void OnApplicationQuit()
	{
		if(_instance != null)
		{

			DestroyImmediate(_instance);
			_instance = null;
			isDestroy = true;
		}
	}
	
	void OnDestroy()
	{
		if(isDestroy)return;
		// Only the instance itself clears the reference; a later copy that destroys itself leaves it.
		if(_instance == this)
		{
			Destroy(_instance);
			_instance = null;
		}
	}
}
