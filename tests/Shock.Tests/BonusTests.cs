/*
 * Checks what each bonus does when caught during play by reading the Game object through named
 * probes rather than through the screen. The theory picks the Villager path, starts level index 1
 * and receives one bonus, with an optional gift. It then reads one probe and accepts a range, so
 * bonuses with a random strength can pass. A second test checks that a lost, enlarged ball is
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Xunit;

namespace Shock.Tests
{
    public class BonusTests : PlayTest
    {
        /// <summary>
        /// Each probe turns one piece of game state into a number so that one InRange check fits
        /// every row. Flags become 1 or 0. The wall and shield count only when the game flag is set
        /// and their image is visible, so a bonus that sets the flag without showing the image
        /// fails. Speed is rounded to three places so that values such as 0.5 compare exactly.
        /// </summary>
        private static readonly Dictionary<string, Func<Game, double>> Probes = new Dictionary<string, Func<Game, double>>
        {
            { "balls", g => g.Balls.Count },
            { "speed", g => Math.Round(g.Balls[0].Speed, 3) },
            { "radius", g => g.Balls[0].Radius },
            { "kind", g => (int)g.Balls[0].State },
            { "globe", g => g.Balls[0].IsInGlobeMode ? 1 : 0 },
            { "lives", g => g.Life },
            { "coins", g => g.Coins },
            { "wall", g => g.IsVillagerWallEnabled && Globals.ImageWall.Visibility == Visibility.Visible ? 1 : 0 },
            { "shield", g => g.IsEssenceShieldEnabled && Globals.ImageEssenceShieldRail.Visibility == Visibility.Visible ? 1 : 0 },
            { "broken", g => g.Level.Bricks.Count(b => b.Life <= 0) },
            { "ice", g => g.Level.Bricks.Count(b => b.Life > 0 && b.Appearance == BrickAppearance.Ice) },
            { "glass", g => g.Level.Bricks.Count(b => b.Life > 0 && b.Appearance >= BrickAppearance.Glass && b.Appearance <= BrickAppearance.GlassCracked) },
            { "score", g => g.Score },
        };

        /// <summary>
        /// On Cold Glass (2 hard, 2 glass, 2 cracked glass and 4 ice bricks among 18), with one ball of radius 10 and
        /// speed 0.4, two lives and no coins.
        /// </summary>
        [Theory]
        [InlineData("Balls3", "None", "balls", 3, 3)]
        [InlineData("Balls7", "None", "balls", 7, 7)]
        [InlineData("SpeedUp", "None", "speed", 0.5, 0.5)]
        [InlineData("SlowDown", "None", "speed", 0.3, 0.3)]
        [InlineData("Waterworld", "None", "speed", 0.1, 0.3)]
        [InlineData("EnlargeBalls", "None", "radius", 17, 17)]
        [InlineData("ReduceBalls", "None", "radius", 5, 5)]
        [InlineData("PlasmaBalls", "None", "kind", 1, 1)]
        [InlineData("FireBalls", "None", "kind", 2, 2)]
        [InlineData("Snowball", "None", "kind", 3, 3)]
        [InlineData("GlobeLightning", "None", "globe", 1, 1)]
        [InlineData("ExtraLife", "None", "lives", 3, 3)]
        [InlineData("Bomb", "None", "lives", 1, 1)]
        [InlineData("Coin", "None", "coins", 1, 1)]
        [InlineData("Luck", "None", "coins", 1, 5)]
        [InlineData("GiftBox", "ExtraLife", "lives", 3, 4)]
        [InlineData("Wall", "None", "wall", 1, 1)]
        [InlineData("EssenceShield", "None", "shield", 1, 1)]
        [InlineData("Earthquake", "None", "broken", 2, 6)]
        [InlineData("ShatteringStorm", "None", "glass", 0, 0)]
        [InlineData("FrozenPlain", "None", "ice", 8, 12)]
        [InlineData("ShoutOfTheNorth", "None", "broken", 4, 4)]
        [InlineData("Pigmaster", "None", "score", 400, 400)]
        public void ACaughtBonusGivesItsPointsAndAppliesItsEffect(string bonus, string gift, string probe, double min, double max)
        {
            this.Plugin.Click("ctlChoosePath.pathVillager");
            // The path must be chosen before StartLevel. Level index 1 is the Cold Glass layout
            // the summary describes, and the expected counts depend on it.
            this.Plugin.Invoke(() => Globals.Game.StartLevel(1));
            Receive(bonus, gift);
            double value = Get(Probes[probe]);
            // Fixed effects use min equal to max. The ranges allow random amounts: Luck gives 1 to
            // 5 coins, Earthquake breaks 2 to 6 of the 18 bricks, FrozenPlain turns the 4 ice
            // bricks into 8 to 12, Waterworld slows 0.4 to between 0.1 and 0.3, and a GiftBox
            // holding ExtraLife gives 3 or 4 lives.
            Assert.InRange(value, min, max);
            // Every catch scores at least 400. In the Pigmaster row the probe is the score itself,
            // which pins it to exactly 400.
            Assert.True(Get(g => g.Score) >= 400);
        }

        [Fact]
        public void AGrownBallThatIsLostComesBackAtTheStartPointWithItsFirstSize()
        {
            // No path is chosen and no level is started here. The Bomb costs the only ball, and
            // the replacement is expected at (512, 460) with radius 10 instead of the enlarged
            // size.
            Receive("EnlargeBalls");
            Receive("Bomb");
            Assert.Equal(new Point(512, 460), Get(g => g.Balls[0].PosScreen));
            Assert.Equal(10, Get(g => g.Balls[0].Radius));
        }
    }
}
