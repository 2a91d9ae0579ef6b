using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Shock
{
    // Input control to provide a centralized UI and logic to access the user's account

    public partial class Login : UserControl
    {
        // Delegate for outcome notifications
        public delegate void CompletedHandler(ControlResult result);
        // Event invoked to notify the parent on control usage outcome
        public event CompletedHandler Completed;

        // Helper class to store control outcome
        public struct ControlResult
        {
            /// <summary>
            /// Preset results for outcomes that carry no user data. Email and Alias are empty
            /// strings, not null.
            /// </summary>
            public static ControlResult Cancelled = new ControlResult(ControlOutcome.Cancelled, string.Empty, string.Empty);
            public static ControlResult SignUpRequested = new ControlResult(ControlOutcome.SignUpRequested, string.Empty, string.Empty);

            // Possible outcomes for the control usage
            public ControlOutcome Outcome;
            // Name and email of the user if logged in
            public string Email;
            public string Alias;

            public ControlResult(ControlOutcome outcome, string email, string alias)
            {
                Outcome = outcome;
                Email = email;
                Alias = alias;
            }
        }

        // Possible outcomes for the control
        public enum ControlOutcome
        {
            LoggedIn,
            Cancelled,
            SignUpRequested,
        }

        // Input status, also used as index into the status brushes
        private enum Status
        {
            Error = 0,
            Working = 1,
            OK = 2,
        }

        /// <summary>
        /// Indexed by (int)Status, so the order here must match the enum values: Error 0 red,
        /// Working 1 blue, OK 2 green.
        /// </summary>
        SolidColorBrush[] _statusBrushes = new SolidColorBrush[3] { new SolidColorBrush(Colors.Red), new SolidColorBrush(Colors.Blue), new SolidColorBrush(Colors.Green) };

        bool _isEventAssigned = false;
        Status _status = Status.Error;

        public Login()
        {
            InitializeComponent();
        }

        // Reinit to defaults
        public void ResetControl()
        {
            SetStatus(string.Empty, Status.Error);
            textPassword.Password = string.Empty;

            // ResetControl can run many times on the shared service. Without this flag each call
            // would add another handler, and every login reply would update the status and raise
            // Completed once per handler.
            if(!_isEventAssigned)
            {
                _isEventAssigned = true;

                Globals.ShockService.SendReminderEmailCompleted += new EventHandler<ServiceReference.SendReminderEmailCompletedEventArgs>(ShockService_SendReminderEmailCompleted);
                Globals.ShockService.UserLoginCompleted += new EventHandler<ServiceReference.UserLoginCompletedEventArgs>(ShockService_UserLoginCompleted);
            }
        }

        // User login attempt outcome handler
        void ShockService_UserLoginCompleted(object sender, ServiceReference.UserLoginCompletedEventArgs e)
        {
            // Error is checked first because e.Result cannot be read when the call failed.
            if (e.Error != null)
            {
                // Service error
                SetStatus("Server error. Please try again later", Status.Error);
            }
            else if (e.Result.HasSucceeded)
            {
                // Login succeeded. User's alias is stored in data member
                SetStatus(string.Format("Welcome {0}!", e.Result.Data), Status.OK);
                // The e-mail is read from the text box when the reply arrives, not when the
                // request was sent, so an edit made while waiting is what the owner gets.
                if(Completed != null)
                    Completed(new ControlResult(ControlOutcome.LoggedIn, textEmail.Text, e.Result.Data));
            }
            else
            {
                // Operation produced an error. Its textual description is in the data member
                SetStatus(e.Result.Data, Status.Error);
            }
        }

        // Password reminder send attempt outcome handler
        void ShockService_SendReminderEmailCompleted(object sender, ServiceReference.SendReminderEmailCompletedEventArgs e) 
        {
            if (e.Error != null)
            {
                // Service error
                SetStatus("Server error. Please try again later", Status.Error);
            }
            else if (e.Result.HasSucceeded)
            {
                // Reminder has been sent
                SetStatus("Reminder e-mail has been sent. Please check your mailbox.", Status.OK);
            }
            else
            {
                // Operation produced an error. Its textual description is in the data member
                SetStatus(e.Result.Data, Status.Error);
            }
        }

        // Login button click handler. Once local checks succeed, the service is asked to perform account lookup
        public void Login_Click()
        {
            // Only an empty field is refused here. Whitespace or a malformed address is left to
            // the service to reject.
            if (textEmail.Text == string.Empty)
            {
                SetStatus("Please enter valid e-mail", Status.Error);
                textEmail.Focus();
                return;
            }
            if (textPassword.Password == string.Empty)
            {
                SetStatus("Please enter password", Status.Error);
                textPassword.Focus();
                return;
            }
            
            // Working hides the cancel button, so the user cannot close the control while a
            // request is in flight.
            SetStatus("Logging in...", Status.Working);

            // The e-mail and the password both go through Globals.HonestGameplayPlease before they
            // are sent. The reminder request does the same with the e-mail.
            Globals.ShockService.UserLoginAsync(Globals.HonestGameplayPlease(textEmail.Text), Globals.HonestGameplayPlease(textPassword.Password));
        }

        // Cancel button click handler. Just notifies the owner of the control
        public void Cancel_Click()
        {
            if (Completed != null)
                Completed(ControlResult.Cancelled);
        }

        // Changes status message and related control's appearance depending on status value
        private void SetStatus(string statusText, Status status)
        {
            _status = status;

            switch (_status)
            {
                // Every status except Working sets the button label. Working only hides the button
                // and keeps the last label.
                case Status.Error:
                    btnCancel.Text = "Cancel";
                    btnCancel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case Status.OK:
                    btnCancel.Text = "Close";
                    btnCancel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case Status.Working:
                    btnCancel.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            // An empty text hides the panel without touching its brush. ResetControl relies on
            // this to clear the message.
            if (statusText == string.Empty)
            {
                panelStatus.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                panelStatus.Background = _statusBrushes[(int)status];
                textStatus.Text = statusText;
                panelStatus.Visibility = System.Windows.Visibility.Visible;
            }
        }

        // "Forgot password?" handler
        private void ForgotPassword_Click(object sender, RoutedEventArgs e)
        {
            if (textEmail.Text == string.Empty)
            {
                SetStatus("Please enter e-mail", Status.Error);
                textEmail.Focus();
                return;
            }

            SetStatus("Sending reminder...", Status.Working);

            Globals.ShockService.SendReminderEmailAsync(Globals.HonestGameplayPlease(textEmail.Text));
        }

        // Sign up button handler
        private void SignUpLink_Clck(object sender, RoutedEventArgs e)
        {
            if (Completed != null)
                Completed(ControlResult.SignUpRequested);
        }
    }
}
