/// <summary>
/// Callback invoked after an in-app purchase is bought.
/// </summary>
public delegate void InAppBoughtFunction();
