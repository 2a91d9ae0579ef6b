using System.Linq;

namespace Shock.RPG
{
  /// <summary>
  /// Represents the current path the player has taken in the game.
  /// </summary>
  public enum GamePath
  {
    /// <summary>
    /// The player is a villager interested in Line Satiation. Useless skills for experienced players.
    /// </summary>
    Villager,

    /// <summary>
    /// The player is a druid, skilled in arcane magic. It's a dark fu mind da spell, not bad man, not bad.
    /// </summary>
    Druid,

    /// <summary>
    /// A mighty moon goddess will, along her divine essence, help players basic reflexes to become a little better. Only little thought.
    /// </summary>
    MoonGoddess,

    /// <summary>
    /// The player has chosen to fight on the shore of the piscine, against other servers, protected from the holy battles by a farm.
    /// </summary>
    ShockLord,
    /// <summary>
    /// The player understands I have nothing about helping him, and wish to look for the console verbose information messages.
    /// </summary>
    OldMan,

    /// <summary>
    /// Classic path. Does not lead anywhere.
    /// </summary>
    Neutral
  }
}
