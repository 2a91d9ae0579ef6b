using System.Windows;
using System.Windows.Controls;
using Shock.RPG;

namespace Shock
{
  /// <summary>
  /// Represents whetever the user can learn the selected skill.
  /// </summary>
  public enum DisplaySkillState
  {
    /// <summary>
    /// User can learn this skill.
    /// </summary>
    CanLearn,
    /// <summary>
    /// User already has learned this skill.
    /// </summary>
    Learned,
    /// <summary>
    /// User is on a other game path.
    /// </summary>
    NotApplicable,
    /// <summary>
    /// User does not have enough money.
    /// </summary>
    NoCoins,
  }
}
