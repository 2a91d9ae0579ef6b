/*
 * Drives whole rounds of play the way a player would: the plugin clicks, presses, types and leaves
 * full screen, and then reads the visible screen or Globals on the UI thread through Invoke. The
 * theories at the end set counters and codes on Globals.Game directly and check the derived
 * multiplier, speed limits and code acceptance. Every test shares the static Globals, so Dispose
 * resets the logged-in user before the base cleanup runs. Most flows must wait for the path choice
 * to close before launching, because Launch asserts Playing right after its press.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Shock.RPG;
using Xunit;

namespace Shock.Tests
{
    /// <summary>
    /// Losing, clearing, pausing and leaving levels, secret codes, music and errors, as a player drives them; then the
    /// rules of reflexes, paths and codes they rest on.
    /// </summary>
    public class PlayFlowTests : GameTest
    {
        /// <summary>
        /// Two levels, each holding a single one-life brick spanning x 462 to 563. Its middle,
        /// about 512, lies over the paddle's middle when the mouse is at x 512, so a launch from
        /// there clears the level with one hit.
        /// </summary>
        private const string TwoLevels = "<Levels>"
            + "<Level Name=\"First\"><Bricks><Brick Appearance=\"Color1\" Contents=\"None\" HasInfiniteLife=\"false\""
            + " Life=\"1\" PosX=\"462\" PosY=\"300\" Width=\"101\" Height=\"27\" /></Bricks></Level>"
            + "<Level Name=\"Second\"><Bricks><Brick Appearance=\"Color2\" Contents=\"None\" HasInfiniteLife=\"false\""
            + " Life=\"1\" PosX=\"462\" PosY=\"300\" Width=\"101\" Height=\"27\" /></Bricks></Level></Levels>";

        /// <summary>
        /// Game state is read on the UI thread, where the ticks change it.
        /// </summary>
        private GameState State
        {
            get { return this.Plugin.Invoke(() => Globals.Game.State); }
        }

        private Point BallPos
        {
            get { return this.Plugin.Invoke(() => Globals.Game.Balls[0].PosScreen); }
        }

        /// <summary>
        /// Play, the default path, Play; then the paddle under the middle (or left at the wall) and a click launches.
        /// </summary>
        private void PlayAndLaunch(bool paddleUnderBall)
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.Click("ctlChoosePath.pathShockLord");
            this.Plugin.Click("ctlChoosePath.btnPlay");
            // The launch press must come only after the path-choice panel has collapsed; Launch
            // checks for Playing straight after the press.
            WaitFor(() => Globals.ChoosePathControl.Visibility == Visibility.Collapsed);
            Launch(paddleUnderBall);
        }

        private void Launch(bool paddleUnderBall)
        {
            // With false the paddle stays where it was, away from the ball, so the ball is lost.
            if (paddleUnderBall)
            {
                this.Plugin.Move("root", 512, 700);
            }
            this.Plugin.Press("canvasTopmost", 500, 600);
            Assert.Equal(GameState.Playing, this.State);
        }

        private void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            // On a timeout, the failure message carries the whole screen dump. The default wait is
            // 10 s, longer than the 6 s PlayTest uses.
            Assert.True(this.Plugin.WaitUntil(condition, timeoutMs), "timed out:\n" + this.Screen);
        }

        public override void Dispose()
        {
            // The code tests set an Email on the static CurrentUser; a fresh LoginInfo stops that
            // login from carrying into the next test.
            this.Plugin.Invoke(() => Globals.CurrentUser = new Globals.LoginInfo());
            base.Dispose();
        }

        [Fact]
        public void LosingEveryBallEndsTheGameAndRestartStartsAgainWithThePathChoice()
        {
            // Seeding 20 received balls makes Reflexes computable: (20 − 18) / 20 gives 10.
            this.Plugin.Invoke(() => Globals.Game.BallsReceived = 20);
            PlayAndLaunch(false);
            foreach (string lives in new[] { "1", "0" })
            {
                WaitForScreen("textLife: " + lives);
                // The reset ball waits, still, at its start until the next click.
                Assert.True(new Point(512, 460).Equals(this.BallPos), this.BallPos.X + "," + this.BallPos.Y);
                Launch(false);
            }
            // Lives go 2 → 1 → 0, and the third missed ball ends the game.
            WaitFor(() => Globals.Game.State == GameState.GameOver);
            // The ball is parked off screen, and no step of the tick bounced it off the left wall since.
            Assert.Equal(new Point(-100, -100), this.BallPos);
            // Each lost last ball cost 9 while lives remained: 20 received, 18 dropped.
            Assert.Equal(10, this.Plugin.Invoke(() => Globals.Game.Reflexes));
            Assert.Contains("Visible", this.Plugin.Show("ctlHighscore"));

            this.Plugin.LeaveFullScreen();
            this.Plugin.Click("btnRestart");
            // Restart returns to the path choice with a new game: 2 lives and a score of 0.
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            Assert.Equal(GameState.NotStarted, this.State);
            Assert.Contains("textLife: 2", this.Screen);
            Assert.Contains("textScore: 0", this.Screen);
        }

        [Fact]
        public void ClearingALevelShowsItsStatsAndPlayNextLevelStartsTheNextOneWrappingAfterTheLast()
        {
            // BallSpeedIncrementPerHit is a static default that clearing levels raises; it is
            // saved here and put back at the end so other tests start from the same value.
            double increment = Defaults.BallSpeedIncrementPerHit;
            this.Plugin.Invoke(() =>
            {
                // Swapping in the two one-brick levels keeps each clear to a single hit.
                Globals.Levels = Defaults.LoadLevelsFromXml(TwoLevels);
                Globals.Game.StartLevel(0);
            });
            PlayAndLaunch(true);
            foreach (string next in new[] { "Second", "First" })
            {
                WaitForScreen("ctlLevelCompleted.btnPlayNext:  Play next level", 10000);
                // The completed-level stats count the one brick broken.
                WaitForScreen("ctlLevelCompleted.textBricks: 1", 10000);
                this.Plugin.Click("ctlLevelCompleted.btnPlayNext");
                WaitForScreen("textLevelName: " + next);
                Assert.Equal(GameState.NotStarted, this.State);
                Launch(true);
            }
            // Wrapping after the last level returns to index 0.
            Assert.Equal(0, this.Plugin.Invoke(() => Globals.Game.CurrentLevelIndex));
            // Each pass through the levels makes every hit speed the ball up more.
            Assert.Equal(increment + 0.002, Defaults.BallSpeedIncrementPerHit, 6);
            Defaults.BallSpeedIncrementPerHit = increment;
        }

        [Fact]
        public void LeavingFullScreenPausesContinueResumesAndRestartStartsOver()
        {
            PlayAndLaunch(true);
            // Waiting until the ball is below y 500, away from its start at y 460, ensures it is
            // moving when play pauses.
            WaitFor(() => Globals.Game.Balls[0].PosScreen.Y > 500);
            this.Plugin.LeaveFullScreen();
            WaitForScreen("btnPlay.tbContent: Continue");
            Assert.Equal(GameState.Paused, this.State);
            Point paused = this.BallPos;
            // If the ball is unchanged after 300 ms, no tick ran during the pause.
            this.Plugin.Wait(300);
            Assert.Equal(paused, this.BallPos);

            this.Plugin.Click("btnPlay");
            // Continue goes back to full screen and resumes without showing the path choice again.
            WaitForScreen("full screen: yes");
            Assert.Equal(GameState.Playing, this.State);
            Assert.DoesNotContain("Choose your path", this.Screen);
            // Play goes on from where it stopped, without the pause's time.
            WaitFor(() => Globals.Game.Balls[0].PosScreen.Y != paused.Y);
            // Had the pause's 300 ms been counted, the ball would jump further than the 60 allowed
            // either way.
            Assert.InRange(this.BallPos.Y, paused.Y - 60, paused.Y + 60);

            this.Plugin.LeaveFullScreen();
            this.Plugin.Click("btnRestart");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            Assert.Equal(GameState.NotStarted, this.State);
            // Restart puts the ball back at its start point.
            Assert.Equal(new Point(512, 460), this.BallPos);
        }

        [Fact]
        public void SecretCodesStartTheirLevelWithTheirLivesForALoggedInPlayerOnly()
        {
            this.Plugin.Click("btnSecretCode");
            // Without a login, the button shows a reminder instead of the code box.
            WaitForScreen("panelLoginReminder: Login or sign up to use secret codes");

            this.Plugin.Invoke(() => Globals.CurrentUser.Email = "ann@example.org");
            // Level index 2 with 5 lives; the information line shows it one-based as Level 3, and
            // it starts as Chaos Gate with 5 lives.
            string code = this.Plugin.Invoke(() => Globals.GetSecretCode(2, 5));
            this.Plugin.Click("btnSecretCode");
            this.Plugin.Type("textSecretCode", "NOCODE");
            // A code that does not match gives no information line at all.
            Assert.DoesNotContain("textCodeInformation", this.Screen);
            this.Plugin.Type("textSecretCode", code);
            WaitForScreen("textCodeInformation: Level 3");

            this.Plugin.Click("btnPlay");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            Assert.Contains("textLevelName: Chaos Gate", this.Screen);
            Assert.Contains("textLife: 5", this.Screen);
            Assert.Contains("textSecretCodeInGame: Code " + code, this.Screen);

            this.Plugin.Click("ctlChoosePath.pathShockLord");
            this.Plugin.Click("ctlChoosePath.btnPlay");
            WaitFor(() => Globals.ChoosePathControl.Visibility == Visibility.Collapsed);
            this.Plugin.LeaveFullScreen();
            // The "choose" code works from a paused game and reopens the path choice with the
            // skill shop visible.
            this.Plugin.Click("btnSecretCode");
            this.Plugin.Type("textSecretCode", "choose");
            WaitForScreen("textCodeInformation: Path choice enabled");
            this.Plugin.Click("btnPlay");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            Assert.Contains("Visibility: Visible", this.Plugin.Show("ctlSkillShop"));
        }

        [Fact]
        public void TheMusicToggleTurnsMusicOffAndOnWithTheStrikeThroughLine()
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.LeaveFullScreen();
            this.Plugin.Press("panelMusic", 5, 5);
            Assert.Contains("Visibility: Visible", this.Plugin.Show("lineMusicStrikethrough"));
            // Music off stops the path-choice media and shows the strike-through line; a second
            // press plays it again and hides the line.
            Assert.Equal(MediaElementState.Stopped, this.Plugin.Invoke(() => Globals.MediaPathChoice.CurrentState));
            this.Plugin.Press("panelMusic", 5, 5);
            Assert.Contains("Visibility: Collapsed", this.Plugin.Show("lineMusicStrikethrough"));
            Assert.Equal(MediaElementState.Playing, this.Plugin.Invoke(() => Globals.MediaPathChoice.CurrentState));
        }

        [Fact]
        public void AnErrorInATickShowsInTheDebugBoxAndPlayGoesOn()
        {
            PlayAndLaunch(true);
            // A null bonus makes the next tick throw. The error text lands in textDebug, and once
            // the null is removed, ticks keep moving the ball in the Playing state.
            this.Plugin.Invoke(() => Globals.Game.Bonuses.Add(null));
            WaitForScreen("textDebug: Error: Object reference not set to an instance of an object");
            this.Plugin.Invoke(() => Globals.Game.Bonuses.Remove(null));
            Point before = this.BallPos;
            WaitFor(() => !Globals.Game.Balls[0].PosScreen.Equals(before));
            Assert.Equal(GameState.Playing, this.State);
        }

        /// <summary>
        /// The rows fit Reflexes = 100·(received − dropped)/received rounded, 0 at least, and −1
        /// with nothing received. The multiplier is 1 + Reflexes/100 and is shown only above 1. For
        /// example, 3 received and 1 dropped gives 66.7, shown as 67 and x1.67; 105 × 1.67 =
        /// 175.35, and 175 is kept. Likewise 20 and 5 gives 183.75 → 183, which shows the fraction
        /// is dropped.
        /// </summary>
        [Theory]
        [InlineData(0, 0, -1, null, null, 105)]
        [InlineData(20, 5, 75, "Score x1.75", "snake", 183)]
        [InlineData(3, 1, 67, "Score x1.67", "cat", 175)]
        [InlineData(10, 0, 100, "Score x2", "god", 210)]
        [InlineData(10, 15, 0, null, "turtle", 105)]
        public void ReflexesSetTheScoreMultiplierItsTextAndTheReflexesImage(
            int received, int dropped, int reflexes, string text, string image, int scoreFor100)
        {
            // No play is needed: the counters and score are set straight on the game, which stays
            // on the default path.
            this.Plugin.Invoke(() =>
            {
                Globals.Game.BallsReceived = received;
                Globals.Game.BallsDropped = dropped;
                // The default path, Shock Lord, adds 5% to every gain.
                Globals.Game.Score += 100;
            });
            Assert.Equal(reflexes, this.Plugin.Invoke(() => Globals.Game.Reflexes));
            Assert.Equal(scoreFor100, this.Plugin.Invoke(() => Globals.Game.Score));
            Assert.Equal(text, this.Plugin.Invoke(() => Globals.TextMultiplier.Visibility == Visibility.Visible
                ? Globals.TextMultiplier.Text : null));
            Assert.Equal(image, this.Plugin.Invoke(() => Globals.ImageReflexes.Visibility == Visibility.Visible
                ? Path.GetFileNameWithoutExtension(((BitmapImage)Globals.ImageReflexes.Source).UriSource.OriginalString)
                : null));
        }

        [Theory]
        [InlineData("Balls3", 10)]
        [InlineData("Coin", 0)]
        public void AMissedBallBonusCountsAsTenBallsReceivedAndDropped(string contents, int added)
        {
            PlayAndLaunch(true);
            // The bonus falls at x 100, far from the paddle under x 512, so it is missed. Once
            // Bonuses is empty it has gone, and only the ball bonus adds 10 to both counters.
            this.Plugin.Invoke(() => Globals.Game.SpawnBonus(100, 700,
                (BonusContents)Enum.Parse(typeof(BonusContents), contents), BonusContents.None));
            WaitFor(() => Globals.Game.Bonuses.Count == 0);
            Assert.Equal(added, this.Plugin.Invoke(() => Globals.Game.BallsReceived));
            Assert.Equal(added, this.Plugin.Invoke(() => Globals.Game.BallsDropped));
        }

        [Theory]
        [InlineData("pathShockLord", GamePath.ShockLord, "shockLord", "Shock Lord path", 0.2, 1.4, 105)]
        [InlineData("pathVillager", GamePath.Villager, "villager", "Villager path", 0.1, 1.0, 100)]
        [InlineData("pathDruid", GamePath.Druid, "druid", "Druid path", 0.1, 1.0, 100)]
        [InlineData("pathMoonGoddess", GamePath.MoonGoddess, "moonGoddess", "Moon Goddess path", 0.1, 1.0, 100)]
        [InlineData("pathOldMan", GamePath.OldMan, "santa", "Old Man path", 0.1, 1.0, 100)]
        public void AChosenPathSetsBackgroundMusicBallSpeedLimitsAndScoreBonus(
            string button, GamePath path, string background, string music, double minSpeed, double maxSpeed, int scoreFor100)
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.Click("ctlChoosePath." + button);
            this.Plugin.Click("ctlChoosePath.btnPlay");
            WaitForScreen("ctlAnnounce.textSubtitle: " + music);
            Assert.Equal(path, this.Plugin.Invoke(() => Globals.Game.ChosenPath));
            Assert.Contains("/" + background + "1024.jpg",
                this.Plugin.Invoke(() => Globals.ImageBackground.Source.ToString()));
            // The Speed setter clamps to the path's limits: 0 reads back as the minimum and 9 as
            // the maximum. Only Shock Lord adds 5% to the score.
            this.Plugin.Invoke(() =>
            {
                Globals.Game.Balls[0].Speed = 0;
                Assert.Equal(minSpeed, Globals.Game.Balls[0].Speed);
                Globals.Game.Balls[0].Speed = 9;
                Assert.Equal(maxSpeed, Globals.Game.Balls[0].Speed);
                Globals.Game.Score += 100;
            });
            Assert.Equal(scoreFor100, this.Plugin.Invoke(() => Globals.Game.Score));
        }

        [Theory]
        [InlineData("ann", 0, 0, false, "Level 1")]
        [InlineData("ann", 2, 100, false, "Level 3")]
        [InlineData("ann", 3, 2, false, null)]
        [InlineData("ann", 1, 101, false, null)]
        [InlineData("ann", 1, 3, true, "Level 2")]
        [InlineData("bob", 1, 3, false, null)]
        public void TypedCodesCountOnlyForAListedLevelUpTo100LivesAndTheirOwnPlayerInAnyCase(
            string player, int level, int lives, bool lowerCase, string shown)
        {
            // The code is made for the row's player, and then Ann logs back in within the same UI
            // call. So Bob's code is typed by Ann, and it shows nothing.
            string code = this.Plugin.Invoke(() =>
            {
                Globals.CurrentUser.Email = player + "@example.org";
                string made = Globals.GetSecretCode(level, lives);
                Globals.CurrentUser.Email = "ann@example.org";
                return lowerCase ? made.ToLower() : made;
            });
            this.Plugin.Click("btnSecretCode");
            this.Plugin.Type("textSecretCode", code);
            string screen = this.Screen;
            int at = screen.IndexOf("textCodeInformation: ");
            // "textCodeInformation: " is 21 characters long; the rest of that screen line is the
            // shown text, and it is null when the line is absent.
            Assert.Equal(shown, at < 0 ? null : screen.Substring(at + 21).Split('\n')[0]);
        }
    }
}
