/// <summary>
/// Names the two states of play, Runing and Pause, that the screen line prints.
/// </summary>
public enum GameState {
	Runing,
	Pause
}
