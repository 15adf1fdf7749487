using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of one language file, "key=value" lines.
/// </summary>
public class Language {
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	public Language(string path){
		TextAsset asset = Resources.Load<TextAsset>(path);
		if(asset == null)return;
		foreach(string line in asset.text.Split('\n')){
			int index = line.IndexOf('=');
			if(index > 0){
				texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).TrimEnd('\r');
			}
		}
	}

	/// <summary>
	/// A missing key gives the key itself.
	/// </summary>
	public string GetString(string key){
		return GetString(key, key);
	}

	public string GetString(string key, string defaultValue){
		string value;
		return texts.TryGetValue(key, out value) ? value : defaultValue;
	}
}
