/// <summary>
/// Callback for a failed purchase, passing the in-app id that failed.
/// </summary>
public delegate void PurchaseFailedHandler(AVInAppID id);
