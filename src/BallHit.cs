using System.Windows;

namespace Shock
{
  /// <summary>
  /// Indicates what the ball has hit and how it affects the world.
  /// Things that are generally considered hits are all but the Paddle and the BottomRail.
  /// </summary>
  enum BallHit
  {
    /// <summary>
    /// The most wonderful brick, that transport a ball to the ether, and creates another one.
    /// </summary>
    BrickTeleport,
    /// <summary>
    /// Brick that kills everything around it, then exploding with force and more glory to the world.
    /// </summary>
    BrickExplosion,
    /// <summary>
    /// The most tough brick in the world, able to survive until the end of the last music.
    /// </summary>
    BrickHard,
    /// <summary>
    /// Any other brick without any particularity.
    /// </summary>
    BrickOther,
    /// <summary>
    /// Wall of matter that brings your balls back and make them dance their most beautiful dance.
    /// </summary>
    Wall,
    /// <summary>
    /// Wall that hide some of your balls, never to be seen again.
    /// </summary>
    VillagerWall,
    /// <summary>
    /// Platform that all heroes should use at top speed to put the ball onward through a wild dance.
    /// </summary>
    Paddle,
    /// <summary>
    /// Solid border solidous that cannot be touched by the most aggressive balls.
    /// </summary>
    BottomRail,
    /// <summary>
    /// Nothing! Nothing at all! Poor unambitious ball!
    /// </summary>
    None
  }
}
