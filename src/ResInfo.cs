/*
 * Parses "id:num" settings strings; str2item also looks the id up in the item config to build an
 * ItemInfo.
 */
using System;

/// <summary>
/// A cost or reward written "itemId:num" in the settings.
/// </summary>
public class ResInfo {
	public int id;
	public int num;

	public string numStr{
		get{
			return StringUtil.formatCount(num);
		}
	}

	public static ResInfo str2info(string str){
		string[] parts = StringUtil.Split(str, ":");
		ResInfo info = new ResInfo();
		// For "101:5" id is 101 and num is 5; without a colon parts has one entry and parts[1]
		// throws.
		info.id = Convert.ToInt32(parts[0]);
		info.num = Convert.ToInt32(parts[1]);
		return info;
	}

	public static ItemInfo str2item(string str){
		ResInfo res = str2info(str);
		ItemInfo info = new ItemInfo();
		info.baseInfo = (item_info)CacheData.Instance.ItemList[res.id];
		info.num = res.num;
		return info;
	}
}
