// Stand-in for the BralezaSDK sign-in service: nobody is ever signed in here, and each call only
// prints what it was asked to do.
using UnityEngine;

public static class BralezaSDK
{
	public static bool isLogin { get { return false; } }
	public static void Logout() { Debug.Log("[BralezaSDK] logout"); }
	public static void SetLogout() { Debug.Log("[BralezaSDK] account logout"); }
	public static void Service(int zoneId, string zoneName, string uid, string roleName)
	{
		Debug.Log("[BralezaSDK] customer service for " + roleName + " (" + uid + ") in zone " + zoneId + " " + zoneName);
	}
	public static void BindAccount(string type) { Debug.Log("[BralezaSDK] bind account type " + type); }
}
