using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace MoreControls
{
    /// <summary>
    /// An image that fades a new picture in over the current one once the new picture has loaded.
    /// </summary>
    public partial class SmoothImage : UserControl
    {
        /// <summary>
        /// Handles Displayed.
        /// </summary>
        public delegate void DisplayedHandler();

        /// <summary>
        /// Raised when a new picture has finished fading in.
        /// </summary>
        public event DisplayedHandler Displayed;

        private string _source;

        /// <summary>
        /// Creates the control with no picture.
        /// </summary>
        public SmoothImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// URL of the picture. Setting it starts loading; the current picture stays until the new
        /// one is opened and faded in.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                BitmapImage bitmap = new BitmapImage(new Uri(value, UriKind.RelativeOrAbsolute));
                bitmap.ImageOpened += new EventHandler<RoutedEventArgs>(bitmap_ImageOpened);
                animFadeIn.Stop();
                imgFront.Opacity = 0;
                imgFront.Source = bitmap;
            }
        }

        private void bitmap_ImageOpened(object sender, RoutedEventArgs e)
        {
            // A picture replaced before it opened is not shown.
            if (sender == imgFront.Source)
            {
                animFadeIn.Begin();
            }
        }

        /// <summary>
        /// The faded-in picture also goes to the back image, under the next one to fade in.
        /// </summary>
        private void animFadeIn_Completed(object sender, EventArgs e)
        {
            imgBack.Source = imgFront.Source;
            if (Displayed != null)
            {
                Displayed();
            }
        }
    }
}
