using System.Windows;

namespace Shock
{
  /// <summary>Indicates the type of the boom that has occured.</summary>
  public enum BoomType
  {
    /// <summary>A lightning bolt has struck the brick.</summary>
    Lightning,
    /// <summary>A ball of fire has hit the brick.</summary>
    Fire,
    /// <summary>Earthquake that destroys all brick in the game part.</summary>
    Earthquake,
    /// <summary>Brick has succumbed under the pressure of a frozen plain.</summary>
    Shatter,
  }
}
