/*
 * Shows a title and an optional subtitle, makes the control visible and plays the slide
 * storyboard, then hides the control again once that storyboard completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Shock {
	public partial class AnnounceControl : UserControl {
		public AnnounceControl() {
			InitializeComponent();
		}
		public void Announce(string title, string subtitle) {
			textTitle.Text = title;
			// A null or empty subtitle collapses its text block, so it takes no layout space.
			if (string.IsNullOrEmpty(subtitle)) {
				textSubtitle.Visibility = Visibility.Collapsed;
			}
			else {
				textSubtitle.Visibility = Visibility.Visible;
				textSubtitle.Text = subtitle;
			}
			Visibility = Visibility.Visible;
			animAnnounceSlide.Begin();
		}

		private void animAnnounceSlide_Completed(object sender, EventArgs e) {
			Visibility = Visibility.Collapsed;
		}
	}
}
