/*
 * Checks the game's opening screen, then that Play switches to full screen and shows the path
 * choice.
 */
using Xunit;

namespace Shock.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void PageBuildsItsGameFromTheEmbeddedLevelsAndShowsTheMenu()
        {
            Assert.Equal(3, this.Plugin.Invoke(() => Globals.Levels.Count));
            // A null debug text is treated as empty, so the check passes whether the text was
            // never set or left blank.
            Assert.Equal("", this.Plugin.Invoke(() => Globals.TextDebug.Text ?? ""));
            string screen = this.Screen;
            Assert.StartsWith("full screen: no", screen);
            Assert.Contains("btnPlay.tbContent: Play", screen);
            Assert.Contains("linkLogin: Login", screen);
        }

        [Fact]
        public void PlayBringsThePathChoiceUpInFullScreen()
        {
            this.Plugin.Click("btnPlay");
            // Full screen is awaited before the path choice appears.
            WaitForScreen("full screen: yes");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
        }
    }
}
