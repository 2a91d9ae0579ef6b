/*
 * Pairs a media player with a still preview image. The Video and Preview dependency properties
 * turn their string values into URIs for the media source and the preview bitmap. Play and Pause
 * drive playback directly. When the video ends, a fade-out storyboard runs, then playback is
 * stopped and a compensating fade-in starts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Media.Imaging;

namespace MoreControls {
	public partial class LiveImage : UserControl {
		public static readonly DependencyProperty VideoProperty =
			DependencyProperty.Register("Video", typeof(string), typeof(LiveImage), new PropertyMetadata(OnVideoPropertyChanged));
		public string Video {
			get { return (string)GetValue(VideoProperty); }
			set { SetValue(VideoProperty, value); }
		}

		private static void OnVideoPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LiveImage o = (LiveImage)d;
			// RelativeOrAbsolute accepts both relative paths and full URIs, so the string need not
			// be absolute.
			o.media.Source = new Uri(e.NewValue.ToString(), UriKind.RelativeOrAbsolute);
		}

		public static readonly DependencyProperty PreviewProperty =
			DependencyProperty.Register("Preview", typeof(string), typeof(LiveImage), new PropertyMetadata(OnPreviewPropertyChanged));
		public string Preview {
			get { return (string)GetValue(PreviewProperty); }
			set { SetValue(PreviewProperty, value); }
		}

		private static void OnPreviewPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			LiveImage o = (LiveImage)d;
			o.imgFirstFrame.Source = new BitmapImage(new Uri(e.NewValue.ToString(), UriKind.RelativeOrAbsolute));
		}

		public LiveImage() {
			InitializeComponent();
		}

		private void media_MouseEnter(object sender, MouseEventArgs e) {
		}

		private void media_MouseLeave(object sender, MouseEventArgs e) {
		}

		public void Play() {
			Debug.WriteLine("Play");
			media.Play();
		}

		public void Pause() {
			Debug.WriteLine("Pause");
			media.Pause();
		}

		private void media_MediaEnded(object sender, RoutedEventArgs e) {
			animVideoFadeOut.Begin();
		}

		private void animVideoFadeOut_Completed(object sender, EventArgs e) {
			// Stopping only after the fade-out keeps the last frame visible while it fades, and
			// Stop also rewinds the media to its start.
			media.Stop();
			animVideoFadeInCompensation.Begin();
		}
	}
}
