using UnityEngine;


/// <summary>
/// The numbers line up as bits: DuckAll (3) equals OnlyDuckSFX (1) plus OnlyDuckMusic (2).
/// </summary>
public enum SoundDuckingSetting:int {
    /// <summary>
    /// 不压制
    /// </summary>
    DoNotDuck=0,
    /// <summary>
    /// 只压制音效
    /// </summary>
    OnlyDuckSFX=1,
    /// <summary>
    /// 只压制背景音乐
    /// </summary>
    OnlyDuckMusic=2,
    /// <summary>
    /// 都压制
    /// </summary>
    DuckAll=3,
}
