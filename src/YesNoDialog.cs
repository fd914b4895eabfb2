/// <summary>
/// Callback for a yes/no dialog; true means the player chose yes.
/// </summary>
public delegate void YesNoDialogFunction(bool yes);
