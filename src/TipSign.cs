using UnityEngine;

/// <summary>
/// The small count badge of a tab.
/// </summary>
public class TipSign : MonoBehaviour {
}
