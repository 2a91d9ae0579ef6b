using System.Windows;

namespace Shock
{
  /// <summary>
  /// State of the ball when it moves.
  /// </summary>
  enum BallState
  {
    /// <summary>
    /// Most common ball, can hit the paddle and everything else in the world.
    /// </summary>
    Normal,
    /// <summary>
    /// Incarnation of the great lighting ball, will pass through the brick of matter.
    /// </summary>
    Plasma,
    /// <summary>
    /// Ball transformed in strong flame by a magic ball catcher, destroying everything he touches on its way, and burning everyone the touch.
    /// </summary>
    Fire,
    /// <summary>
    /// A frozen ball, destined to survive at any cost, brick or heroes.
    /// </summary>
    Snow,
    // INFORMATION: If you add a new value, think about updating the Ball.Draw method.
  }
}
