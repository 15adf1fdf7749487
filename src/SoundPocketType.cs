using UnityEngine;

/// <summary>
/// Explicit values 0 and 1. Additive is the default.
/// </summary>
public enum SoundPocketType:int {
    /// <summary>
    /// 正操作音量，加减乘除
    /// </summary>
    Additive=0,
    /// <summary>
    /// 反操作音量，取反数，
    /// </summary>
    Subtractive=1
}
