/// <summary>
/// Distinguishes death by obstacle from leaving the run to the menu.
/// </summary>
public enum PlayerDeathReason
{
	Obstacle,
	QuitToMainMenu
}
