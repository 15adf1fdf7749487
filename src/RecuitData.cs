using System.Collections;
using LitJson;

/// <summary>
/// Recruit state from the RoleScout replies: free counts, the premium expiry, the three heroes on
/// show (hero1..3, 0 for none), the signed heroes and the kept heroes (slot to hero id).
/// </summary>
public class RecuitData : BaseData {
	public int normalNum;
	public int proNum;
	public int proExpire;
	public int storageMax;
	public int hero1;
	public int hero2;
	public int hero3;
	public JsonData sign;
	public Hashtable heroList = new Hashtable();
	public JsonData storage;

	public void initHero(){
		heroList = new Hashtable();
		int[] ids = new int[]{ hero1, hero2, hero3 };
		for(int i = 0; i < ids.Length; i ++){
			heroList[i + 1] = Cache.HeroList[ids[i]];
		}
	}

	public void initStorage(JsonData data){
		storage = data;
	}

	/// <summary>
	/// False once the hero has been signed.
	/// </summary>
	public bool checkCanRecuit(int uid){
		if(sign == null || !sign.IsArray)return true;
		for(int i = 0; i < sign.Count; i ++){
			if(sign[i].ToString() == uid.ToString())return false;
		}
		return true;
	}
}
