/*
 * Feeds hand-built level XML to Defaults.LoadLevelsFromXml and checks which faults stop loading
 * and which sparse shapes still load. It starts no plugin. The second test assigns Globals.Levels,
 * which stays in place for any code that reads levels afterwards.
 */
using System;
using System.Xml;
using Xunit;

namespace Shock.Tests
{
    /// <summary>
    /// How the level file is read: the faults that stop loading and the shapes it accepts.
    /// </summary>
    public class LevelLoadingTests
    {
        /// <summary>
        /// A brick that loads without error; each failing row changes exactly one part of it.
        /// </summary>
        private const string Brick = "<Brick Appearance=\"Color1\" Contents=\"None\" HasInfiniteLife=\"false\" Life=\"1\""
            + " PosX=\"462\" PosY=\"300\" Width=\"101\" Height=\"27\" />";

        [Theory]
        [InlineData("Appearance=\"Color1\"", "Appearance=\"Stone\"", typeof(ArgumentException))]
        [InlineData("Contents=\"None\"", "Contents=\"Gold\"", typeof(ArgumentException))]
        [InlineData("Life=\"1\"", "Life=\"one\"", typeof(FormatException))]
        [InlineData("HasInfiniteLife=\"false\"", "HasInfiniteLife=\"no\"", typeof(FormatException))]
        [InlineData("PosX=\"462\"", "", typeof(ArgumentNullException))]
        [InlineData("/>", ">", typeof(XmlException))]
        public void ABadBrickStopsLoading(string attribute, string replacement, Type error)
        {
            // Emptying the PosX text removes the attribute, giving ArgumentNullException. Turning
            // "/>" into ">" leaves the Brick element unclosed, giving XmlException. Unknown enum
            // names give ArgumentException, and non-numeric or non-boolean text gives
            // FormatException.
            string xml = "<Levels><Level Name=\"A\"><Bricks>" + Brick.Replace(attribute, replacement)
                + "</Bricks></Level></Levels>";
            Assert.Throws(error, () => Defaults.LoadLevelsFromXml(xml));
        }

        [Fact]
        public void LevelsWithoutBricksOrNameLoadAndAnIndexPastTheLastGivesTheLast()
        {
            Globals.Levels = Defaults.LoadLevelsFromXml(
                "<Levels><Level Name=\"A\"><Bricks /></Level><Level><Bricks>" + Brick + "</Bricks></Level></Levels>");
            Assert.Equal(2, Globals.Levels.Count);
            Assert.Empty(Globals.Levels[0].Bricks);
            Assert.Null(Globals.Levels[1].Name);
            // With two levels loaded, index 5 returns the second level, the only one with a brick.
            Assert.Single(Globals.GetLevel(5).Bricks);
            // Asking for a resource name that is not in the assembly throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Defaults.GetResource("Shock.Missing.xml"));
        }
    }
}
