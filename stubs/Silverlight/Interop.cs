// Stand-in for the Silverlight plug-in's System.Windows.Interop (the plug-in and its content area), with the settings
// that stand for the browser window, the screen and the hosting page.
using Settings = global::SilverlightHost.PluginSettings;

namespace System.Windows.Interop
{
    /// <summary>
    /// The plug-in that hosts the application.
    /// </summary>
    public sealed class SilverlightHost
    {
        /// <summary>
        /// Gets the plug-in's content area.
        /// </summary>
        public Content Content { get; } = new Content();
    }

    /// <summary>
    /// The plug-in's content area: the window's size, or the screen's in full screen.
    /// </summary>
    public sealed class Content
    {
        private bool isFullScreen;

        /// <summary>
        /// Gets or sets whether the plug-in fills the screen; a change raises FullScreenChanged on the dispatcher.
        /// </summary>
        public bool IsFullScreen
        {
            get { return this.isFullScreen; }
            set
            {
                if (this.isFullScreen != value)
                {
                    this.isFullScreen = value;
                    Threading.Dispatcher.Main.BeginInvoke(() => FullScreenChanged?.Invoke(this, EventArgs.Empty));
                }
            }
        }

        /// <summary>
        /// Gets the width of the content area.
        /// </summary>
        public double ActualWidth => this.isFullScreen ? Settings.ScreenWidth : Settings.WindowWidth;

        /// <summary>
        /// Gets the height of the content area.
        /// </summary>
        public double ActualHeight => this.isFullScreen ? Settings.ScreenHeight : Settings.WindowHeight;

        /// <summary>
        /// Raised when the plug-in enters or leaves full screen.
        /// </summary>
        public event EventHandler FullScreenChanged;
    }
}

namespace SilverlightHost
{
    /// <summary>
    /// The plug-in's surroundings, which the host program and tests may set before the application starts.
    /// </summary>
    public static class PluginSettings
    {
        /// <summary>
        /// Gets or sets the width of the plug-in in the browser window.
        /// </summary>
        public static double WindowWidth { get; set; } = 640;

        /// <summary>
        /// Gets or sets the height of the plug-in in the browser window.
        /// </summary>
        public static double WindowHeight { get; set; } = 480;

        /// <summary>
        /// Gets or sets the width of the screen, the content's in full screen.
        /// </summary>
        public static double ScreenWidth { get; set; } = 1024;

        /// <summary>
        /// Gets or sets the height of the screen, the content's in full screen.
        /// </summary>
        public static double ScreenHeight { get; set; } = 768;

        /// <summary>
        /// Gets or sets the address of the page that hosts the plug-in.
        /// </summary>
        public static string DocumentUri { get; set; } = "http://localhost:8000/Shock.html";

        /// <summary>
        /// Gets or sets the file that keeps the page's cookies between runs.
        /// </summary>
        public static string CookieFile { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Shock.cookies");
    }
}
