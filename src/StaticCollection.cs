/// <summary>
/// Holds shared game state as public static fields open to every script: the game state, which
/// starts as Gameover, input and overlay flags, the score and the platform count. SetValues clears
/// only _score, _spawnedPlatforms, _correctInput and _adWatchedAlready; the other flags keep their
/// values.
/// </summary>
public static class StaticCollection
{
	public static Enums.Gamestates _currentGamestate = Enums.Gamestates.Gameover;
	public static bool _allowPlayerMovement;
	public static bool _onSolidGround;
	public static bool _correctInput;
	public static bool _leftTouchInput;
	public static bool _rightTouchInput;
	public static bool _quitButtonOnScreen;
	public static bool _optionsOverlayActive;
	public static bool _optionsButtonSemaphore;
	public static bool _adWatchedAlready;
	public static int _score;
	public static int _spawnedPlatforms;


	// Resets what belongs to one run, when a new game starts
	public static void SetValues()
	{
		_score = 0;
		_spawnedPlatforms = 0;
		_correctInput = false;
		_adWatchedAlready = false;
	}
}
