using UnityEngine;

public class Debuger {
	/// <summary>
	/// Setting this to false silences Log only; direct Debug.Log calls still print.
	/// </summary>
	public static bool EnableLog = true;

	public static void Log(object message){
		if(EnableLog){
			Debug.Log(message);
		}
	}
}
