/*
 * Runs a fading skill shop overlay whose selected tab follows the player's chosen path. Show
 * resets every tab to normal weight, selects and bolds the one for Globals.Game.ChosenPath,
 * refreshes the coin text and each skill display, then makes the control visible and starts the
 * fade-in. The Done button starts the fade-out, and only when that animation completes is the
 * control collapsed and the explanation box hidden. Skill displays raise ShowInfo to fill the
 * shared explanation box with their title and info.
 */
namespace Shock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class SkillShopControl : UserControl
    {
        public SkillShopControl()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid parentGrid = sender as Grid;
            // When the grid is hosted by a ContentPresenter, that presenter is stretched so the
            // grid can fill the full width.
            if (parentGrid.Parent is System.Windows.Controls.ContentPresenter)
            {
                ((System.Windows.Controls.ContentPresenter)parentGrid.Parent).HorizontalAlignment = HorizontalAlignment.Stretch;
            }
        }

        public void Show()
        {
            this.tabDruid.FontWeight = FontWeights.Normal;
            this.tabGoddess.FontWeight = FontWeights.Normal;
            this.tabShockLord.FontWeight = FontWeights.Normal;
            this.tabVillager.FontWeight = FontWeights.Normal;
            this.tabOldMan.FontWeight = FontWeights.Normal;
            // tabSpecial is only reset here; none of the path cases below selects it.
            this.tabSpecial.FontWeight = FontWeights.Normal;

            switch (Globals.Game.ChosenPath)
            {
                case RPG.GamePath.Druid:
                    this.tabDruid.IsSelected = true;
                    this.tabDruid.FontWeight = FontWeights.Bold;
                    break;
                case RPG.GamePath.MoonGoddess:
                    this.tabGoddess.IsSelected = true;
                    this.tabGoddess.FontWeight = FontWeights.Bold;
                    break;
                case RPG.GamePath.ShockLord:
                    this.tabShockLord.IsSelected = true;
                    this.tabShockLord.FontWeight = FontWeights.Bold;
                    break;
                case RPG.GamePath.Villager:
                    this.tabVillager.IsSelected = true;
                    this.tabVillager.FontWeight = FontWeights.Bold;
                    break;
                case RPG.GamePath.OldMan:
                    this.tabOldMan.IsSelected = true;
                    this.tabOldMan.FontWeight = FontWeights.Bold;
                    break;
                default:
                    // A path without a tab stops Show before the view is refreshed or made
                    // visible.
                    throw new InvalidOperationException("Unknown class: " + Globals.Game.ChosenPath);
            }

            this.UpdateView(Globals.Game);
            this.Visibility = Visibility.Visible;
            this.animFadeIn.Begin();
        }

        private void animFadeIn_Completed(object sender, EventArgs e)
        {
        }

        private void animFadeOut_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
            // The explanation box is hidden without animation once the shop itself is collapsed.
            ctlExplanation.HideInstant();
        }

        private void btnDone_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.animFadeOut.Begin();
        }

        internal void UpdateView(Shock.Game game)
        {
            // Show coins
            if (Globals.Game.Coins == 0)
                this.textCoins.Text = "You have no coins";
            else if (Globals.Game.Coins == 1)
                this.textCoins.Text = "You have 1 coin";
            else
                this.textCoins.Text = string.Format("You have {0} coins", Globals.Game.Coins);

            // Each of the seven panels is refreshed the same way, through its skill displays.
            this.UpdateSkillDisplayForPanel(this.panel1, game);
            this.UpdateSkillDisplayForPanel(this.panel2, game);
            this.UpdateSkillDisplayForPanel(this.panel3, game);
            this.UpdateSkillDisplayForPanel(this.panel4, game);
            this.UpdateSkillDisplayForPanel(this.panel5, game);
            this.UpdateSkillDisplayForPanel(this.panel6, game);
            this.UpdateSkillDisplayForPanel(this.panel7, game);
        }

        private void UpdateSkillDisplayForPanel(Panel panel, Shock.Game game)
        {
            // Only direct children are checked; any child that is not a ShopSkillDisplay is
            // skipped and left untouched.
            foreach (UIElement child in panel.Children)
            {
                ShopSkillDisplay display = child as ShopSkillDisplay;
                if (display == null)
                    continue;

                display.UpdateView(game);
            }
        }

        private void ShopSkillDisplay_ShowInfo(ShopSkillDisplay control)
        {
            this.ctlExplanation.Show(new GameItemInfo(control.Title, control.Info));
        }
    }
}
