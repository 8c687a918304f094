/// <summary>
/// The result of the selected option in the iOS dialog.
/// </summary>
public enum IOSDialogResult
{
    /// <summary>
    /// Yes selected
    /// </summary>
    YES,

    /// <summary>
    /// NO selected
    /// </summary>
    NO,

    /// <summary>
    /// Rate selected
    /// </summary>
    RATED,

    /// <summary>
    /// Later selected
    /// </summary>
    REMIND,

    /// <summary>
    /// Declined to rate us selected
    /// </summary>
    DECLINED
}
