// Stands in for the game's web service ShockDataService: accounts, feedback and highscores kept in
// memory, with what it does printed on the console (it sends no mail).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Shock;
using Shock.ServiceReference;

namespace ShockServer
{
    /// <summary>
    /// One instance answers every call; a lock guards its data. A refusal's fault carries its message.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ShockDataService : IShockDataService
    {
        private const int RowCount = 10;

        private readonly object sync = new object();
        private readonly Dictionary<string, string[]> accounts = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> feedbacks = new List<string>();
        private readonly List<HighscoreEntry> scores = new List<HighscoreEntry>();

        /// <summary>
        /// Tells whether the score would enter today's top ten.
        /// </summary>
        public bool CheckForHighscore(int score)
        {
            lock (this.sync)
            {
                List<HighscoreEntry> day = this.Since(DateTime.Today);
                return day.Count < RowCount || score > day[RowCount - 1].Score;
            }
        }

        /// <summary>
        /// Today's top ten, best first.
        /// </summary>
        public HighscoreTable GetDailyHighscoreTable()
        {
            lock (this.sync)
            {
                return new HighscoreTable { Entries = Rows(this.Since(DateTime.Today), 0, null) };
            }
        }

        /// <summary>
        /// The day's, week's and month's top ten, best first, offsets 0.
        /// </summary>
        public ReportHighscoreTable GetReportHighscoreTable()
        {
            lock (this.sync)
            {
                return this.Report(null);
            }
        }

        /// <summary>
        /// Stores an encoded "score|reflexes|alias" whose check value is score * 2 + 12532 and
        /// returns the ten rows around it in each table; refuses anything else with a fault.
        /// </summary>
        public ReportHighscoreTable AddGetReportHighscoreTable(string name, int score)
        {
            string[] parts = (Decode(name) ?? string.Empty).Split(new[] { '|' }, 3);
            int value, reflexes;
            if (parts.Length < 3 || !int.TryParse(parts[0], out value) || !int.TryParse(parts[1], out reflexes)
                || score != value * 2 + 12532)
            {
                Console.WriteLine("highscore refused");
                throw new FaultException("The score was refused.");
            }
            var entry = new HighscoreEntry { Name = parts[2], Score = value, Reflexes = reflexes, When = DateTime.Now };
            lock (this.sync)
            {
                this.scores.Add(entry);
                Console.WriteLine("highscore {0} by {1}, reflexes {2}", value, entry.Name, reflexes);
                return this.Report(entry);
            }
        }

        /// <summary>
        /// Creates an account; refuses an empty value or an e-mail already registered.
        /// </summary>
        public NetworkResult UserSignUp(string email, string password, string alias)
        {
            email = Decode(email);
            password = Decode(password);
            alias = Decode(alias);
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(alias))
            {
                return Result(false, "Please fill in every field.");
            }
            lock (this.sync)
            {
                if (this.accounts.ContainsKey(email))
                {
                    return Result(false, "This e-mail is already registered.");
                }
                this.accounts.Add(email, new[] { password, alias });
                Console.WriteLine("sign-up {0} as {1}", email, alias);
                return Result(true, alias);
            }
        }

        /// <summary>
        /// Answers the alias of the account that matches, or a message.
        /// </summary>
        public NetworkResult UserLogin(string email, string password)
        {
            email = Decode(email);
            password = Decode(password);
            lock (this.sync)
            {
                string[] account;
                if (email == null || !this.accounts.TryGetValue(email, out account) || account[0] != password)
                {
                    Console.WriteLine("login {0} refused", email);
                    return Result(false, "Wrong e-mail or password.");
                }
                Console.WriteLine("login {0} as {1}", email, account[1]);
                return Result(true, account[1]);
            }
        }

        /// <summary>
        /// Prints the reminder it would send to a known e-mail.
        /// </summary>
        public NetworkResult SendReminderEmail(string email)
        {
            email = Decode(email);
            lock (this.sync)
            {
                string[] account;
                if (email == null || !this.accounts.TryGetValue(email, out account))
                {
                    return Result(false, "This e-mail is not registered.");
                }
                Console.WriteLine("reminder to {0}: your password is {1}", email, account[0]);
                return Result(true, string.Empty);
            }
        }

        /// <summary>
        /// Keeps and prints the feedback.
        /// </summary>
        public NetworkResult AddFeedback(string feature, string name, string feedback)
        {
            string text = string.Format("feedback on {0} from {1}: {2}", feature, name, feedback);
            lock (this.sync)
            {
                this.feedbacks.Add(text);
                Console.WriteLine(text);
            }
            return Result(true, string.Empty);
        }

        /// <summary>
        /// Reverses Globals.HonestGameplayPlease with the game's own code; null when the checksum fails.
        /// </summary>
        private static string Decode(string value)
        {
            return Globals.Xorb(Globals.ConvertFromBase(value), Globals.IAmALameCheater);
        }

        private static NetworkResult Result(bool hasSucceeded, string data)
        {
            return new NetworkResult { HasSucceeded = hasSucceeded, Data = data };
        }

        /// <summary>
        /// The entries since a time, best first.
        /// </summary>
        private List<HighscoreEntry> Since(DateTime time)
        {
            return this.scores.Where(e => e.When >= time).OrderByDescending(e => e.Score).ThenBy(e => e.When).ToList();
        }

        /// <summary>
        /// The day's, week's and month's tables: the top ten, or the ten rows around the entry.
        /// </summary>
        private ReportHighscoreTable Report(HighscoreEntry entry)
        {
            int dailyOffset, weeklyOffset, monthlyOffset;
            return new ReportHighscoreTable
            {
                Daily = Around(this.Since(DateTime.Today), entry, out dailyOffset),
                DailyOffset = dailyOffset,
                Weekly = Around(this.Since(DateTime.Today.AddDays(-7)), entry, out weeklyOffset),
                WeeklyOffset = weeklyOffset,
                Monthly = Around(this.Since(DateTime.Today.AddMonths(-1)), entry, out monthlyOffset),
                MonthlyOffset = monthlyOffset,
            };
        }

        private static List<HighscoreEntry> Around(List<HighscoreEntry> table, HighscoreEntry entry, out int offset)
        {
            offset = Math.Max(0, Math.Min(table.IndexOf(entry) - RowCount / 2, table.Count - RowCount));
            return Rows(table, offset, entry);
        }

        /// <summary>
        /// Copies ten rows from the offset, marking the entry as the current player's.
        /// </summary>
        private static List<HighscoreEntry> Rows(List<HighscoreEntry> table, int offset, HighscoreEntry entry)
        {
            return table.Skip(offset).Take(RowCount).Select(e => new HighscoreEntry
            {
                Name = e.Name,
                Score = e.Score,
                Reflexes = e.Reflexes,
                When = e.When,
                IsCurrentPlayer = e == entry,
            }).ToList();
        }
    }
}
