using UnityEngine;

/// <summary>
/// Maps item and hero quality numbers to sprite names, hex colours and colour-tagged labels through
/// static helpers. The colour words here are what HeroConstants.getQualityStr returns.
/// getColorNameByQuality wraps a name in the colour from getQualityColor, so hero and item names
/// share one palette.
/// </summary>
public class ItemConstants{
	private const string BoxStr = "Case";//BoxCase
	private const string StarStr = " Ring";
	public static string White = "Ordinary";
	public static string Green = "Green";
	public static string Blue = "Blue";
	public static string Violet = "Violet";
	public static string Orange = "Orange";
	public static string Red = "Red";
	public static string Golden = "Golden";
	public static string DarkGolden = "Razortail";

	/// <summary>
	/// Gets the name of the box by quality.物品背景
	/// </summary>
	/// <returns>The box name by quality.</returns>
	/// <param name="quality">Quality.</param>
	public static string getBoxNameByQuality(int quality){
		// Quality 0 is shown as quality2. Any other value passes through, e.g. 5 gives quality5.
		quality = quality == 0?2:quality;
		return "quality"+quality;
	}
	public static string getStarNameByQuality(int quality){
		return "star"+quality;
	}
	
	/// <summary>
	/// Returns RRGGBB hex without a hash, and values outside 1 to 8 give white.
	/// </summary>
	public static string getQualityColor(int quality){
		switch(quality) {
		case 1:
			return "FFFFFF";
		case 2:
			return "01e402";
		case 3:
			return "00e4ff";
		case 4:
			return "d200ff";
		case 5:
			return "ff8c26";
		case 6:
			return "ff0808";
		case 7:
			return "ffc926";
		case 8:
			return "cfb035";
		}
		return "FFFFFF";
	}

	/**
	 * name指要加颜色的文字内容, quality物品品质
	 **/
	public static string getColorNameByQuality(string name, int quality){
		// Produces NGUI colour markup, e.g. quality 5 gives [ff8c26]name[-], where [-] ends the
		// colour.
		return "[" + getQualityColor(quality) + "]" + name + "[-]";
	}
	/**
	 * 物品名字根据不同价格获取的颜色不同.
	 **/
	public static string getColorNameByQuality(ItemInfo info){
		// effect_base is offset by one to reach the quality scale, so effect_base 2 is shown in
		// colour 00e4ff.
		return getColorNameByQuality(info.baseInfo.name, info.baseInfo.effect_base + 1);
	}
	public static string getColorNameByQuality(item_info info){
		return getColorNameByQuality(info.name, info.appraise);
	}
	public static string getEquipTypeName(ItemInfo info){
		// Stays 0 when no slot matches, so an unknown equip type reads the same text as a
		// main-hand item.
		int typeId = 0;
		if(info.baseInfo.equip_type == ItemInfo.EquipMainhand){
			typeId = 0;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipOffhand){
			typeId = 1;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipChest){
			typeId = 2;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipLegs){
			typeId = 3;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipBelt){
			typeId = 4;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipBoots){
			typeId = 5;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipRing){
			typeId = 6;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipAmulet){
			typeId = 7;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipHelm){
			typeId = 8;
		}else if(info.baseInfo.equip_type == ItemInfo.EquipGlove){
			typeId = 9;
		}
		return UnitySingleton<GameManager>.Instance.Language.GetString("Bag.equipType."+typeId);
	}
}
