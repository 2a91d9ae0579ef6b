/*
 * Shows an end-of-level summary panel. Show stores the given LevelStats, clears every field, makes
 * the panel visible and starts the fade-in. When the fade-in completes, animLevelStats begins, and
 * each animation's completion handler fills in one statistic from the stored stats. Show must run
 * before any of these handlers, since they all read _stats. Play Next stops the stats animation,
 * fades the panel out and raises NextLevel, and the fade-out's completion collapses the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Shock
{
  public partial class LevelCompletedControl : UserControl
  {
    #region Events

    public delegate void NextLevelHanlder();
    public event NextLevelHanlder NextLevel;
    
    #endregion

    #region Private Members

    private LevelStats _stats;
    /// <summary>
    /// The bonus handler writes this value and the perfect handler reads it, so the bonus step must
    /// finish first for the perfect color to match this level.
    /// </summary>
    private int _percent = 100;
    private SolidColorBrush grayBrush = new SolidColorBrush(Colors.Gray);
    private SolidColorBrush goldBrush = new SolidColorBrush(Color.FromArgb(255, 255, 215, 0));

    #endregion

    #region Construcor

    public LevelCompletedControl()
    {
      InitializeComponent();
    }

    #endregion

    #region Public Methods

    public void Show(LevelStats stats)
    {
      _stats = stats;

      textTime.Text = string.Empty;
      textBonuses.Text = string.Empty;
      textPerfect.Text = string.Empty;
      // Reset to gold on every show because animPerfect_Completed may have turned it gray on an
      // earlier level.
      textPerfect.Foreground = goldBrush;
      textCoins.Text = string.Empty;
      textBricks.Text = string.Empty;
      textLevelScore.Text = string.Empty;
      textTotalScore.Text = string.Empty;

      Visibility = Visibility.Visible;
      animFadeIn.Begin();

      // Re-enables the button that btnPlayNext_Click disabled on the previous level.
      btnPlayNext.IsHitTestVisible = true;

      if (Globals.Game.Coins > 0)
      {
        // For example, 3 coins are offered as 3 * PointsPerCoin points.
        btnBuyScore.Content = string.Format(" Buy {0} points ", Globals.Game.Coins * Defaults.PointsPerCoin);
        btnBuyScore.Visibility = Visibility.Visible;
      }
      else
      {
        btnBuyScore.Visibility = Visibility.Collapsed;
      }
    }

    #endregion
    
    #region Event handlers

    private void animTime_Completed(object sender, EventArgs e)
    {
      // Adding the span to DateTime.MinValue lets the "mm:ss" format apply, so 95 seconds shows
      // 01:35.
      textTime.Text = DateTime.MinValue.Add(_stats.Time).ToString("mm:ss");
    }

    private void btnPlayNext_Click(object sender, RoutedEventArgs e)
    {
      // Blocks repeated clicks during the fade-out, so NextLevel is raised only once per show.
      btnPlayNext.IsHitTestVisible = false;

      animLevelStats.Stop();
      animFadeOut.Begin();

      if (NextLevel != null)
      {
        NextLevel();
      }
    }

    private void btnLearnSkills_Click(object sender, RoutedEventArgs e)
    {
      Globals.SkillShopControl.Show();
    }

    private void animBonuses_Completed(object sender, EventArgs e)
    {
      // Avoids dividing by zero; with no bonuses available the level counts as 100%.
      _percent = 100;
      if (_stats.AvailableBonuses > 0)
      {
        // Integer division truncates, so 2 of 3 bonuses gives 66.
        _percent = _stats.Bonuses * 100 / _stats.AvailableBonuses;
      }

      textBonuses.Text = string.Format("{0}/{1} ({2}%)", 
        _stats.Bonuses, _stats.AvailableBonuses, _percent);
    }

    private void animPerfect_Completed(object sender, EventArgs e)
    {
      if (_percent < 100)
      {
        textPerfect.Foreground = grayBrush;
      }
    }

    private void animCoins_Completed(object sender, EventArgs e)
    {
      textCoins.Text = _stats.Coins.ToString();
    }

    private void animBricks_Completed(object sender, EventArgs e)
    {
      textBricks.Text = _stats.Bricks.ToString();
    }

    private void animLevelScore_Completed(object sender, EventArgs e)
    {
      // The cast drops the fraction, so 12.9 displays as 12.
      textLevelScore.Text = ((int)_stats.LevelScore).ToString();
    }

    private void animTotalScore_Completed(object sender, EventArgs e)
    {
      textTotalScore.Text = _stats.TotalScore.ToString();
    }

    private void animFadeIn_Completed(object sender, EventArgs e)
    {
      animLevelStats.Begin();
    }

    private void animFadeOut_Completed(object sender, EventArgs e)
    {
      Visibility = Visibility.Collapsed;
    }

    private void btnBuyScore_Click(object sender, RoutedEventArgs e)
    {
      Globals.Game.Score += Globals.Game.Coins * Defaults.PointsPerCoin;
      // Zeroing the coins after adding their value, and hiding the button, stops the same coins
      // from being converted twice.
      Globals.Game.Coins = 0;
      btnBuyScore.Visibility = Visibility.Collapsed;
    }

    #endregion
  }
}
