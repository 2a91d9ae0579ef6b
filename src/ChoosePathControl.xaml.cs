/*
 * Lets the player pick one of five paths with radio buttons and then start play. Show marks the
 * control as choosing, fades it in and starts the path-choice audio, and every radio click enables
 * Play and reports the picked GamePath through ChosenPathChanged. Pressing Play clears IsChoosing
 * at once. Only when the fade-out finishes is the control collapsed, the main music started and
 * the highscore slide shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Shock.RPG;

namespace Shock
{
    public partial class ChoosePathControl : UserControl
    {
        public delegate void ChoosePathControlCompletedHandler(GamePath chosenPath);
        public event ChoosePathControlCompletedHandler ChoosePathCompleted;

        public delegate void ChosenPathChangedHandler(GamePath chosenPath);
        public event ChosenPathChangedHandler ChosenPathChanged;

        private GamePath _lastChosenPath = GamePath.ShockLord;
        public bool IsChoosing = false;

        /// <summary>
        /// The ShockLord button is checked from code, which does not raise Click, so
        /// ChosenPathChanged is not raised here and Play keeps its markup state until the player
        /// clicks a path.
        /// </summary>
        public ChoosePathControl()
        {
            InitializeComponent();
            this.pathShockLord.IsChecked = true;
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            IsChoosing = false;
            this.animFadeOut.Begin();
        }

        /// <summary>
        /// Play is enabled even when nobody listens to ChosenPathChanged, and a sender matching
        /// none of the five buttons raises nothing.
        /// </summary>
        private void LiveImageInfoRadioButton_Click(object sender, RoutedEventArgs e)
        {
            this.btnPlay.IsEnabled = true;

            if (this.ChosenPathChanged == null)
            {
                return; // no need to continue
            }

            if (sender == this.pathShockLord)
                this.ChosenPathChanged(GamePath.ShockLord);
            else if (sender == this.pathVillager)
                this.ChosenPathChanged(GamePath.Villager);
            else if (sender == this.pathDruid)
                this.ChosenPathChanged(GamePath.Druid);
            else if (sender == this.pathMoonGoddess)
                this.ChosenPathChanged(GamePath.MoonGoddess);
            else if (sender == this.pathOldMan)
                this.ChosenPathChanged(GamePath.OldMan);
        }

        public void SkillDisplay_ClickHelp(SkillDisplay control)
        {
            GameItemInfo info = new GameItemInfo(control.Title, control.Description);
            this.ctlExplanation.Show(info);
        }

        /// <summary>
        /// One factor is applied to both axes so the content keeps its aspect ratio at any window
        /// size.
        /// </summary>
        public void UpdateScale()
        {
            double scale = Globals.GetDownscaleForWindowSize(Width, Height);
            this.mainScale.ScaleX = scale;
            this.mainScale.ScaleY = scale;

        }

        public void Show()
        {
            this.IsChoosing = true;
            this.Visibility = Visibility.Visible;
            this.animFadeIn.Begin();
            Sounds.PlayPathChoiceIfNeeded();
        }

        private void animFadeIn_Completed(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Hiding, the music switch and the highscore slide wait for the fade-out, so the player
        /// sees the animation finish first.
        /// </summary>
        private void animFadeOut_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
            Sounds.StopPathChoiceAndStartMainMusic();
            Globals.HighscoreSlideControl.ShowHighscoreSlide();
        }
    }
}
