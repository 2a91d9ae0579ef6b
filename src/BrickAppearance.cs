using System.Windows;

namespace Shock
{
  /// <summary>Indicates the color and displayed image of a brick.</summary>
  public enum BrickAppearance
  {
    /// <summary>This appearance is used for a brick able to endure 5 ball hits.</summary>
    Hard = 0,
    /// <summary>This appearance is used for a brick able to endure 1 ball hit.</summary>
    Color1 = 1,
    // These other appearances are used for bricks that can endure 2 to 7 ball hits.
    Color2 = 2,
    /// <summary>
    /// For Color1 to Color7 the value is the same as the number in the name, from 1 to 7.
    /// </summary>
    Color3 = 3,
    Color4 = 4,
    Color5 = 5,
    Color6 = 6,
    Color7 = 7,

    /// <summary>
    /// The values are set by hand, so each look keeps its number if members are moved or added.
    /// </summary>
    Chaos = 8,

    ChaosExploding = 9,

    /// <summary>Brick that destroys its surroundings.</summary>
    Explosion = 10,

    /// <summary>Brick that transports a ball elsewhere, destroy it, and expect it to show up again somewhere else.</summary>
    Teleport = 11,

    /// <summary>A glass brick, unlimited resistance against ball hits. It makes the ball bounce back.</summary>
    Glass = 12,

    GlassCracked = 13,
    Ice = 14,
    NoBrick = 15,
  }
}
