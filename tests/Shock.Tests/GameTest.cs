using System;
using System.IO;
using System.ServiceModel;
using SilverlightHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shock.Tests
{
    /// <summary>
    /// Starts the game as the host program does, against the server stand-in on this machine, with no saved cookies.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected static ServiceHost server;

        protected readonly Plugin Plugin;

        protected GameTest()
        {
            if (server == null)
            {
                server = ShockServer.Server.Start(new Uri(ShockServer.Server.DefaultAddress));
            }
            PluginSettings.CookieFile = Path.GetTempFileName();
            this.Plugin = Plugin.Start(typeof(Page).Assembly);
        }

        /// <summary>
        /// The screen as the host prints it.
        /// </summary>
        protected string Screen
        {
            get { return this.Plugin.Show(); }
        }

        /// <summary>
        /// Waits until the screen shows a line, failing when it doesn't within the time.
        /// </summary>
        protected void WaitForScreen(string line, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!this.Screen.Contains(line))
            {
                Assert.True(DateTime.Now < end, "screen never showed \"" + line + "\":\n" + this.Screen);
                this.Plugin.Wait(20);
            }
        }

        public virtual void Dispose()
        {
            this.Plugin.Dispose();
        }
    }
}
