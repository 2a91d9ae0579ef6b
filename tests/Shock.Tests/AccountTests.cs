/*
 * Drives the game's account features through its screen: sign-up, login and logout, the saved
 * login across restarts, the password reminder and the feedback form. Each test clicks and types
 * into named controls of the plugin, then polls the printed screen with WaitForScreen, allowing 30
 * seconds wherever the outcome waits on a service reply. Tests that need an existing account call
 * Register before touching the forms. OpenSignUp fills the sign-up form so that the success test
 * and the refusal rows reach the Sign Up button the same way.
 */
using SilverlightHost;
using Xunit;

namespace Shock.Tests
{
    public class AccountTests : ServerTest
    {
        /// <summary>
        /// Opens the sign-up form and waits for its Sign Up caption before typing, so the text
        /// boxes are on screen when they are filled. The terms box is ticked only when agree is
        /// true, which is how the last validation row leaves it unticked.
        /// </summary>
        private void OpenSignUp(string email, string password, string confirm, string alias, bool agree)
        {
            this.Plugin.Click("linkSignUp");
            WaitForScreen("ctlSignUp.btnSignUp.tbContent: Sign Up");
            this.Plugin.Type("ctlSignUp.textEmail", email);
            this.Plugin.Type("ctlSignUp.textPassword", password);
            this.Plugin.Type("ctlSignUp.textConfirmPassword", confirm);
            this.Plugin.Type("ctlSignUp.textAlias", alias);
            if (agree)
                this.Plugin.Click("ctlSignUp.chkAgree");
        }

        [Fact]
        public void SignUpSendsTheFormAndCloseLogsTheNewUserIn()
        {
            // Confirm equals password and the terms are agreed, so none of the form's own checks
            // refuse it and the form goes to the service.
            OpenSignUp("ann@example.com", "secret", "secret", "Ann", true);
            this.Plugin.Click("ctlSignUp.btnSignUp");
            WaitForScreen("ctlSignUp.textStatus: Done! You will see secret level codes as you play.", 30000);
            // After a successful sign-up the Cancel button is captioned Close. Clicking it closes
            // the form and leaves the new user logged in, which the greeting, the Logout caption
            // and the absence of any ctlSignUp control confirm.
            Assert.Contains("ctlSignUp.btnCancel.tbContent: Close", this.Screen);
            this.Plugin.Click("ctlSignUp.btnCancel");
            WaitForScreen("textWelcome: Welcome Ann");
            Assert.Contains("linkLogin: Logout", this.Screen);
            Assert.DoesNotContain("ctlSignUp.", this.Screen);
        }

        [Theory]
        [InlineData("", "pw", "pw", "Al", true, "Please enter valid e-mail")]
        [InlineData("al@example.com", "", "", "Al", true, "Please enter password")]
        [InlineData("al@example.com", "pw", "px", "Al", true, "Passwords do not match")]
        [InlineData("al@example.com", "pw", "pw", "", true, "Please enter alias")]
        [InlineData("al@example.com", "pw", "pw", "Al", false, "You must agree to the terms of use to sign up")]
        [InlineData("taken@example.com", "pw", "pw", "Al", true, "This e-mail is already registered.")]
        public void SignUpShowsWhyTheFormOrTheServerRefusesIt(string email, string password, string confirm, string alias,
            bool agree, string message)
        {
            // Register runs for every row. The last row submits that same address and expects the
            // already-registered reply, while the other rows are refused for a blank or mismatched
            // field.
            Register("taken@example.com", "pw", "Taken");
            OpenSignUp(email, password, confirm, alias, agree);
            this.Plugin.Click("ctlSignUp.btnSignUp");
            WaitForScreen("ctlSignUp.textStatus: " + message, 30000);
            // After any refusal the form stays open on its Sign Up button and the player is still
            // logged out.
            Assert.Contains("ctlSignUp.btnSignUp.tbContent: Sign Up", this.Screen);
            Assert.Contains("linkLogin: Login", this.Screen);
        }

        [Fact]
        public void LoginGreetsThePlayerAndLogoutClearsTheGreeting()
        {
            Register("bea@example.com", "pw", "Bea");
            LogIn("bea@example.com", "pw");
            WaitForScreen("textWelcome: Welcome Bea", 30000);
            Assert.Contains("linkLogin: Logout", this.Screen);
            Assert.DoesNotContain("ctlLogin.", this.Screen);
            // While logged in, the same linkLogin acts as Logout. The screen is read straight
            // after the click with no wait, so the greeting must already be gone.
            this.Plugin.Click("linkLogin");
            Assert.DoesNotContain("Welcome", this.Screen);
            Assert.Contains("linkLogin: Login", this.Screen);
        }

        [Theory]
        [InlineData("bea@example.com", "wrong", "Wrong e-mail or password.")]
        [InlineData("", "pw", "Please enter valid e-mail")]
        [InlineData("bea@example.com", "", "Please enter password")]
        public void LoginShowsWhyItIsRefused(string email, string password, string message)
        {
            // The account exists, so the first row is refused for its password against a known
            // address. The blank rows expect the form's own messages.
            Register("bea@example.com", "pw", "Bea");
            LogIn(email, password);
            WaitForScreen("ctlLogin.textStatus: " + message, 30000);
            Assert.Contains("ctlLogin.btnCancel.tbContent: Cancel", this.Screen);
            // Cancel closes the login form whatever status it showed and leaves the Login caption.
            this.Plugin.Click("ctlLogin.btnCancel");
            Assert.DoesNotContain("ctlLogin.", this.Screen);
            Assert.Contains("linkLogin: Login", this.Screen);
        }

        [Fact]
        public void LoginFormSignUpLinkSwitchesToTheSignUpForm()
        {
            this.Plugin.Click("linkLogin");
            WaitForScreen("ctlLogin.btnLogin.tbContent: Login");
            // The link is addressed by its text inside ctlLogin. Switching replaces the login
            // form, so no ctlLogin control is left on screen.
            this.Plugin.Click("ctlLogin.Sign up");
            Assert.Contains("ctlSignUp.btnSignUp.tbContent: Sign Up", this.Screen);
            Assert.DoesNotContain("ctlLogin.", this.Screen);
        }

        [Fact]
        public void ReturningPlayerIsLoggedInFromTheSavedLoginUntilLogout()
        {
            Register("cy@example.com", "pw", "Cy");
            LogIn("cy@example.com", "pw");
            WaitForScreen("textWelcome: Welcome Cy", 30000);
            // Closing this plugin and starting new ones acts like a player coming back.
            // PluginSettings.CookieFile still names the temp file set when the test began, so the
            // login saved there is read again.
            this.Plugin.Dispose();
            using (Plugin again = Plugin.Start(typeof(Page).Assembly))
            {
                Assert.Contains("textWelcome: Welcome Cy", again.Show());
                // Logging out in the second session must also clear the saved login, which the
                // third start checks by showing no greeting.
                again.Click("linkLogin");
            }
            using (Plugin third = Plugin.Start(typeof(Page).Assembly))
            {
                Assert.DoesNotContain("Welcome", third.Show());
                Assert.Contains("linkLogin: Login", third.Show());
            }
        }

        [Fact]
        public void ForgottenPasswordSendsTheReminderForTheTypedEmail()
        {
            Register("dee@example.com", "pw", "Dee");
            this.Plugin.Click("linkLogin");
            WaitForScreen("ctlLogin.btnLogin.tbContent: Login");
            // Only the e-mail box is filled. The reminder is requested for whatever address the
            // box holds, and no password is needed.
            this.Plugin.Type("ctlLogin.textEmail", "dee@example.com");
            this.Plugin.Click("ctlLogin.Forgot password?");
            WaitForScreen("ctlLogin.textStatus: Reminder e-mail has been sent. Please check your mailbox.", 30000);
        }

        [Fact]
        public void FeedbackIsSentAndThePlayerThanked()
        {
            bool sent = false;
            // The handler is attached inside Plugin.Invoke and sets sent only when the completion
            // carries no Error. The WaitUntil below therefore checks that the service call itself
            // succeeded, not just that the thank-you was shown.
            this.Plugin.Invoke(() => Globals.ShockService.AddFeedbackCompleted += (s, e) => sent = e.Error == null);
            this.Plugin.Type("ctlFeedback.textName", "Eve");
            this.Plugin.Type("ctlFeedback.textFeedback", "Great game");
            this.Plugin.Click("ctlFeedback.btnSubmitFeedback");
            WaitForScreen("ctlFeedback.ctlExplanation.textTitle: Thank You!");
            // The feedback text box is cleared once the form is sent.
            Assert.DoesNotContain("Great game", this.Screen);
            Assert.True(this.Plugin.WaitUntil(() => sent, 30000));
        }

        [Fact]
        public void EmptyFeedbackShowsTheErrorExplanation()
        {
            // Nothing is typed, so the form refuses before any service call and shows its
            // explanation panel instead.
            this.Plugin.Click("ctlFeedback.btnSubmitFeedback");
            WaitForScreen("ctlFeedback.ctlExplanation.textInfo: Please type in your comments before submitting");
        }
    }
}
