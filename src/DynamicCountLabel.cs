using UnityEngine;

/// <summary>
/// A label that counts up to a number over countTime seconds.
/// </summary>
public class DynamicCountLabel : MonoBehaviour {
	public float countTime = 0.5f;
	private int from;
	private int to;
	private float passed;
	private bool counting;

	public UILabel getLabel{
		get{
			return GetComponent<UILabel>();
		}
	}

	public void showCount(int count){
		int.TryParse(getLabel.text, out from);
		to = count;
		passed = 0;
		counting = true;
	}

	void Update(){
		if(!counting)return;
		passed += Time.deltaTime;
		float f = Mathf.Clamp01(passed / countTime);
		getLabel.text = Mathf.RoundToInt(from + (to - from) * f).ToString();
		counting = f < 1;
	}
}
