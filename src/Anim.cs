/// <summary>
/// 动画
/// </summary>
public enum Anim
{
    /// <summary>
    /// 大到小
    /// </summary>
    BigToSmall, 
    /// <summary>
    /// 下到上
    /// </summary>
    DownUp,
    /// <summary>
    /// 无动画
    /// </summary>
    None,
}
