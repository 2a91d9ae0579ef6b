using System.Windows;
using System.Windows.Controls;

namespace Shock
{
  /// <summary>
  /// Holds the controls for one score table row. It is a struct, so a copy points to the same
  /// controls, but setting a field changes that copy only.
  /// </summary>
  public struct ScoreRow
  {
    /// <summary>
    ///  Score Position
    /// </summary>
    public TextBlock Pos;

    /// <summary>
    /// Player Alias
    /// </summary>
    public TextBlock Alias;

    /// <summary>
    /// Player score
    /// </summary>
    public TextBlock Score;

    /// <summary>
    /// Rank of the game
    /// </summary>
    public TextBlock Rank;

    /// <summary>
    /// Contains the flying panel that displays the whole reflexes.
    /// </summary>
    public Panel ReflexesPanel;

    /// <summary>
    /// Reflexes uses this image when it's set to Turtle.
    /// </summary>
    public Image ReflexesImage;

    /// <summary>
    /// Reflexes rating.
    /// </summary>
    public TextBlock Reflexes;

    /// <summary>
    /// Date when the game was played.
    /// </summary>
    public TextBlock Date;
  }
}
