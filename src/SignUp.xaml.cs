/*
 * Runs a sign-up form in three button states (Error, Working, OK). SignUp_Click checks the fields
 * in a fixed order and stops at the first problem, or encodes the email, password and alias with
 * Globals.HonestGameplayPlease and sends them through Globals.ShockService. The service reply
 * reaches ShockService_UserSignUpCompleted only after ResetControl has attached it, which requires
 * the service client to exist by then. Cancel_Click reports SignedUp, with the typed email and
 * alias, only when the last status was OK; otherwise it reports Cancelled.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Shock
{
    public partial class SignUp
    {
        public enum ControlOutcome { SignedUp, Cancelled };

        public struct ControlResult
        {
            public ControlOutcome Outcome;
            public string Email;
            public string Alias;

            public ControlResult(ControlOutcome outcome, string email, string alias)
            {
                this.Outcome = outcome;
                this.Email = email;
                this.Alias = alias;
            }

            /// <summary>
            /// A static field of a struct type, so every read yields a copy.
            /// </summary>
            public static ControlResult Cancelled =
                new ControlResult(ControlOutcome.Cancelled, string.Empty, string.Empty);
        }

        public event CompletedHandler Completed;
        public delegate void CompletedHandler(ControlResult result);

        /// <summary>
        /// Guards against subscribing to the service more than once across repeated ResetControl
        /// calls, which would run the handler several times per reply.
        /// </summary>
        private bool _isEventAssigned = false;
        /// <summary>
        /// Indexed by (int)Status, so the order must match the enum: Error red, Working blue, OK
        /// green.
        /// </summary>
        SolidColorBrush[] _statusBrushes = new SolidColorBrush[] {
            new SolidColorBrush(Colors.Red), new SolidColorBrush(Colors.Blue), new SolidColorBrush(Colors.Green) };
        private enum Status { Error, Working, OK };
        Status _status = Status.Error;

        public SignUp()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A transport error, a refusal (with the server's message in Result.Data) and a success
        /// each set a matching status.
        /// </summary>
        private void ShockService_UserSignUpCompleted(object sender, ServiceReference.UserSignUpCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SetStatus("Server error. Please try again later", Status.Error);
            }
            else
            {
                if (e.Result.HasSucceeded)
                {
                    SetStatus("Done! You will see secret level codes as you play.", Status.OK);
                }
                else
                {
                    SetStatus(e.Result.Data, Status.Error);
                }
            }
        }
        /// <summary>
        /// Clears the passwords and the agreement box and hides the status panel; the email and
        /// alias are kept.
        /// </summary>
        public void ResetControl()
        {
            SetStatus(string.Empty, Status.Error);
            textPassword.Password = string.Empty;
            textConfirmPassword.Password = string.Empty;
            chkAgree.IsChecked = false;

            if (!_isEventAssigned)
            {
                _isEventAssigned = true;
                Globals.ShockService.UserSignUpCompleted +=
                    new EventHandler<ServiceReference.UserSignUpCompletedEventArgs>(ShockService_UserSignUpCompleted);
            }
        }
        public void SignUp_Click()
        {
            // The checks run in order, and the first failing one sets the message and moves focus,
            // so only one problem is reported per click.
            if (textEmail.Text == string.Empty)
            {
                SetStatus("Please enter valid e-mail", Status.Error);
                textEmail.Focus();
            }
            else if (textPassword.Password == string.Empty)
            {
                SetStatus("Please enter password", Status.Error);
                textPassword.Focus();
            }
            else if (textPassword.Password != textConfirmPassword.Password)
            {
                SetStatus("Passwords do not match", Status.Error);
                textPassword.Focus();
            }
            else if (textAlias.Text == string.Empty)
            {
                SetStatus("Please enter alias", Status.Error);
                textAlias.Focus();
            }
            else if(!chkAgree.IsChecked.GetValueOrDefault())
            {
                SetStatus("You must agree to the terms of use to sign up", Status.Error);
                chkAgree.Focus();
            }
            else
            {

                // Both buttons are hidden while the request is pending; they come back only when
                // the reply handler sets a new status.
                SetStatus("Signing up...", Status.Working);
                Globals.ShockService.UserSignUpAsync(
                    Globals.HonestGameplayPlease(textEmail.Text),
                    Globals.HonestGameplayPlease(textPassword.Password),
                    Globals.HonestGameplayPlease(textAlias.Text));
            }
        }
        /// <summary>
        /// Nothing is reported when no one has subscribed to Completed.
        /// </summary>
        public void Cancel_Click()
        {
            if (Completed != null)
            {
                // The unencoded text from the boxes is passed back as typed.
                if (_status == Status.OK)
                {
                    Completed(new ControlResult(ControlOutcome.SignedUp, textEmail.Text, textAlias.Text));
                }
                else
                {
                    Completed(ControlResult.Cancelled);
                }
            }
        }
        /// <summary>
        /// An empty statusText hides the panel but still applies the button layout for the given
        /// status.
        /// </summary>
        private void SetStatus(string statusText, Status status)
        {
            _status = status;
            switch (_status)
            {
                case Status.Error:
                    btnCancel.Text = "Cancel";
                    btnSignUp.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Visible;
                    break;
                case Status.OK:
                    btnCancel.Text = "Close";
                    btnSignUp.Visibility = Visibility.Collapsed;
                    btnCancel.Visibility = Visibility.Visible;
                    break;
                // Working leaves btnCancel.Text unchanged and only hides both buttons.
                case Status.Working:
                    btnSignUp.Visibility = Visibility.Collapsed;
                    btnCancel.Visibility = Visibility.Collapsed;
                    break;
            }
            if (statusText == string.Empty)
            {
                panelStatus.Visibility = Visibility.Collapsed;
            }
            else
            {
                panelStatus.Background = _statusBrushes[(int)status];
                textStatus.Text = statusText;
                panelStatus.Visibility = Visibility.Visible;
            }
        }
    }
}
