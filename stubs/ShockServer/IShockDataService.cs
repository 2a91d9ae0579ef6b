// Stands in for the game's web service ShockDataService: its contract on the server side, with the
// operations, names and actions that the game's client (src/ServiceReference/Reference.cs) sends.
using System.ServiceModel;
using Shock.ServiceReference;

namespace ShockServer
{
    /// <summary>
    /// The eight operations of the game's service, answered synchronously.
    /// </summary>
    [ServiceContract(Name = "IShockDataService", Namespace = "http://demo.games.example/Shock")]
    public interface IShockDataService
    {
        /// <summary>
        /// Tells whether the score would enter today's top ten.
        /// </summary>
        [OperationContract(Action = Server.Actions + "CheckForHighscore", ReplyAction = Server.Actions + "CheckForHighscoreResponse")]
        bool CheckForHighscore(int score);

        /// <summary>
        /// Today's top ten, best first.
        /// </summary>
        [OperationContract(Action = Server.Actions + "GetDailyHighscoreTable", ReplyAction = Server.Actions + "GetDailyHighscoreTableResponse")]
        HighscoreTable GetDailyHighscoreTable();

        /// <summary>
        /// The day's, week's and month's top ten, best first.
        /// </summary>
        [OperationContract(Action = Server.Actions + "GetReportHighscoreTable", ReplyAction = Server.Actions + "GetReportHighscoreTableResponse")]
        ReportHighscoreTable GetReportHighscoreTable();

        /// <summary>
        /// Stores an encoded "score|reflexes|alias" whose check value is score * 2 + 12532 and
        /// returns the ten rows around it in each table.
        /// </summary>
        [OperationContract(Action = Server.Actions + "AddGetReportHighscoreTable", ReplyAction = Server.Actions + "AddGetReportHighscoreTableResponse")]
        ReportHighscoreTable AddGetReportHighscoreTable(string name, int score);

        /// <summary>
        /// Creates an account from encoded values.
        /// </summary>
        [OperationContract(Action = Server.Actions + "UserSignUp", ReplyAction = Server.Actions + "UserSignUpResponse")]
        NetworkResult UserSignUp(string email, string password, string alias);

        /// <summary>
        /// Checks encoded credentials; the alias comes back in Data.
        /// </summary>
        [OperationContract(Action = Server.Actions + "UserLogin", ReplyAction = Server.Actions + "UserLoginResponse")]
        NetworkResult UserLogin(string email, string password);

        /// <summary>
        /// Prints the password reminder for an encoded, known e-mail.
        /// </summary>
        [OperationContract(Action = Server.Actions + "SendReminderEmail", ReplyAction = Server.Actions + "SendReminderEmailResponse")]
        NetworkResult SendReminderEmail(string email);

        /// <summary>
        /// Keeps the feedback, which the game sends as plain text.
        /// </summary>
        [OperationContract(Action = Server.Actions + "AddFeedback", ReplyAction = Server.Actions + "AddFeedbackResponse")]
        NetworkResult AddFeedback(string feature, string name, string feedback);
    }
}
