using System.Windows;

namespace Shock
{
  /// <summary>
  /// State of a ball regarding its current situation related to teleportation.
  /// </summary>
  enum BallTransitionState
  {
    /// <summary>
    /// The ball is just moving around.
    /// </summary>
    Moving,
    /// <summary>
    /// Ball entering the Ether.
    /// </summary>
    EnteringTeleport,
  }
}
