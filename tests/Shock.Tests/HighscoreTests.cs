/*
 * Plays real games to their end and checks the high-score flow. This covers the name prompt, the
 * tables with the player's row marked, entry under a logged-in alias, a score that does not
 * qualify, the Top Scores view with its rank and reflex explanations, and the daily slide when
 * play starts. PlayUntilGameOver plays a game to its end. AddScore fills the tables beforehand, so
 * a test decides whether the new score can qualify. Report is the path prefix shared by the report
 * panel's controls.
 */
using SilverlightHost;
using System.Windows.Controls;
using Xunit;

namespace Shock.Tests
{
    public class HighscoreTests : ServerTest
    {
        /// <summary>
        /// Prefix of every control inside the high-score report panel, joined with a row or button
        /// name.
        /// </summary>
        private const string Report = "ctlHighscore.panelHighscoreReport.";
        /// <summary>
        /// Foreground text printed for the marked row. Its presence or absence in a row's own Show
        /// output tells whether that row is the player's.
        /// </summary>
        private const string Marked = "foreground: #FFFF0000";

        /// <summary>
        /// Starts a game and lets every ball fall past the paddle at the left wall.
        /// </summary>
        private void PlayUntilGameOver()
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.Click("ctlChoosePath.pathDruid");
            this.Plugin.Click("ctlChoosePath.btnPlay");
            // Each pass presses the canvas and then waits up to 15 seconds for the state to leave
            // Playing, failing the test if it never does. The loop ends only when the state
            // reaches GameOver, however many lives that takes.
            while (this.Plugin.Invoke(() => Globals.Game.State) != GameState.GameOver)
            {
                this.Plugin.Press("canvasTopmost", 500, 600);
                Assert.True(this.Plugin.WaitUntil(() => Globals.Game.State != GameState.Playing, 15000));
            }
        }

        [Fact]
        public void HighscoreTakesANameAndShowsTheTablesWithThePlayersRowMarked()
        {
            PlayUntilGameOver();
            WaitForScreen("ctlHighscore.panelHighscoreInterface: Enter your name", 30000);
            // The name prompt is shown in the window, and the report that follows switches to full
            // screen.
            Assert.StartsWith("full screen: no", this.Screen);
            this.Plugin.Type("ctlHighscore.boxName", "Nina");
            this.Plugin.Click("ctlHighscore.btnEnterNewHighscore");
            WaitForScreen(Report + "panelScoreTable: Nina", 30000);
            Assert.StartsWith("full screen: yes", this.Screen);
            // Show with a control path prints that row's own description, so the mark is checked
            // on Nina's row alone.
            Assert.Contains(Marked, this.Plugin.Show(Report + "panelScoreTable.Nina"));
            this.Plugin.Click(Report + "btnMonthly");
            // Switching to the monthly table keeps the player's row marked.
            Assert.Contains(Marked, this.Plugin.Show(Report + "panelScoreTable.Nina"));
            Assert.Contains(Report + "btnClose: Play Again", this.Screen);
            // Play Again leaves the report, returns to the path choice and resets the game state
            // to NotStarted.
            this.Plugin.Click(Report + "btnClose");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            Assert.DoesNotContain("ctlHighscore.", this.Screen);
            Assert.Equal(GameState.NotStarted, this.Plugin.Invoke(() => Globals.Game.State));
        }

        [Fact]
        public void LoggedInPlayersHighscoreGoesInUnderTheirAlias()
        {
            Register("lou@example.com", "pw", "Lou");
            LogIn("lou@example.com", "pw");
            WaitForScreen("textWelcome: Welcome Lou", 30000);
            PlayUntilGameOver();
            // A logged-in player gets no name prompt, and the score goes straight into the table
            // under the alias.
            WaitForScreen(Report + "panelScoreTable: Lou", 30000);
            Assert.DoesNotContain("Enter your name", this.Screen);
            Assert.Contains(Marked, this.Plugin.Show(Report + "panelScoreTable.Lou"));
        }

        [Fact]
        public void NoHighscoreShowsTheReportWithoutAddingTheScoreAndExitLeavesFullScreen()
        {
            // Ten scores from 50000 down to 49991 are added first. The played score then goes
            // through the no-highscore branch: no name prompt and no marked row, Top9 being the
            // lowest entry.
            for (int i = 0; i < 10; i++)
                AddScore("Top" + i, 50000 - i, 50);
            PlayUntilGameOver();
            WaitForScreen(Report + "panelScoreTable: Top9", 30000);
            Assert.Contains(Report + "panelScoreTable: Top0", this.Screen);
            Assert.DoesNotContain("Enter your name", this.Screen);
            Assert.DoesNotContain(Marked, this.Plugin.Show(Report + "panelScoreTable.Top9"));
            // Exit returns to the main screen, where Play reads Continue, and drops full screen.
            this.Plugin.Click(Report + "btnExit");
            WaitForScreen("btnPlay.tbContent: Continue");
            Assert.StartsWith("full screen: no", this.Screen);
        }

        [Fact]
        public void TopScoresShowsTheTablesAndExplainsRanksAndReflexes()
        {
            // 15000 falls in the Advanced rank range of 12000 to 23999, and 50 percent reflexes
            // fall in the Cat range of 40 to 69 percent. Clicking those cells shows the ranges in
            // the explanation.
            AddScore("Bob", 15000, 50);
            this.Plugin.Click("btnTopScore");
            WaitForScreen("ctlHighscoreReport.panelScoreTable: Bob", 30000);
            this.Plugin.Click("ctlHighscoreReport.btnWeekly");
            // After Weekly is chosen the Daily button shows unchecked, and Bob's score remains in
            // the weekly table.
            Assert.Contains("ctlHighscoreReport.btnDaily: [ ] Daily", this.Screen);
            Assert.Contains("ctlHighscoreReport.panelScoreTable: Bob", this.Screen);
            this.Plugin.Click("ctlHighscoreReport.panelScoreTable.Advanced");
            WaitForScreen("ctlHighscoreReport.ctlExplanation.textInfo: Rank for a score from 12000 to 23999.");
            this.Plugin.Click("ctlHighscoreReport.panelScoreTable.Cat (50%)");
            WaitForScreen("ctlHighscoreReport.ctlExplanation.textInfo: Reflexes rated from 40% to 69%.");
        }

        [Fact]
        public void DailySlideShowsTodaysTableWhenPlayStarts()
        {
            AddScore("Sue", 30000, 50);
            // A fresh plugin is started after AddScore so that the daily slide loads a table that
            // already holds Sue.
            this.Plugin.Dispose();
            using (Plugin again = Plugin.Start(typeof(Page).Assembly))
            {
                Assert.True(again.WaitUntil(
                    () => ((TextBlock)again.Find("ctlHighscoreSlide.txtScoreName0")).Text == "1. Sue", 30000));
                again.Click("btnPlay");
                again.Click("ctlChoosePath.pathDruid");
                again.Click("ctlChoosePath.btnPlay");
                Assert.True(again.WaitUntil(() => again.Show().Contains("ctlHighscoreSlide.txtScoreName0: 1. Sue"), 5000),
                    again.Show());
                // Once play starts the slide must show the loaded name rather than its loading
                // text, and it must leave the screen within 5 seconds.
                Assert.DoesNotContain("Loading...", again.Show());
                Assert.True(again.WaitUntil(() => !again.Show().Contains("ctlHighscoreSlide."), 5000));
                // Leaving full screen and pressing Play again shows the slide once more with the
                // same top entry.
                again.LeaveFullScreen();
                again.Click("btnPlay");
                Assert.True(again.WaitUntil(() => again.Show().Contains("ctlHighscoreSlide.txtScoreName0: 1. Sue"), 5000),
                    again.Show());
            }
        }
    }
}
