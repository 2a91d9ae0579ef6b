using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Shock
{
    /// <summary>
    /// This class is used in the place of buttons.
    /// </summary>
    public partial class CoolButton : UserControl
    {
        /// <summary>
        /// The parameter count and type of this delegate cannot be changed!
        /// </summary>
        public delegate void ClickEventDelegate();

        /// <summary>
        /// Raised with no arguments on a left-button release over the text.
        /// </summary>
        public event ClickEventDelegate Click;

        /// <summary>
        /// Gets or sets the text shown in the button. The text color changes on mouse-over.
        /// </summary>
        public string Text
        {
            set
            {
                tbContent.Text = value;
            }
            get
            {
                return tbContent.Text;
            }
        }

        /// <summary>
        /// Gets or sets the color at which the button transitions on mouse-over.
        /// </summary>
        public Color TransitionColor
        {
            set
            {
                // The leave animation starts from this same colour, so leaving mid-hover goes
                // straight to black instead of first jumping to the old colour.
                transitionFrameEnter.Value = value;
                transitionFrameLeave.Value = value;
            }
            get
            {
                // Both frames always hold the same value because the setter writes them together,
                // and both start as Green in XAML.
                return transitionFrameEnter.Value;
            }
        }

        private Brush _onMouseOverBrush = new SolidColorBrush(Colors.Green);
        private Brush _normalBrush = new SolidColorBrush(Colors.Black);

        public CoolButton()
        {
            InitializeComponent();
        }

        #region Locals

        /// <summary>
        /// A secondary delegate is used because this delegate handles the mouse events within its borders.
        /// </summary>
        private void tbContent_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers, Click is null and the release is ignored.
            if (Click != null)
                Click();  
        }

        private void tbContent_MouseEnter(object sender, MouseEventArgs e)
        {
            animOnEnter.Begin();
        }

        private void tbContent_MouseLeave(object sender, MouseEventArgs e)
        {
            animOnLeave.Begin();
        }

        #endregion
    }
}
