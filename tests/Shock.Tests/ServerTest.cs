using System.Collections;
using System.Reflection;
using ShockServer;

namespace Shock.Tests
{
    /// <summary>
    /// A game test that puts accounts and scores on the server stand-in and leaves its data empty and no logged-in
    /// player behind. The server keeps running: a new one on the same port was not always reached over the connections
    /// kept open to the old one.
    /// </summary>
    public abstract class ServerTest : GameTest
    {
        protected static ShockDataService Service
        {
            get { return (ShockDataService)server.SingletonInstance; }
        }

        protected static void Register(string email, string password, string alias)
        {
            Service.UserSignUp(Globals.HonestGameplayPlease(email), Globals.HonestGameplayPlease(password),
                Globals.HonestGameplayPlease(alias));
        }

        protected static void AddScore(string name, int score, int reflexes)
        {
            Service.AddGetReportHighscoreTable(Globals.HonestGameplayPlease(score + "|" + reflexes + "|" + name),
                score * 2 + 12532);
        }

        /// <summary>
        /// Opens the login form from the top line and sends it.
        /// </summary>
        protected void LogIn(string email, string password)
        {
            this.Plugin.Click("linkLogin");
            WaitForScreen("ctlLogin.btnLogin.tbContent: Login");
            this.Plugin.Type("ctlLogin.textEmail", email);
            this.Plugin.Type("ctlLogin.textPassword", password);
            this.Plugin.Click("ctlLogin.btnLogin");
        }

        public override void Dispose()
        {
            base.Dispose();
            Globals.CurrentUser = new Globals.LoginInfo();
            foreach (FieldInfo field in typeof(ShockDataService).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                (field.GetValue(Service) as IDictionary)?.Clear();
                (field.GetValue(Service) as IList)?.Clear();
            }
        }
    }
}
