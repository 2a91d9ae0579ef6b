using System.Windows;

namespace Shock
{
  /// <summary>
  /// State of the paddle regarding the bonus it carries.
  /// </summary>
  enum PaddleState
  {
    /// <summary>
    /// Plain paddle.
    /// </summary>
    Normal,
    /// <summary>
    /// Paddle that holds the balls it catches.
    /// </summary>
    Magnet,
    /// <summary>
    /// Paddle armed with machine guns.
    /// </summary>
    Weapon
  }
}
