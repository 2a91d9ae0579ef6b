using System.Windows;
using System.Windows.Controls;

namespace Shock
{
    /// <summary>
    /// Overlay that tells how to play; the player closes it with its close button.
    /// </summary>
    public partial class InstructionsControl : UserControl
    {
        /// <summary>
        /// Creates the overlay, hidden.
        /// </summary>
        public InstructionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the instructions.
        /// </summary>
        public void Show()
        {
            this.Visibility = Visibility.Visible;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }
    }
}
