/*
 * Displays a titled message panel that fades in when shown; closing it starts a fade-out whose
 * completion collapses it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Shock {
	public partial class Explanation : UserControl {
		public Explanation() {
			InitializeComponent();
		}

		public void Show(GameItemInfo info) {
			textTitle.Text = info.Title;
			textInfo.Text = info.Info;
			Visibility = Visibility.Visible;
			animFadeIn.Begin();
		}

		public void HideInstant() {
			Visibility = Visibility.Collapsed;
		}

		public void Hide() {
			animFadeOut.Begin();
		}

		private void btnClose_Click(object sender, RoutedEventArgs e) {
			Hide();
		}

		/// <summary>
		/// Collapsing here rather than in Hide lets the fade-out play before the panel leaves the
		/// layout.
		/// </summary>
		private void animFadeOut_Completed(object sender, EventArgs e) {
			HideInstant();
		}

	}
}
