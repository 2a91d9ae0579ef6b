using System.Windows;

namespace Shock
{
  /// <summary>
  /// Indicates what a moving object has collided with.
  /// </summary>
  enum HitTestResult
  {
    /// <summary>
    /// Nothing has been hit.
    /// </summary>
    None,
    /// <summary>
    /// The left border of the arena.
    /// </summary>
    LeftWall,
    /// <summary>
    /// The right border of the arena.
    /// </summary>
    RightWall,
    /// <summary>
    /// The top border of the arena.
    /// </summary>
    TopWall,
    /// <summary>
    /// The bottom border of the arena.
    /// </summary>
    BottomWall,
    /// <summary>
    /// The rail below the paddle.
    /// </summary>
    BottomRail,
    /// <summary>
    /// A brick.
    /// </summary>
    Brick,
    /// <summary>
    /// The paddle.
    /// </summary>
    Paddle,
    /// <summary>
    /// The object has left the screen by the bottom.
    /// </summary>
    OutOfScreenBottom
  }
}
