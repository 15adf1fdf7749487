/*
 * Helpers that reset a transform and empty a GameObject of its children.
 */
using UnityEngine;

public class TransformUtils {
	/// <summary>
	/// Back to the parent's origin at scale 1, unrotated.
	/// </summary>
	public static void initTrans(Transform trans){
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;
		trans.localScale = Vector3.one;
	}

	public static void removeAllChilds(GameObject go, bool immediate = true){
		// Walks backwards because DestroyImmediate drops each child at once, which shifts the
		// later indices.
		for(int i = go.transform.childCount - 1; i >= 0; i --){
			GameObject child = go.transform.GetChild(i).gameObject;
			if(immediate){
				Object.DestroyImmediate(child);
			}else{
				Object.Destroy(child);
			}
		}
	}
}
