using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Turns hero quality levels, weapon types, ratings and stats into display text, sprite names and
/// colours through static helpers, and keeps no state of its own. Quality numbers 1 to 8 go through
/// getQualityStr to a colour word, which the frame, tray, magic and ring helpers suffix into sprite
/// names. Several methods pass through to ItemConstants for box names and colour-tagged names.
/// Localised text comes from GameManager's Language using a key built from a prefix and a number,
/// and hero records are read by id from the CacheData hero list.
/// </summary>
public class HeroConstants
{
	/// <summary>
	/// The key is built from the number, e.g. quality 4 looks up Hero.Quality.4.
	/// </summary>
	public static string getHeroRarityByQuality(int quality){
		return UnitySingleton<GameManager>.Instance.Language.GetString("Hero.Quality."+quality);
	}
	public static string getHeroQualityColorName(int quality){
		return UnitySingleton<GameManager>.Instance.Language.GetString("Hero.Color."+quality);
	}
	/// <summary>
	/// Quality 3 gives Blue Frame, and an unknown quality falls back to Ordinary Frame.
	/// </summary>
	public static string getQualityBG(int quality){
		return getQualityStr(quality) + " Frame";
	}
	public static string getQualityPan(int quality){
		return getQualityStr(quality) + " Tray";
	}
	public static string getBoxNameByQuality(int quality){
		return ItemConstants.getBoxNameByQuality(quality);
	}
	public static string getQualityRing(int quality){
		return getQualityStr(quality) + " Magic";
	}
	public static string getQualityGradeUp(int quality){
		return getQualityStr(quality) + " Ring";
	}

	public static string getMajor(hero_info info){
		return getMajor(info.weapon_type);
	}
	public static string getMajor(int type){
		return "type"+type;
	}
	/// <summary>
	/// An improved hero with appraise 3 or 4 becomes class3s. Otherwise appraise is kept, e.g. an
	/// unimproved appraise 4 gives class4 and an improved appraise 2 gives class2s.
	/// </summary>
	public static string getClassStr(hero_info info){
		string star = info.is_better == 1?"s":string.Empty;
		if(info.appraise == 3 || info.appraise == 4){
			if(info.is_better == 1){
				return "class"+3+star;
			}
		}
		return "class"+info.appraise+star;
	}
	public static string getQualityStr(int quality){
		switch(quality) {
		case 1:
			return ItemConstants.White;
		case 2:
			return ItemConstants.Green;
		case 3:
			return ItemConstants.Blue;
		case 4:
			return ItemConstants.Violet;
		case 5:
			return ItemConstants.Orange;
		case 6:
			return ItemConstants.Red;
		case 7:
			return ItemConstants.Golden;
		case 8:
			return ItemConstants.DarkGolden;
		}
		return ItemConstants.White;
	}

	/// <summary>
	/// Only 6, 7 and 8 have their own colour; every other value gets the same orange as 5.
	/// </summary>
	public static Color getHeroColor(int quality){
		Color c;
		switch (quality) {
		case 5:
			c = new Color32(234,172,79,255);
			break;
		case 6:
			c = new Color32(255,92,92,255);
			break;
		case 7:
			c = new Color32(255,236,82,255);
			break;
		case 8:
			c = new Color32(253,143,182,255);
			break;
		default:
			c = new Color32(234,172,79,255);
			break;
		}
		return c;
	}

	public static string getHeroName(string name, int quality){
		return ItemConstants.getColorNameByQuality(name, quality);
	}
	public static string getHeroName(hero_info info){
		return ItemConstants.getColorNameByQuality(info.name, info.appraise);
	} 
	public static string getHeroName(HeroInfo info){
		return ItemConstants.getColorNameByQuality(info.name, info.baseInfo.appraise);
	} 
	public static string getTypeStr(int type){
		switch (type) {
		case 1:
			return UnitySingleton<GameManager>.Instance.Language.GetString("Equip.type.1");
		case 2:
			return UnitySingleton<GameManager>.Instance.Language.GetString("Equip.type.2");
		case 3:
			return UnitySingleton<GameManager>.Instance.Language.GetString("Equip.type.3");
		case 4:
			return UnitySingleton<GameManager>.Instance.Language.GetString("Equip.type.4");
		case 5:
			return UnitySingleton<GameManager>.Instance.Language.GetString("Equip.type.5");
		}
		return string.Empty;
	}
	public static string getSexStr(int sex){
		switch (sex){
		case 0:
			return UnitySingleton<GameManager>.Instance.Language.GetString("hero.sex.0");
		case 1:
			return UnitySingleton<GameManager>.Instance.Language.GetString("hero.sex.1");
		case 2:
			return UnitySingleton<GameManager>.Instance.Language.GetString("hero.sex.2");
		}
		return string.Empty;
	}
	/// <summary>
	/// Each ;-separated entry needs a part after the colon, since pro[1] is read. Two entries whose
	/// translated names match make Dictionary.Add throw.
	/// </summary>
	public static Dictionary<string, string> getFightEffect(string value){
		//creAck_dis:0;creAttr_self:36%
		string[] proArr = StringUtil.Split(value,";");
		Dictionary<string, string> dic = new Dictionary<string, string>();
		for(int i = 0; i < proArr.Length; i ++){
			string[]  pro= StringUtil.Split(proArr[i],":");
			dic.Add(UnitySingleton<GameManager>.Instance.Language.GetString("Equip.prop." + pro[0]), pro[1]);
		}
		return dic;
	}

	public static hero_info getHeroInfo(int id){
		return (hero_info)CacheData.Instance.HeroList[id];
	}

	/// <summary>
	/// Every comma-separated part must parse as an integer, e.g. "3,7" yields two heroes. An empty
	/// string still splits into one empty part, which Convert.ToInt32 rejects.
	/// </summary>
	public static hero_info[] getHeroArray(string str){
		string[] strArr = str.Split(new char[]{','});
		hero_info[] array = new hero_info[strArr.Length];
		for(int i = 0; i < strArr.Length; i ++){
			array[i] = getHeroInfo(Convert.ToInt32(strArr[i]));
		}
		return array;
	}
}
