using System.Windows;

namespace Shock
{
    /// <summary>
    /// The application class that the plug-in creates; its start shows the game's page.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }
    }
}
