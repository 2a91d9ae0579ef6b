using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Xunit;

namespace Shock.Tests
{
    /// <summary>
    /// Plays the Page's own game: Play and a path as the user picks them, and the first ball sent where a test needs it.
    /// </summary>
    public abstract class PlayTest : GameTest
    {
        /// <summary>
        /// Play, the Villager path (no chance in its rules), Play, a level, the paddle centred at x, a click on the field.
        /// </summary>
        protected void Launch(int level = 0, double paddleX = 512)
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.Click("ctlChoosePath.pathVillager");
            this.Plugin.Click("ctlChoosePath.btnPlay");
            this.Plugin.Invoke(() => Globals.Game.StartLevel(level));
            this.Plugin.Move("root", paddleX, 700);
            this.Plugin.Press("canvasTopmost", 500, 600);
        }

        /// <summary>
        /// Puts the first ball at a point of the screen, heading the given way.
        /// </summary>
        protected void Aim(double x, double y, double dx, double dy)
        {
            this.Plugin.Invoke(() =>
            {
                Ball ball = Globals.Game.Balls[0];
                ball.PosScreen = new Point(x, y);
                ball.Direction = new Point(dx, dy);
            });
        }

        /// <summary>
        /// Puts the first ball against a side of a brick of the current level ('a'bove, 'b'elow, 'l'eft of it or 'r'ight
        /// of it), heading into it, and lets the ball test the bricks once as a tick does; returns the score gained.
        /// </summary>
        protected int Hit(int brick, char side)
        {
            return this.Plugin.Invoke(() =>
            {
                Game game = Globals.Game;
                Brick b = game.Level.Bricks[brick];
                double x = b.Pos.X + b.Size.Width / 2, y = b.Pos.Y + b.Size.Height / 2;
                double dx = side == 'l' ? 1 : side == 'r' ? -1 : 0, dy = side == 'a' ? 1 : side == 'b' ? -1 : 0;
                Aim(x - dx * (b.Size.Width / 2 + 9), y - dy * (b.Size.Height / 2 + 9), dx, dy);
                int score = game.Score;
                game.Balls[0].HitTestBricks(game, false, out bool restarted);
                return game.Score - score;
            });
        }

        /// <summary>
        /// Applies a bonus as a caught one does.
        /// </summary>
        protected void Receive(string bonus, string gift = "None")
        {
            this.Plugin.Invoke(() => Globals.Game.ReceiveBonus((BonusContents)Enum.Parse(typeof(BonusContents), bonus),
                (BonusContents)Enum.Parse(typeof(BonusContents), gift), out bool restarted));
        }

        /// <summary>
        /// Reads the game on the UI thread.
        /// </summary>
        internal T Get<T>(Func<Game, T> read)
        {
            return this.Plugin.Invoke(() => read(Globals.Game));
        }

        /// <summary>
        /// Waits until a condition on the game holds, failing when it doesn't in time.
        /// </summary>
        internal void WaitFor(Func<Game, bool> condition, int timeoutMs = 6000)
        {
            Assert.True(this.Plugin.WaitUntil(() => condition(Globals.Game), timeoutMs), "the game never got there");
        }

        /// <summary>
        /// The image file a brick shows, null when it is hidden.
        /// </summary>
        protected string BrickImage(int brick)
        {
            return this.Plugin.Invoke(() =>
            {
                Image image = (Image)Globals.PanelBricks.Children[brick];
                return image.Visibility == Visibility.Visible
                    ? Path.GetFileName(((BitmapImage)image.Source).UriSource.OriginalString) : null;
            });
        }
    }

    public class PlayTests : PlayTest
    {
        [Fact]
        public void TheLaunchedBallBouncesOffTheMovedPaddleAndBreaksTheBricksAboveIt()
        {
            Launch();
            Assert.Equal(472, Get(g => g.Paddle.PosX));
            // Straight up from the paddle's middle into the two one-life bricks over it.
            WaitForScreen("textScore: 50", 8000);
            Assert.Null(BrickImage(14));
            Assert.Null(BrickImage(15));
            Assert.Equal("redBright.png", BrickImage(16));
            Assert.Contains("textLife: 2", this.Screen);
        }

        [Fact]
        public void GlassUnderTheBallCracksThenBreaks()
        {
            // Cold Glass: a cracked glass brick (13) under a glass one (7).
            Launch(1);
            Aim(357.5, 300, 0, -1);
            WaitFor(g => g.Level.Bricks[13].Life == 0);
            Assert.Null(BrickImage(13));
            Aim(357.5, 300, 0, -1);
            WaitFor(g => g.Level.Bricks[7].Life == 1);
            Assert.Equal("GlassCracked_Big.png", BrickImage(7));
            Aim(357.5, 300, 0, -1);
            WaitFor(g => g.Level.Bricks[7].Life == 0);
            Assert.Null(BrickImage(7));
            WaitForScreen("textScore: 75");
        }

        [Fact]
        public void ABrokenBrickDropsItsBonusWhichThePaddleCatchesOrMisses()
        {
            Launch(paddleX: 357.5);
            // Breaks the coin brick over the paddle, then the three-balls brick far from it.
            Aim(357.5, 300, 0, -1);
            WaitFor(g => g.Bonuses.Count == 1);
            Aim(769.5, 300, 0, -1);
            WaitFor(g => g.Bonuses.Count == 2);
            // Keeps the ball flying between the walls, high above the paddle, while both bonuses fall.
            Aim(100, 300, 0.996, 0.087);
            WaitForScreen("textCoins: 1", 6000);
            WaitFor(g => g.Bonuses.Count == 0);
            Assert.Equal(1, Get(g => g.Balls.Count));
            Assert.Equal(10, Get(g => g.BallsReceived));
            Assert.Contains("textScore: 450", this.Screen);
        }

        [Fact]
        public void TheMagnetHoldsTheBallUntilAClickAndTheWeaponFiresOnAClick()
        {
            Launch();
            Receive("Magnet");
            WaitFor(g => g.Paddle.AttachedBall == g.Balls[0]);
            this.Plugin.Move("root", 300, 700);
            this.Plugin.Wait(200);
            Assert.Equal(300, Get(g => g.Balls[0].PosScreen.X));
            this.Plugin.Press("canvasTopmost", 300, 600);
            WaitFor(g => g.Paddle.AttachedBall == null && g.Balls[0].PosScreen.Y < 600);

            // The bolt's sides strike the lowest bricks over x 212 and 404.
            Receive("Weapon");
            this.Plugin.Press("canvasTopmost", 300, 600);
            Assert.Null(BrickImage(12));
            Assert.Null(BrickImage(13));
            Assert.Equal("redBright.png", BrickImage(14));
        }
    }
}
