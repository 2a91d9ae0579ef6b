/*
 * Shows a ten-row highscore table fetched from the shared Globals.ShockService, either after
 * submitting a new score or just by reading it. Both entry points reset the table to a Loading
 * status, attach the service's completion handlers once, and start an async call tagged with this
 * control as user state. The matching handler stores the returned tables in _currTable or shows
 * the error. ShowCurrentTableTab then draws the Daily, Weekly or Monthly list picked by three
 * toggle buttons that uncheck each other. Row controls are built in code once and reused, and
 * clickable rank and reflex cells open ctlExplanation from their Tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Shock
{
    public partial class HighscoreReport : UserControl
    {
        /// <summary>
        /// Raised from btnClose_Click as soon as Close or Play Again is pressed, before the
        /// fade-out ends.
        /// </summary>
        public delegate void HighscoreReportClosedHandler();
        public event HighscoreReportClosedHandler HighscoreReportClosed;


        /// <summary>
        /// Number of rows built in the constructor and the most entries drawn from any list.
        /// </summary>
        private const int ROW_COUNT = 10;

        /// <summary>
        /// NORMAL_BRUSH colours ordinary rows and HIGHLIGHT_BRUSH the current player's rows;
        /// BLACK_BRUSH and WHITE_BRUSH colour textTopScore in ShowPlayAgainUI.
        /// </summary>
        SolidColorBrush NORMAL_BRUSH = new SolidColorBrush(Colors.Black);
        SolidColorBrush HIGHLIGHT_BRUSH = new SolidColorBrush(Colors.Red);
        SolidColorBrush BLACK_BRUSH = new SolidColorBrush(Colors.Black);
        SolidColorBrush WHITE_BRUSH = new SolidColorBrush(Colors.White);

        ReportPaneState _paneState = ReportPaneState.Loading;
        /// <summary>
        /// Null while loading or after an error; ShowCurrentTableTab draws nothing then, so tab
        /// clicks leave the status text in place.
        /// </summary>
        ServiceReference.ReportHighscoreTable _currTable = null;
        /// <summary>
        /// One set of cell controls per table row, filled in the constructor; index i sits in grid
        /// row i + 1.
        /// </summary>
        ScoreRow[] _scoreRows = new ScoreRow[ROW_COUNT];
        /// <summary>
        /// Set once InitEventsIfNeeded has attached the service handlers, so repeated shows do not
        /// subscribe again and run each handler several times per reply.
        /// </summary>
        bool _isInitialized = false;
        /// <summary>
        /// True only while InitializeComponent runs, so the tab Checked handlers ignore IsChecked
        /// values applied from markup before _scoreRows holds any controls.
        /// </summary>
        bool _isControlInializing = true;
        private readonly Thickness _defaultTextBlockMargin = new Thickness(0, 5, 0, 0);

        /// <summary>
        /// Play Again mode shows Exit, whitens the top-score text and forces the Daily tab. Setting
        /// btnDaily may run btnDaily_Checked, and the ClearTable and Loading state that both
        /// callers apply right after wipe whatever that draws.
        /// </summary>
        private void ShowPlayAgainUI(bool doShow)
        {
            if (doShow)
            {
                this.btnClose.Content = "Play Again";
                this.textTopScore.Foreground = WHITE_BRUSH;
                this.btnDaily.IsChecked = true;
                this.btnExit.Visibility = Visibility.Visible;
            }
            else
            {
                this.btnClose.Content = "Close";
                this.textTopScore.Foreground = BLACK_BRUSH;
                this.btnExit.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Submits a score and gets the tables back in one service call. The text is score,
        /// reflexes and name joined by bars, e.g. 4200 and 87 give "4200|87|" followed by the name,
        /// and it passes through Globals.HonestGameplayPlease; the second argument is derived from
        /// score alone.
        /// </summary>
        public void AddNameAndShowScore(string name, int score, int reflexes, bool showPlayAgainUI)
        {
            this.ctlExplanation.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Visible;

            ShowPlayAgainUI(showPlayAgainUI);
            this.animFadeIn.Begin();

            ClearTable();
            SetPaneState(ReportPaneState.Loading, null);

            string scoreString = score.ToString() + "|" + reflexes.ToString() + "|";
            InitEventsIfNeeded();
            // Passing this as user state lets the completion handler ignore replies started by
            // other users of the shared service.
            Globals.ShockService.AddGetReportHighscoreTableAsync(Globals.HonestGameplayPlease(scoreString + name), 
                score * 2 + 12532, this);
        }

        /// <summary>
        /// Same reset and fetch as AddNameAndShowScore, but it only reads the tables without
        /// submitting a score.
        /// </summary>
        public void ShowScore(bool showPlayAgainUI)
        {
            this.ctlExplanation.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Visible;

            ShowPlayAgainUI(showPlayAgainUI);
            this.animFadeIn.Begin();

            ClearTable();
            SetPaneState(ReportPaneState.Loading, null);

            InitEventsIfNeeded();
            Globals.ShockService.GetReportHighscoreTableAsync(this);
        }

        /// <summary>
        /// Both handled states drop _currTable so a later tab switch cannot redraw an old table
        /// over the status message; any other state is only recorded.
        /// </summary>
        private void SetPaneState(ReportPaneState state, string messageIfError)
        {
            _paneState = state;

            switch (state)
            {
                case ReportPaneState.Loading:
                    _currTable = null;
                    SetStatusText("Loading...");
                    break;
                case ReportPaneState.Error:
                    _currTable = null;
                    SetStatusText(messageIfError);
                    break;
            }
        }

        /// <summary>
        /// Completion events on the shared service arrive for every caller, so replies whose user
        /// state is not this control are dropped.
        /// </summary>
        private void ShockService_GetReportHighscoreTableCompleted(object sender, ServiceReference.GetReportHighscoreTableCompletedEventArgs e)
        {
            if (e.UserState != this) return;
            if (e.Error != null || e.Cancelled)
            {
                SetPaneState(ReportPaneState.Error, e.Error.Message);
            }
            else
            {
                // Store the table we got
                _currTable = e.Result;

                // Show it
                ShowCurrentTableTab();
            }
        }

        /// <summary>
        /// Handles the reply to AddGetReportHighscoreTableAsync the same way as the read-only
        /// reply.
        /// </summary>
        private void ShockService_AddGetReportHighscoreTableCompleted(object sender, ServiceReference.AddGetReportHighscoreTableCompletedEventArgs e)
        {
            if (e.UserState != this) return;
            if (e.Error != null || e.Cancelled)
            {
                SetPaneState(ReportPaneState.Error, e.Error.Message);
            }
            else
            {
                // Store the table we got
                _currTable = e.Result;

                // Show it
                ShowCurrentTableTab();
            }
        }

        /// <summary>
        /// Weekly wins if checked, then Monthly, else Daily. All rows are cleared and up to
        /// ROW_COUNT refilled, with position i + 1 + offset, so offset 40 makes the first row read
        /// 41. With 4 entries rows 0 to 3 are filled and the rest stay empty.
        /// </summary>
        private void ShowCurrentTableTab()
        {
            if (_currTable == null) return;

            // Get correct highscore row
            var table = _currTable.Daily;
            int firstPosOffset = _currTable.DailyOffset;

            if (this.btnWeekly.IsChecked.Value == true)
            {
                table = _currTable.Weekly;
                firstPosOffset = _currTable.WeeklyOffset;
            }
            else if (this.btnMonthly.IsChecked.Value == true)
            {
                table = _currTable.Monthly;
                firstPosOffset = _currTable.MonthlyOffset;
            }

            // Clear table
            ClearTable();

            // Show table
            int rowsToShow = Math.Min(ROW_COUNT, table.Count);
            for (int i = 0; i < rowsToShow; i++)
            {
                // The raw reflexes value becomes a rating for the image and the explanation, while
                // the text column is built from the raw value.
                ReflexesRating reflexes = Defaults.ReflexesFromRating(table[i].Reflexes);

                SetRowInfo(i, (i + 1 + firstPosOffset).ToString(),
                    table[i].Name,
                    table[i].Score.ToString(),
                    Defaults.RankInfoFromScore(table[i].Score),
                    Defaults.RankFromScore(table[i].Score),
                    Defaults.GetReflexesImageSourceSmall(reflexes),
                    Defaults.ReflexesInfoFromRating(reflexes),
                    Defaults.ReflexStringFromRating(table[i].Reflexes),
                    Defaults.DateStringFromDate(table[i].When)
                    );

                // ClearTable already reset every highlight, so only the current player's rows need
                // setting.
                if (table[i].IsCurrentPlayer)
                {
                    SetRowHighlight(i, true);
                }
            }
        }

        private void InitEventsIfNeeded()
        {
            if (_isInitialized) return;
            _isInitialized = true;
            Globals.ShockService.GetReportHighscoreTableCompleted += new EventHandler<ServiceReference.GetReportHighscoreTableCompletedEventArgs>(ShockService_GetReportHighscoreTableCompleted);
            Globals.ShockService.AddGetReportHighscoreTableCompleted += new EventHandler<ServiceReference.AddGetReportHighscoreTableCompletedEventArgs>(ShockService_AddGetReportHighscoreTableCompleted);
        }

        /// <summary>
        /// Builds the table cells in code: grid rows start at 1, leaving row 0 of panelScoreTable
        /// untouched, and columns run position, name, score, rank, reflexes, date.
        /// </summary>
        public HighscoreReport()
        {
            _isControlInializing = true;
            InitializeComponent();
            _isControlInializing = false;
            
            // Initialize rows
            for (int i = 0; i < ROW_COUNT; i++)
            {
                _scoreRows[i].Pos = GetTextBlock(i + 1, 0);
                _scoreRows[i].Alias = GetTextBlock(i + 1, 1);
                _scoreRows[i].Score = GetTextBlock(i + 1, 2);
                _scoreRows[i].Rank = GetTextBlock(i + 1, 3);

                #region Create Reflexes Panel
                // Create panel that contains both the reflex image and text
                var panel = new StackPanel();
                Grid.SetRow(panel, i + 1);
                Grid.SetColumn(panel, 4);
                panel.HorizontalAlignment = HorizontalAlignment.Left;
                panel.Orientation = Orientation.Horizontal;

                // Create image
                var image = new Image();
                image.Margin = new Thickness(0, 0, 4, 0);

                // Create text
                var text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Right;
                text.FontSize = 12;
                text.Margin = _defaultTextBlockMargin;
                panel.Children.Add(image);
                panel.Children.Add(text);

                this.panelScoreTable.Children.Add(panel);
                panel.MouseLeftButtonUp += new MouseButtonEventHandler(explanation_MouseLeftButtonUp);
                panel.Cursor = System.Windows.Input.Cursors.Hand;

                // Store reflexes controls
                _scoreRows[i].Reflexes = text;
                _scoreRows[i].Reflexes.TextDecorations = TextDecorations.Underline;
                _scoreRows[i].ReflexesPanel = panel;
                _scoreRows[i].ReflexesImage = image;
                #endregion

                _scoreRows[i].Date = GetTextBlock(i + 1, 5);

                // Set initial values 
                _scoreRows[i].Pos.Text = "9999";
                _scoreRows[i].Alias.Text = "this is a big name here";
                _scoreRows[i].Score.Text = "123456789";
                _scoreRows[i].Rank.Text = "Grandmaster";
                // Rank cells get a hand cursor and underline to look clickable, and a click shows
                // the explanation held in their Tag.
                _scoreRows[i].Rank.Cursor = System.Windows.Input.Cursors.Hand;
                _scoreRows[i].Rank.MouseLeftButtonUp += new MouseButtonEventHandler(explanation_MouseLeftButtonUp);
                _scoreRows[i].Rank.TextDecorations = TextDecorations.Underline;

                _scoreRows[i].Reflexes.Text = "100%";
                _scoreRows[i].ReflexesImage.Source = Defaults.GetReflexesImageSourceSmall(ReflexesRating.Human);

                _scoreRows[i].Date.Text = "31 Jan";
            }
        }

        /// <summary>
        /// Cleared rows have null Tags, so clicks on empty rank or reflex cells do nothing.
        /// </summary>
        void explanation_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var control = sender as FrameworkElement;
            if (control == null) return;
            if (control.Tag == null) return;
            var info = control.Tag as GameItemInfo;
            if (info == null) return;

            this.ctlExplanation.Show(info);
        }

        /// <summary>
        /// The status message goes into the score column of the fourth row (index 3), and that
        /// row's other cells are blanked.
        /// </summary>
        private void SetStatusText(string text)
        {
            this.SetRowInfo(3, string.Empty, string.Empty, text, null, string.Empty, null, null, string.Empty, string.Empty);
        }

        private void ClearTable()
        {
            for (int i = 0; i < ROW_COUNT; i++)
            {
                ClearRow(i);
            }
        }

        private void ClearRow(int index)
        {
            SetRowInfo(index, string.Empty, string.Empty, string.Empty, null, string.Empty, null, null, string.Empty, string.Empty);
            SetRowHighlight(index, false);
        }

        /// <summary>
        /// Only the text blocks change colour; the reflexes image is left as it is.
        /// </summary>
        private void SetRowHighlight(int index, bool isHighlighted)
        {
            var brush = isHighlighted ? HIGHLIGHT_BRUSH : NORMAL_BRUSH;
            _scoreRows[index].Pos.Foreground = brush;
            _scoreRows[index].Alias.Foreground = brush;
            _scoreRows[index].Score.Foreground = brush;
            _scoreRows[index].Rank.Foreground = brush;
            _scoreRows[index].Reflexes.Foreground = brush;
            _scoreRows[index].Date.Foreground = brush;
        }

        /// <summary>
        /// Tags are set together with the text so the rank and reflexes click targets always
        /// describe what the row shows; null Tags make them inert.
        /// </summary>
        private void SetRowInfo(int index, string pos, string alias, string score, 
            GameItemInfo rankInfo, string rank, ImageSource reflexesImageSource, GameItemInfo reflexesInfo,
            string reflexes, string date)
        {
            _scoreRows[index].Pos.Text = pos;
            _scoreRows[index].Alias.Text = alias;
            _scoreRows[index].Score.Text = score;
            _scoreRows[index].Rank.Text = rank;
            _scoreRows[index].Rank.Tag = rankInfo;
            _scoreRows[index].Reflexes.Text = reflexes;
            _scoreRows[index].ReflexesPanel.Tag = reflexesInfo;
            _scoreRows[index].ReflexesImage.Source = reflexesImageSource;
            _scoreRows[index].Date.Text = date;
        }

        /// <summary>
        /// Column 1 holds the name and is left aligned and bold, while every other column is right
        /// aligned.
        /// </summary>
        private TextBlock GetTextBlock(int row, int col)
        {
            var tb = new TextBlock();
            Grid.SetRow(tb, row);
            Grid.SetColumn(tb, col);
            tb.Margin = _defaultTextBlockMargin;
            if (col != 1)
            {
                tb.HorizontalAlignment = HorizontalAlignment.Right;
            }
            if (col == 1)
            {
                tb.FontWeight = FontWeights.Bold;
            }
            tb.FontSize = 12;
            this.panelScoreTable.Children.Add(tb);
            return tb;
        }

        /// <summary>
        /// The event fires immediately while the fade-out runs; the control is collapsed only in
        /// animFadeOut_Completed.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.animFadeOut.Begin();

            if (this.HighscoreReportClosed != null)
            {
                this.HighscoreReportClosed();
            }
        }

        private void animFadeOut_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Each tab handler keeps one tab checked by unchecking the other two, then redraws from
        /// the stored tables without a new service call.
        /// </summary>
        private void btnDaily_Checked(object sender, RoutedEventArgs e)
        {
            if (_isControlInializing) return;
            this.btnWeekly.IsChecked = false;
            this.btnMonthly.IsChecked = false;
            ShowCurrentTableTab();
        }

        private void btnWeekly_Checked(object sender, RoutedEventArgs e)
        {
            if (_isControlInializing) return;
            this.btnDaily.IsChecked = false;
            this.btnMonthly.IsChecked = false;
            ShowCurrentTableTab();
        }

        private void btnMonthly_Checked(object sender, RoutedEventArgs e)
        {
            if (_isControlInializing) return;
            this.btnDaily.IsChecked = false;
            this.btnWeekly.IsChecked = false;
            ShowCurrentTableTab();
        }

        /// <summary>
        /// Leaves full-screen mode; the report itself stays visible.
        /// </summary>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Host.Content.IsFullScreen = false;
        }
    }
}
