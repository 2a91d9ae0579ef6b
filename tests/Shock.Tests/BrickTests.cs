/*
 * Checks collisions between the ball and bricks. It covers what each ball kind takes from and
 * scores on each brick kind, explosions, teleports, and the score multiplier of the Shock Lord
 * path. Each test chooses a path, starts a level through StartLevel, makes one contact with Hit
 * and reads the game back with Get. Hit's result is compared with the expected points.
 */
using System;
using System.Windows;
using Xunit;

namespace Shock.Tests
{
    public class BrickTests : PlayTest
    {
        /// <summary>
        /// Villager is the default path. The path has to be clicked before Game.StartLevel, because
        /// the level starts with the path already chosen.
        /// </summary>
        private void StartLevel(int level, string path = "pathVillager")
        {
            this.Plugin.Click("ctlChoosePath." + path);
            this.Plugin.Invoke(() => Globals.Game.StartLevel(level));
        }

        [Theory]
        [InlineData(1, 0, 'a', "Normal", 5, 1, "stone.png")]
        [InlineData(1, 2, 'a', "Normal", 5, 25, "gray.png")]
        [InlineData(2, 1, 'a', "Normal", 1, 25, "chaos_exploding.png")]
        [InlineData(1, 13, 'b', "Normal", 0, 25, null)]
        [InlineData(1, 12, 'b', "Normal", 0, 25, null)]
        [InlineData(2, 2, 'a', "Normal", 0, 25, null)]
        [InlineData(1, 0, 'a', "Plasma", 0, 455, null)]
        [InlineData(1, 2, 'a', "Fire", 0, 48, null)]
        [InlineData(1, 0, 'a', "Snow", 5, 25, "ice.png")]
        [InlineData(1, 12, 'b', "Snow", 0, 205, null)]
        public void EachBallKindTakesTheLivesAndGivesThePointsOfTheBrickKind(
            int level, int brick, char side, string kind, int life, int points, string image)
        {
            StartLevel(level);
            // The kind column must name a BallState member exactly, or Enum.Parse throws before
            // the hit.
            this.Plugin.Invoke(() => Globals.Game.Balls[0].State = (BallState)Enum.Parse(typeof(BallState), kind));
            // Rows differ only in ball kind. On level 1, brick 0, side 'a': a normal ball scores 1
            // point and leaves 5 lives and stone.png. A snowball scores 25 and leaves 5 lives with
            // ice.png. Plasma scores 455 and leaves 0 lives.
            Assert.Equal(points, Hit(brick, side));
            Assert.Equal(life, Get(g => g.Level.Bricks[brick].Life));
            Assert.Equal(image, BrickImage(brick));
            // Every kind but plasma bounces the ball back the way it came.
            Assert.Equal(kind == "Plasma" ? 1 : -1, Get(g => Math.Sign(g.Balls[0].Direction.Y)) * (side == 'a' ? 1 : -1));
        }

        [Theory]
        [InlineData(6, 'l', -1)]
        [InlineData(11, 'r', 1)]
        public void AnExplosionThrowsTheBallAwayFromItAtTopSpeed(int brick, char side, int away)
        {
            StartLevel(2);
            // Hitting the exploding brick from the left side sends the ball left and from the
            // right side sends it right. In both cases the brick is destroyed and the speed is set
            // to 1.0.
            Hit(brick, side);
            Assert.Equal(0, Get(g => g.Level.Bricks[brick].Life));
            Assert.Equal(away, Get(g => Math.Sign(g.Balls[0].Direction.X)));
            Assert.Equal(1.0, Get(g => g.Balls[0].Speed));
            Assert.Equal(BallHit.BrickExplosion, Get(g => g.Balls[0].LastObjectHit));
        }

        [Fact]
        public void ATeleportPassesTheBallToTheOtherTeleportWhenItsAnimationEnds()
        {
            StartLevel(2);
            Hit(0, 'a');
            Assert.Equal(BallTransitionState.EnteringTeleport, Get(g => g.Balls[0].TransitionState));
            // Right after the hit the ball sits at the entry teleport. Once its transition returns
            // to Moving within 3 seconds, it is at the other teleport's position, and the teleport
            // brick keeps its single life.
            Assert.Equal(new Point(254.5, 91), Get(g => g.Balls[0].PosScreen));
            WaitFor(g => g.Balls[0].TransitionState == BallTransitionState.Moving, 3000);
            Assert.Equal(new Point(769.5, 113.5), Get(g => g.Balls[0].PosScreen));
            Assert.Equal(1, Get(g => g.Level.Bricks[0].Life));
        }

        [Fact]
        public void ScoreGainsOnTheShockLordPathAddUpWithTheirFractions()
        {
            StartLevel(1, "pathShockLord");
            // Each hit on brick 2 is worth 25 × 1.05 = 26.25. Rounding each gain to 26 would total
            // 104, so the expected 105 shows the fractions are kept and added.
            for (int i = 0; i < 4; i++)
            {
                Hit(2, 'a');
            }
            // 4 x 25 x 1.05
            Assert.Equal(105, Get(g => g.Score));
        }
    }
}
