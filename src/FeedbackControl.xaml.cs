/*
 * Sends a name and comment to the shared feedback service and reports the outcome in the embedded
 * explanation panel; empty comment text gets an error message instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Shock {
	public partial class FeedbackControl : UserControl {
		public FeedbackControl() {
			InitializeComponent();
		}

		public void btnSubmitFeedback_Click() {
			if (string.IsNullOrEmpty(textFeedback.Text)) {
				ctlExplanation.Show(new GameItemInfo(@"Error", @"Please type in your comments before submitting"));
			} else {
				// This call is not awaited, so the thank-you shows at once, whether or not the
				// service call later succeeds.
				Globals.ShockService.AddFeedbackAsync(@"Shock", textName.Text, textFeedback.Text);
				textFeedback.Text = string.Empty;
				ctlExplanation.Show(new GameItemInfo("Thank You!", "Your comments have been recorded."));
			}
		}

		private void textFeedback_GotFocus(object sender, RoutedEventArgs e) {

		}

		private void textFeedback_LostFocus(object sender, RoutedEventArgs e) {

		}

		private void textName_GotFocus(object sender, RoutedEventArgs e) {

		}

		private void textName_LostFocus(object sender, RoutedEventArgs e) {

		}
	}
}
