/*
 * Checks the paddle through the game the Page is running. Mouse moves clamp it between the walls,
 * size bonuses resize it about its middle, and paddle bonuses switch its shown panel and whether
 * it holds the ball. The weapon's bolt takes lives from bricks. Each test drives input through the
 * plugin and then reads Globals.Game on the UI thread with Get, so its assertions see the state
 * the last input left.
 */
using System.Windows;
using Xunit;

namespace Shock.Tests
{
    public class PaddleTests : PlayTest
    {
        /// <summary>
        /// The paddle follows the mouse by its middle: in PlayTests the mouse at x 512 puts PosX at
        /// 472, so the paddle is 80 wide. Mouse x −50 clamps the left edge to 2, and x 2000 clamps
        /// it to 942, which puts the right edge at 1022.
        /// </summary>
        [Theory]
        [InlineData(-50, 2)]
        [InlineData(2000, 942)]
        public void ThePaddleStopsTwoShortOfEachWall(double mouseX, double left)
        {
            this.Plugin.Move("root", mouseX, 700);
            Assert.Equal(left, Get(g => g.Paddle.PosX));
        }

        [Theory]
        [InlineData("ExpandPaddle", 5, 160)]
        [InlineData("ReducePaddle", 3, 39.6)]
        public void SizeBonusesResizeThePaddleAroundItsMiddleUpToALimit(string bonus, int times, double width)
        {
            // Putting the mouse at x 512 first sets the middle that the last assertion checks. A
            // resize must keep that middle where it was. The 6 passed to Assert.Equal compares to
            // six decimal places.
            this.Plugin.Move("root", 512, 700);
            for (int i = 0; i < times; i++)
            {
                Receive(bonus);
            }
            Assert.Equal(width, Get(g => g.Paddle.Width), 6);
            Assert.Equal(512, Get(g => g.Paddle.PosX + g.Paddle.Width / 2), 6);
        }

        [Theory]
        [InlineData("Magnet", "paddleMagnet", true)]
        [InlineData("Weapon", "paddleWeapon", false)]
        [InlineData("NormalPaddle", "paddleNormal", false)]
        public void PaddleBonusesShowTheirPaddleAndOnlyTheMagnetKeepsTheBallItHolds(string bonus, string shown, bool held)
        {
            // Launch sets the ball flying, and the first Magnet must catch it before the bonus
            // under test arrives. In the Magnet row this means a second Magnet comes while the
            // ball is already held.
            Launch();
            Receive("Magnet");
            WaitFor(g => g.Paddle.AttachedBall != null);
            Receive(bonus);
            // Exactly one of the three paddle panels may be Visible, the one named for the bonus;
            // the other two must be Collapsed.
            foreach (string panel in new[] { "paddleNormal", "paddleMagnet", "paddleWeapon" })
            {
                Assert.Contains("Visibility: " + (panel == shown ? "Visible" : "Collapsed"), this.Plugin.Show(panel));
            }
            Assert.Equal(held, Get(g => g.Paddle.AttachedBall != null));
        }

        [Fact]
        public void TheMagnetHoldsOneBallAndBouncesTheOthers()
        {
            this.Plugin.Move("root", 512, 700);
            Receive("Magnet");
            Receive("Balls3");
            // Both balls are placed and tested inside one UI-thread call, so no tick moves either
            // ball in between. The first reaches an empty magnet and is held; the second finds the
            // magnet taken and is sent back up.
            bool[] held = this.Plugin.Invoke(() =>
            {
                Game game = Globals.Game;
                bool[] result = new bool[2];
                for (int i = 0; i < 2; i++)
                {
                    Ball ball = game.Balls[i];
                    ball.PosScreen = new Point(512, 710);
                    ball.Direction = new Point(0, 1);
                    ball.HitTestPaddle(game.Paddle);
                    result[i] = game.Paddle.AttachedBall == ball;
                }
                return result;
            });
            Assert.Equal(new[] { true, false }, held);
            Assert.True(Get(g => g.Balls[1].Direction.Y < 0));
        }

        [Fact]
        public void TheBoltTakesALifeFromTheLowestBrickUnderEachSideButNoneFromAHardOne()
        {
            // Chaos Gate: the bolt's sides at x 254 and 446 are over hard brick 12 and two-life brick 14.
            this.Plugin.Click("ctlChoosePath.pathVillager");
            // The Villager path counts score at face value (its row in the path test gives 100 for
            // 100), so the 50 measured is the bolt's own gain.
            this.Plugin.Invoke(() => Globals.Game.StartLevel(2));
            this.Plugin.Move("root", 342, 700);
            Receive("Weapon");
            int gained = this.Plugin.Invoke(() =>
            {
                int score = Globals.Game.Score;
                // Only the score change and the brick lives are checked; the restarted flag is
                // ignored.
                Globals.Game.Fire(out bool restarted);
                return Globals.Game.Score - score;
            });
            Assert.Equal(50, gained);
            Assert.Equal(5, Get(g => g.Level.Bricks[12].Life));
            Assert.Equal(1, Get(g => g.Level.Bricks[14].Life));
        }
    }
}
