/// <summary>
/// Lists the menu, play, pause and death states the game can be in.
/// </summary>
public enum GameState 
{
	MainMenu,
	MenuStatistics,
	MenuOptions,
	MenuStore,
	MenuCharacterSelect,
	MenuMoreCoins,
	Playing,
	Pause,
	Death
}
