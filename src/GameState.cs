namespace Shock
{
  /// <summary>
  /// State of the game in progress, that describes the level of activity in the game.
  /// </summary>
  enum GameState
  {
    /// <summary>
    /// There is no game currently running, and is expecting the player to begin a new game.
    /// </summary>
    NotStarted,
    /// <summary>
    /// The game is currently running, and the player is playing. The game state is usually this one, so he can enjoy his ball dance.
    /// </summary>
    Playing,
    /// <summary>
    /// The game is still running, but the player has decided to put it into brace.
    /// </summary>
    Paused,
    /// <summary>
    /// State reached when the player has lost his last ball.
    /// </summary>
    GameOver
  }
}
