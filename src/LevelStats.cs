/*
 * Holds one level's statistics as public mutable fields. Reset restores the defaults and restamps
 * StartTime with the current time. Clone copies each field into a new instance, so a snapshot can
 * be kept apart from the live object.
 */
using System;

namespace Shock
{
  public class LevelStats
  {
    #region Public Fields

    public DateTime StartTime = DateTime.Now;
    public TimeSpan Time = TimeSpan.FromMinutes(0);
    public int Bonuses = 0;
    public int AvailableBonuses = 0;
    public int Coins = 0;
    public int Bricks = 0;
    /// <summary>
    /// Stored as a double but shown truncated to an int by LevelCompletedControl.
    /// </summary>
    public double LevelScore = 0;
    public int TotalScore = 0;
  
    #endregion

    #region Public Methods

    public void Reset()
    {
      StartTime = DateTime.Now;
      Time = TimeSpan.FromMinutes(0);
      Bonuses = 0;
      Coins = 0;
      Bricks = 0;
      LevelScore = 0;
      TotalScore = 0;
      AvailableBonuses = 0;
    }

    public LevelStats Clone()
    {
      LevelStats newStats = new LevelStats();
      newStats.StartTime = this.StartTime;
      newStats.Time = this.Time;
      newStats.Bonuses = this.Bonuses;
      newStats.Coins = this.Coins;
      newStats.Bricks = this.Bricks;
      newStats.LevelScore = this.LevelScore;
      newStats.TotalScore = this.TotalScore;
      newStats.AvailableBonuses = this.AvailableBonuses;
      return newStats;
    }

    #endregion
  }
}
