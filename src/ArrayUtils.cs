using System.Collections.Generic;

public class ArrayUtils {
	/// <summary>
	/// first with the entries of second added; second wins on a shared key.
	/// </summary>
	public static Dictionary<TKey, TValue> MergerDictionary<TKey, TValue>(Dictionary<TKey, TValue> first, Dictionary<TKey, TValue> second){
		foreach(KeyValuePair<TKey, TValue> pair in second){
			first[pair.Key] = pair.Value;
		}
		return first;
	}
}
