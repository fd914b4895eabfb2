/// <summary>
/// State of the current session that is not saved.
/// </summary>
public static class TempData
{
    public static GameState GameState = GameState.MainMenu;
    public static int ScoreThisRun;
    public static int BestScore;
}
