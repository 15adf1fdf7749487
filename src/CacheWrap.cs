using System.Collections;

/// <summary>
/// One config table: rows of T keyed by their id as text. The indexer takes an int or a string and
/// gives null for a missing row.
/// </summary>
public class CacheWrap<T> : Hashtable {
	public override object this[object key]{
		get{
			return base[key.ToString()];
		}
		set{
			base[key.ToString()] = value;
		}
	}
}
