/// <summary>
/// Four in-app purchase outcomes; Purchased is first, so it is the zero default.
/// </summary>
public enum InAppPurchaseState
{
    Purchased,
    Failed,
    Deferred,
    Restored
}
