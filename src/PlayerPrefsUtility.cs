using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Saved preferences. A key "file?tag=name" is the line "name=value" of that file under
/// Application.persistentDataPath.
/// </summary>
public class PlayerPrefsUtility {
	public static bool HasKey(string key){
		return read(key).ContainsKey(tagOf(key));
	}

	public static int GetInt(string key){
		string value;
		// A missing tag reads as 0. A stored value that is not a number makes Convert.ToInt32
		// throw.
		return read(key).TryGetValue(tagOf(key), out value) ? Convert.ToInt32(value) : 0;
	}

	public static void SetInt(string key, int value){
		Dictionary<string, string> tags = read(key);
		// The whole file is rewritten, and its other tags are kept.
		tags[tagOf(key)] = value.ToString();
		List<string> lines = new List<string>();
		foreach(KeyValuePair<string, string> tag in tags){
			lines.Add(tag.Key + "=" + tag.Value);
		}
		File.WriteAllLines(pathOf(key), lines.ToArray());
	}

	private static string pathOf(string key){
		// The file is the part of the key before the first '?'. For example, "prefs?tag=music" is
		// file "prefs", tag "music".
		return Path.Combine(Application.persistentDataPath, key.Substring(0, key.IndexOf('?')));
	}

	private static string tagOf(string key){
		return key.Substring(key.IndexOf("?tag=") + 5);
	}

	private static Dictionary<string, string> read(string key){
		Dictionary<string, string> tags = new Dictionary<string, string>();
		string path = pathOf(key);
		if(File.Exists(path)){
			foreach(string line in File.ReadAllLines(path)){
				int index = line.IndexOf('=');
				// Lines without '=', or starting with it, are skipped. The value keeps any further
				// '=', and a repeated name takes its last value.
				if(index > 0){
					tags[line.Substring(0, index)] = line.Substring(index + 1);
				}
			}
		}
		return tags;
	}
}
