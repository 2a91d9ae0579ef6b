/*
 * Drives the end-of-game highscore pane through a small state machine that decides which panel is
 * visible. ShowHighscore asks the shared service whether the score qualifies, then either adds the
 * score for a known alias or asks for a name. PreloadScore and ShowHighscoreSlide fetch the daily
 * table and fill ten name and score rows. The service completion events are subscribed once, and
 * each handler ignores results whose user state is not this instance, because the service object
 * is shared through Globals. Each path, except a failed or finished preload, ends by raising
 * HighscoreEntryAndDisplayCompleted, whose argument says whether it was the slide-only scenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ServiceModel;
using Shock.ServiceReference;

namespace Shock
{
    public partial class Highscore : UserControl
    {
        /// <summary>
        /// The argument is true when only the table slide was shown, and false after the score
        /// report closes or the new game button is pressed.
        /// </summary>
        public delegate void HighscoreCompletedHandler(bool slideOnlyScenario);
        public event HighscoreCompletedHandler HighscoreEntryAndDisplayCompleted;

        private int _currScore = 0;
        /// <summary>
        /// Holds -1 until ShowHighscore supplies a value, which is passed unchanged to the report
        /// panel.
        /// </summary>
        private int _currReflexes = -1;

        /// <summary>
        /// When this equals a row's absolute table position, SetHighscoreTable draws that row in
        /// emBrush; -1 matches no row.
        /// </summary>
        private int _indexOfEntry = -1;

        private List<HighscoreEntry> _highScoreTable = null;

        /// <summary>
        /// Treated as having no name: a user with this alias or an empty one is sent to the
        /// name-entry state, and btnEnterNewHighscore_Click overwrites it.
        /// </summary>
        private readonly string NAMELESS_ONE = "Nameless One";

        /// <summary>
        /// Ten display rows, used in parallel with scoreControls: row i shows table entry
        /// startEntryNumber + i.
        /// </summary>
        TextBlock[] nameControls;
        TextBlock[] scoreControls;

        /// <summary>
        /// Guards InitEvents so the handlers are attached to the shared service only once; a second
        /// subscription would run each handler twice per completion.
        /// </summary>
        private Boolean _initializedEvents = false;

        SolidColorBrush emBrush = new SolidColorBrush(Colors.White);
        SolidColorBrush normalBrush = new SolidColorBrush(Colors.Yellow);

        private enum ScorePaneState
        {
            Loading,
            LoadingForSlide,
            Preloading,
            EnterName,
            ShowScore,
            ShowScoreReport,
        }

        /// <summary>
        /// Set when a preload succeeds, so the next ShowHighscoreSlide can report completion at
        /// once without another request; it is cleared when used.
        /// </summary>
        private bool _isPreloadedForSlide = false;

        private ScorePaneState _currentState = ScorePaneState.Loading;

        public Highscore()
        {
            InitializeComponent();
            nameControls = new TextBlock[] { txtScoreName0, txtScoreName1, txtScoreName2, txtScoreName3, txtScoreName4, txtScoreName5, txtScoreName6, txtScoreName7, txtScoreName8, txtScoreName9 };
            scoreControls = new TextBlock[] { txtScore0, txtScore1, txtScore2, txtScore3, txtScore4, txtScore5, txtScore6, txtScore7, txtScore8, txtScore9 };

            panelHighscoreReport.HighscoreReportClosed += new HighscoreReport.HighscoreReportClosedHandler(panelHighscoreReport_HighscoreReportClosed);
        }

        /// <summary>
        /// The score and reflexes are stored before the async check, because the completion handler
        /// reads them. Passing this as the user state lets the handlers match the response to this
        /// control.
        /// </summary>
        public void ShowHighscore(int currentScore, int currentReflexes)
        {
            Visibility = System.Windows.Visibility.Visible;
            SetPaneState(ScorePaneState.Loading);
            _currScore = currentScore;
            _currReflexes = currentReflexes;
            InitEvents();
            Globals.ShockService.CheckForHighscoreAsync(_currScore, this);
        }

        /// <summary>
        /// Shows the table panel while fetching. A failure is dropped silently, and a success sets
        /// _isPreloadedForSlide.
        /// </summary>
        public void PreloadScore()
        {
                SetPaneState(ScorePaneState.Preloading);
                InitEvents();
                Globals.ShockService.GetDailyHighscoreTableAsync(this);
        }

        /// <summary>
        /// If a preload already filled the rows, the slide completes at once with true. Otherwise
        /// the table is loaded in LoadingForSlide state and the completion handler raises the
        /// event.
        /// </summary>
        public void ShowHighscoreSlide()
        {
            if (_isPreloadedForSlide)
            {
                _isPreloadedForSlide = false;
                if (HighscoreEntryAndDisplayCompleted != null)
                    HighscoreEntryAndDisplayCompleted(true);
            }
            else 
            {
                SetPaneState(ScorePaneState.LoadingForSlide);
                InitEvents();
                Globals.ShockService.GetDailyHighscoreTableAsync(this);
            }
        }

        /// <summary>
        /// Both handlers stay attached for the control's lifetime, so the UserState check inside
        /// each one is what filters out other callers' requests.
        /// </summary>
        private void InitEvents()
        {
            if (_initializedEvents)
                return;
            else
            {
                _initializedEvents = true;
                Globals.ShockService.GetDailyHighscoreTableCompleted += new EventHandler<Shock.ServiceReference.GetDailyHighscoreTableCompletedEventArgs>(ShockService_GetDailyHighscoreTableCompleted);
                Globals.ShockService.CheckForHighscoreCompleted += new EventHandler<Shock.ServiceReference.CheckForHighscoreCompletedEventArgs>(ShockService_CheckForHighscoreCompleted);
            }
        }

        private void ShockService_CheckForHighscoreCompleted(object sender, Shock.ServiceReference.CheckForHighscoreCompletedEventArgs e)
        {
            // Responses carrying another user state belong to a different caller of the shared
            // service.
            if (e.UserState != this) return;

            if (e.Error != null || e.Cancelled)
            {
                // Preload failures raise nothing and change nothing, so _isPreloadedForSlide stays
                // false and a later slide request loads again.
                if (_currentState == ScorePaneState.Preloading)
                {
                    return;
                }

                // Outside the slide scenario the error text goes to the global score text; slide
                // failures are reported only through the event.
                if (_currentState != ScorePaneState.LoadingForSlide)
                {
                    Globals.TextScore.Text = e.Error.Message;
                }

                // The argument is true only in LoadingForSlide. For example, a failed check
                // started from the Loading state reports false.
                if (HighscoreEntryAndDisplayCompleted != null)
                        HighscoreEntryAndDisplayCompleted(_currentState == ScorePaneState.LoadingForSlide);
            }
            else
            {
                // A true result means the score qualifies. A user with a real alias is entered
                // directly, while an empty or default alias first goes to EnterName.
                if (e.Result)
                {
                    if (!string.IsNullOrEmpty(Globals.CurrentUser.Alias) && Globals.CurrentUser.Alias != NAMELESS_ONE)
                    {
                        SetPaneState(ScorePaneState.ShowScoreReport);
                        panelHighscoreReport.AddNameAndShowScore(Globals.CurrentUser.Alias, _currScore, _currReflexes, true);
                    }
                    else
                        SetPaneState(ScorePaneState.EnterName);
                }
                else
                {
                    // For a score that does not qualify, the report is shown without adding an
                    // entry.
                    SetPaneState(ScorePaneState.ShowScoreReport);
                    panelHighscoreReport.ShowScore(true);
                }
            }
        }

        private void ShockService_GetDailyHighscoreTableCompleted(object sender, Shock.ServiceReference.GetDailyHighscoreTableCompletedEventArgs e)
        {
            if (e.UserState != this) return;

            if (e.Error != null || e.Cancelled)
            {
                if (_currentState == ScorePaneState.Preloading)
                {
                    return;
                }

                if (_currentState != ScorePaneState.LoadingForSlide)
                {
                    Globals.TextScore.Text = e.Error.Message;
                }

                if (HighscoreEntryAndDisplayCompleted != null)
                        HighscoreEntryAndDisplayCompleted(_currentState == ScorePaneState.LoadingForSlide);
            }
            else
            {
                // The table is stored before the state checks, and in any other state it is kept
                // but not displayed.
                _highScoreTable = e.Result.Entries;

                if (_currentState == ScorePaneState.LoadingForSlide)
                {
                    SetHighscoreTable(_highScoreTable, 0);
                    if (HighscoreEntryAndDisplayCompleted != null)
                        HighscoreEntryAndDisplayCompleted(true);
                }
                else if (_currentState == ScorePaneState.Preloading)
                {
                    // Marks the rows as ready so ShowHighscoreSlide can skip the request.
                    _isPreloadedForSlide = true;
                    SetHighscoreTable(_highScoreTable, 0);
                }
            }
        }

        /// <summary>
        /// Fills the rows from table starting at startEntryNumber. The brush is set before the
        /// bounds check, so the first row past the end is recoloured and the rows after it keep
        /// their old text and colour. For example, with 7 entries and a start of 0, rows 0 to 6
        /// read "1. name" through "7. name", row 7 is recoloured, and the loop stops.
        /// </summary>
        private void SetHighscoreTable(List<HighscoreEntry> table, int startEntryNumber)
        {
            for (int i = 0; i < nameControls.Length; i++)
            {
                if (_indexOfEntry == i + startEntryNumber)
                {
                    nameControls[i].Foreground = emBrush;
                    scoreControls[i].Foreground = emBrush;
                }
                else
                {
                    nameControls[i].Foreground = normalBrush;
                    scoreControls[i].Foreground = normalBrush;
                }

                if (i + startEntryNumber >= table.Count)
                    break;

                HighscoreEntry entry = table[i + startEntryNumber];


                // Ranks are one-based, so absolute index 0 shows as "1.".
                nameControls[i].Text = string.Format("{0}. {1}", i + startEntryNumber + 1, entry.Name);
                scoreControls[i].Text = entry.Score.ToString();
            }
        }

        private void btnEnterNewHighscore_Click(object sender, RoutedEventArgs e)
        {
            // Just replace if there is no name (either not logged in or logged in as the default "Nameless One"
            if (string.IsNullOrEmpty(Globals.CurrentUser.Alias) || Globals.CurrentUser.Alias == NAMELESS_ONE)
            {
                // Only an empty or default alias is replaced, so a user with a real alias keeps it
                // even after typing another name; the typed name is still what gets submitted
                // below.
                Globals.CurrentUser.Alias = boxName.Text;
            }

            SetPaneState(ScorePaneState.ShowScoreReport);
            panelHighscoreReport.AddNameAndShowScore(boxName.Text, _currScore, _currReflexes, true);
        }

        /// <summary>
        /// Closing the report ends the score flow rather than the slide-only scenario, so the
        /// argument is false.
        /// </summary>
        void panelHighscoreReport_HighscoreReportClosed()
        {
            if (HighscoreEntryAndDisplayCompleted != null)
                HighscoreEntryAndDisplayCompleted(false);
        }

        private void btnStartNewGame_Click(object sender, RoutedEventArgs e)
        {
            if (HighscoreEntryAndDisplayCompleted != null)
                HighscoreEntryAndDisplayCompleted(false);
        }

        /// <summary>
        /// The state is recorded first because the service handlers read it, and then exactly one
        /// of the four panels is made visible.
        /// </summary>
        private void SetPaneState(ScorePaneState state)
        {
            _currentState = state;

            switch (state)
            {
                case ScorePaneState.EnterName:
                    panelHighscoreInterface.Visibility = System.Windows.Visibility.Visible;
                    panelLoading.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscore.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreReport.Visibility = System.Windows.Visibility.Collapsed;
                    // The ignore flag is set before full screen is left, so the resulting
                    // full-screen change is marked to be skipped once.
                    Globals.IgnoreFullScreenChangeOnce = true;
                    Application.Current.Host.Content.IsFullScreen = false;
                    // The name box is prefilled with the alias only for logged-in users.
                    if (Globals.CurrentUser.IsLoggedIn)
                    {
                        boxName.Text = Globals.CurrentUser.Alias;
                    }
                    break;
                case ScorePaneState.Loading:
                    panelLoading.Visibility = System.Windows.Visibility.Visible;
                    panelHighscoreInterface.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscore.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreReport.Visibility = System.Windows.Visibility.Collapsed;
                    // Loading shows the new game button, while the two slide states hide it.
                    btnStartNewGame.Visibility = System.Windows.Visibility.Visible;
                    break;
                case ScorePaneState.Preloading:
                // Preloading and LoadingForSlide share one layout in which the table panel stays
                // visible while the request runs.
                case ScorePaneState.LoadingForSlide:
                    panelHighscore.Visibility = System.Windows.Visibility.Visible;
                    panelLoading.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreInterface.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreReport.Visibility = System.Windows.Visibility.Collapsed;
                    btnStartNewGame.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case ScorePaneState.ShowScore:
                    panelHighscore.Visibility = System.Windows.Visibility.Visible;
                    panelLoading.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreInterface.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreReport.Visibility = System.Windows.Visibility.Collapsed;
                    // Full screen is re-entered only when it is off, so the ignore flag is set
                    // only when a change really happens.
                    if (!Application.Current.Host.Content.IsFullScreen)
                    {
                        Globals.IgnoreFullScreenChangeOnce = true;
                        Application.Current.Host.Content.IsFullScreen = true;
                    }
                    break;
                case ScorePaneState.ShowScoreReport:
                    panelHighscore.Visibility = System.Windows.Visibility.Collapsed;
                    panelLoading.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreInterface.Visibility = System.Windows.Visibility.Collapsed;
                    panelHighscoreReport.Visibility = System.Windows.Visibility.Visible;
                    if (!Application.Current.Host.Content.IsFullScreen)
                    {
                        Globals.IgnoreFullScreenChangeOnce = true;
                        Application.Current.Host.Content.IsFullScreen = true;
                    }
                    break;
            }
        }
    }
}
