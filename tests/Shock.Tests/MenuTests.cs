/*
 * Exercises the screens between levels: the path choice, the level-completed statistics and score
 * purchase, the skill shop and the instructions. It also checks how learned skills decide which
 * bonuses bricks drop and which ones the random draw can give. Some tests click through the real
 * menus with StartAs and ShowLevelCompleted. Others run inside Plugin.Invoke, setting Game fields
 * and calling SkillShopControl.Show so that one display state can be read at a time. Coins, Skills
 * and ChosenPath live on the shared Game, so each test sets what it depends on before reading.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Shock.RPG;
using Xunit;

namespace Shock.Tests
{
    /// <summary>
    /// The menus between levels: path choice, level completed, skill shop and instructions.
    /// </summary>
    public class MenuTests : GameTest
    {
        [Fact]
        public void PathChoiceSetsThePathItsBackgroundAndMusicAndExplainsItsSkills()
        {
            this.Plugin.Click("btnPlay");
            WaitForScreen("ctlChoosePath.LayoutRoot: Choose your path");
            // The path-choice music plays while the menu is open, and Play stays disabled until a
            // path is picked.
            Assert.Equal(MediaElementState.Playing, this.Plugin.Invoke(() => Globals.MediaPathChoice.CurrentState));
            Assert.False(this.Plugin.Invoke(() => Globals.ChoosePathControl.btnPlay.IsEnabled));

            this.Plugin.Click("ctlChoosePath.pathVillager");
            Assert.Equal(GamePath.Villager, this.Plugin.Invoke(() => Globals.Game.ChosenPath));
            // Choosing a path sets Game.ChosenPath and swaps the background image before play
            // starts.
            Assert.Contains("/villager", this.Plugin.Invoke(() => Globals.ImageBackground.Source));
            Assert.True(this.Plugin.Invoke(() => Globals.ChoosePathControl.btnPlay.IsEnabled));
            // The help panel of the first Villager skill opens an explanation titled with that
            // skill's three bonuses.
            this.Plugin.Click("ctlChoosePath.skillVillager1.panelHelp");
            WaitForScreen("ctlChoosePath.ctlExplanation.textTitle: Building, Pigmaster, Luck");

            this.Plugin.Click("ctlChoosePath.btnPlay");
            WaitForScreen("ctlAnnounce.textSubtitle: Villager path");
            Assert.Contains("ctlAnnounce.textTitle: Harvest Morning", this.Screen);
            Assert.DoesNotContain("Choose your path", this.Screen);
            // After Play the announcement replaces the menu. The daily slide appears within 30
            // seconds and the choice music stops within 5.
            Assert.True(this.Plugin.WaitUntil(() => Globals.HighscoreSlideControl.Visibility == Visibility.Visible, 30000));
            Assert.True(this.Plugin.WaitUntil(() => Globals.MediaPathChoice.CurrentState == MediaElementState.Stopped, 5000));
        }

        [Fact]
        public void LevelCompletedShowsTheStatisticsInTurnAndBuysPointsWithTheCoins()
        {
            StartAs("pathDruid");
            // Four coins and 2 of 3 bonuses, with the fixed stats ShowLevelCompleted supplies.
            ShowLevelCompleted(4, 2, 3);
            WaitForScreen("ctlLevelCompleted.textTime: 01:15");
            // The statistics appear one at a time: the 75 seconds already read 01:15 while the
            // total score is not yet on screen.
            Assert.DoesNotContain("ctlLevelCompleted.textTotalScore:", this.Screen);
            WaitForScreen("ctlLevelCompleted.textTotalScore: 5000");
            string screen = this.Screen;
            // 2 of 3 is 66.7 percent, shown as 66, so the fraction is dropped. The level score of
            // 1234.5 is likewise shown as 1234.
            Assert.Contains("ctlLevelCompleted.textBonuses: 2/3 (66%)", screen);
            Assert.Contains("ctlLevelCompleted.textCoins: 4", screen);
            Assert.Contains("ctlLevelCompleted.textBricks: 18", screen);
            Assert.Contains("ctlLevelCompleted.textLevelScore: 1234", screen);

            this.Plugin.Click("ctlLevelCompleted.btnBuyScore");
            // Buying spends all four coins. The shown score of 15000 matches 4 × 3750, the amount
            // the one-coin case offers, and the Buy button disappears.
            Assert.Contains("textScore: 15000", this.Screen);
            Assert.DoesNotContain("Buy", this.Screen);
            Assert.Equal(0, this.Plugin.Invoke(() => Globals.Game.Coins));

            this.Plugin.Click("ctlLevelCompleted.btnPlayNext");
            // Play Next moves to Cold Glass and the level-completed panel collapses.
            WaitForScreen("textLevelName: Cold Glass");
            Assert.True(this.Plugin.WaitUntil(() => Globals.LevelCompletedControl.Visibility == Visibility.Collapsed, 5000));
        }

        [Fact]
        public void ALevelWithoutBonusesOrCoinsShowsAllBonusesAndNoPurchase()
        {
            StartAs("pathDruid");
            ShowLevelCompleted(1, 2, 3);
            WaitForScreen("ctlLevelCompleted.textBonuses: 2/3 (66%)");
            Assert.Contains("Buy 3750 points", this.Screen);
            this.Plugin.Click("ctlLevelCompleted.btnPlayNext");
            Assert.True(this.Plugin.WaitUntil(() => Globals.LevelCompletedControl.Visibility == Visibility.Collapsed, 5000));
            // Zero available bonuses are shown as 100 percent, and zero coins hide the purchase.
            ShowLevelCompleted(0, 0, 0);
            WaitForScreen("ctlLevelCompleted.textBonuses: 0/0 (100%)");
            Assert.DoesNotContain("Buy", this.Screen);
        }

        [Fact]
        public void ShopTeachesASkillOfThePathAndSellsTheSpecialItems()
        {
            StartAs("pathDruid");
            this.Plugin.Invoke(() => Globals.Game.Coins = 50);
            // Fifty coins pay for the five ten-coin purchases that follow, ending at "no coins".
            ShowLevelCompleted(50, 0, 0);
            this.Plugin.Click("ctlLevelCompleted.btnLearnSkills");
            WaitForScreen("ctlSkillShop.textCoins: You have 50 coins");
            // Both the selected tab and the bold tab must be the current Druid path's.
            Assert.Equal("tabDruid", this.Plugin.Invoke(() => string.Join(" ", Tabs().Where(t => t.IsSelected).Select(t => t.Name))));
            Assert.Equal("tabDruid", this.Plugin.Invoke(() => string.Join(" ", Tabs().Where(t => t.FontWeight.Equals(FontWeights.Bold)).Select(t => t.Name))));
            // Fury is learned as Skills.ShockLordFury, so on the Druid path it is shown as not
            // available.
            Assert.Contains("ctlSkillShop.skillFury.elementNotApplicable: Not available", this.Screen);

            // Learning costs 10 coins (50 to 40). Afterwards GetRealBonus keeps an Earthquake
            // bonus for these skills.
            this.Plugin.Click("ctlSkillShop.skillEarthquake.btnLearn");
            WaitForScreen("ctlSkillShop.textCoins: You have 40 coins");
            Assert.Contains("ctlSkillShop.skillEarthquake.elementLearned: Learned", this.Screen);
            Assert.True(this.Plugin.Invoke(() => Globals.Game.HasLearned(Skills.DruidEarthquake)));
            Assert.Equal(BonusContents.Earthquake,
                this.Plugin.Invoke(() => Defaults.GetRealBonus(BonusContents.Earthquake, Globals.Game.Skills)));

            // Information, a background and two music changes cost 10 each, taking 40 coins to
            // none. The background changes at once, and each music change announces the new track
            // title.
            this.Plugin.Click("ctlSkillShop.infoCast.btnLearn");
            WaitForScreen("ctlSkillShop.ctlExplanation.textTitle: Cast of Characters");
            this.Plugin.Click("ctlSkillShop.backOldMan.btnLearn");
            Assert.Contains("/santa", this.Plugin.Invoke(() => Globals.ImageBackground.Source));
            this.Plugin.Click("ctlSkillShop.musicNext.btnLearn");
            WaitForScreen("ctlAnnounce.textTitle: Mistletoe");
            this.Plugin.Click("ctlSkillShop.musicPrevious.btnLearn");
            WaitForScreen("ctlAnnounce.textTitle: Circle of Stones");
            Assert.Contains("ctlSkillShop.textCoins: You have no coins", this.Screen);

            this.Plugin.Click("ctlSkillShop.btnDone");
            Assert.True(this.Plugin.WaitUntil(() => Globals.SkillShopControl.Visibility == Visibility.Collapsed, 5000));
        }

        [Fact]
        public void InfoShowsHowToPlayUntilClosed()
        {
            this.Plugin.Click("btnInfo");
            WaitForScreen("ctlInstructions.LayoutRoot: How to play");
            this.Plugin.Click("ctlInstructions.btnClose");
            Assert.DoesNotContain("ctlInstructions", this.Screen);
        }

        [Fact]
        public void TheShopOffersEverySkillOnItsPathsTab()
        {
            // Lists every ShopSkillDisplay of the seven panels as Skill/Path/Cost, with Info added
            // for Music so the next and previous items can be told apart.
            string[] offered = this.Plugin.Invoke(() =>
            {
                SkillShopControl shop = Globals.SkillShopControl;
                Panel[] panels = { shop.panel1, shop.panel2, shop.panel3, shop.panel4, shop.panel5, shop.panel6, shop.panel7 };
                return panels.Select(p => string.Join(" ", p.Children.OfType<ShopSkillDisplay>()
                    .Select(d => d.Skill + "/" + d.Path + "/" + d.Cost + (d.Skill == Skills.Music ? "/" + d.Info : "")))).ToArray();
            });
            string[] prefixes = { "ShockLord", "Villager", "Druid", "Goddess", "OldMan" };
            GamePath[] paths = { GamePath.ShockLord, GamePath.Villager, GamePath.Druid, GamePath.MoonGoddess, GamePath.OldMan };
            // The first five panels hold only their own path's skills, each costing 10 and named
            // with the path's prefix.
            for (int i = 0; i < 5; i++)
            {
                string[] items = offered[i].Split(' ');
                Assert.All(items, item => Assert.StartsWith(prefixes[i], item));
                Assert.All(items, item => Assert.EndsWith("/" + paths[i] + "/10", item));
            }
            // The sixth panel holds one Information item and at least one Background item. The
            // seventh holds exactly the next and previous music items.
            Assert.Matches("^Information/Neutral/10( Background/Neutral/10)+$", offered[5]);
            Assert.Equal("Music/Neutral/10/next Music/Neutral/10/previous", offered[6]);
            string all = string.Join(" ", offered);
            // Every Skills name appears somewhere, so no skill is left out of the shop.
            Assert.All(Enum.GetNames(typeof(Skills)), skill => Assert.Contains(skill + "/", all));
        }

        [Theory]
        [InlineData(GamePath.Druid, "skillEarthquake", 0, 0, (Skills)0, "Free", "elementLearn")]
        [InlineData(GamePath.Druid, "skillEarthquake", 1, 1, (Skills)0, "1 coin", "elementLearn")]
        [InlineData(GamePath.Villager, "skillLuck", 10, 20, (Skills)0, "20 coins", "elementLearn")]
        [InlineData(GamePath.Villager, "skillLuck", 10, 19, (Skills)0, "20 coins", "elementNoCoins")]
        [InlineData(GamePath.Druid, "skillFury", 10, 50, (Skills)0, "10 coins", "elementNotApplicable")]
        [InlineData(GamePath.Druid, "skillFury", 10, 0, Skills.ShockLordFury, "10 coins", "elementLearned")]
        [InlineData(GamePath.OldMan, "musicNext", 10, 10, (Skills)0, "10 coins", "elementLearn")]
        public void ShopShowsEachPriceAndState(GamePath path, string name, int cost, int coins, Skills learned, string price, string state)
        {
            // Path, coins, learned skills and cost are set before Show, because Show decides the
            // visible state from them. The result is the price text plus the names of the visible
            // state elements.
            string shown = this.Plugin.Invoke(() =>
            {
                Globals.Game.ChosenPath = path;
                Globals.Game.Coins = coins;
                Globals.Game.Skills = (uint)learned;
                ShopSkillDisplay display = (ShopSkillDisplay)Globals.SkillShopControl.FindName(name);
                display.Cost = cost;
                Globals.SkillShopControl.Show();
                FrameworkElement[] states = { display.elementLearn, display.elementLearned, display.elementNoCoins, display.elementNotApplicable };
                // textCost and textCoins together read "Free", "1 coin" or "20 coins". With 19
                // coins against 20 the state is no-coins. Fury on the Druid path is not applicable
                // even with 50 coins, a learned skill shows Learned with 0 coins, and a music item
                // is learnable on any path.
                return display.textCost.Text + display.textCoins.Text + " "
                    + string.Join(" ", states.Where(s => s.Visibility == Visibility.Visible).Select(s => s.Name));
            });
            Assert.Equal(price + " " + state, shown);
        }

        [Fact]
        public void OnlyTheTabOfTheCurrentPathIsBold()
        {
            string bold = this.Plugin.Invoke(() =>
            {
                // Showing the shop first for Old Man and then for Druid checks that the earlier
                // bold tab is cleared, not just that a new one is set.
                Globals.Game.ChosenPath = GamePath.OldMan;
                Globals.SkillShopControl.Show();
                Globals.Game.ChosenPath = GamePath.Druid;
                Globals.SkillShopControl.Show();
                return string.Join(" ", Tabs().Where(t => t.FontWeight.Equals(FontWeights.Bold)).Select(t => t.Name));
            });
            Assert.Equal("tabDruid", bold);
        }

        [Theory]
        [InlineData("Earthquake", Skills.DruidEarthquake, true)]
        [InlineData("Earthquake", Skills.DruidFireplay, false)]
        [InlineData("Balls3", (Skills)0, true)]
        [InlineData("Random", (Skills)0x1fffff, false)]
        public void ABrickDropsItsBonusOnlyWhenTheBonusNeedsNoSkillOrTheSkillIsLearned(string bonus, Skills learned, bool kept)
        {
            BonusContents contents = (BonusContents)Enum.Parse(typeof(BonusContents), bonus);
            int same = this.Plugin.Invoke(() =>
            {
                Globals.Game.Skills = (uint)learned;
                // Three hundred calls guard against random outcomes: each row expects all calls or
                // none to keep the requested bonus. A Random brick with the given skill mask never
                // yields Random itself.
                return Enumerable.Range(0, 300).Count(i => Defaults.GetRealBonus(contents, (uint)learned) == contents);
            });
            Assert.Equal(kept ? 300 : 0, same);
        }

        [Fact]
        public void LearningASkillAddsItsBonusToTheRandomDrawsAndANewGameTakesItOut()
        {
            // Three thousand random draws contain no Wall until VillagerBuilding is learned. After
            // ClearScore, which a new game uses, they contain none again.
            Func<int> walls = () => Enumerable.Range(0, 3000).Count(i => Defaults.GetRandomBonus() == BonusContents.Wall);
            Assert.Equal(0, this.Plugin.Invoke(walls));
            this.Plugin.Invoke(() => Globals.Game.LearnSkill(Skills.VillagerBuilding));
            Assert.NotEqual(0, this.Plugin.Invoke(walls));
            this.Plugin.Invoke(() => Globals.Game.ClearScore());
            Assert.Equal(0, this.Plugin.Invoke(walls));
        }

        [Fact]
        public void LevelStatisticsCountWhatTheLevelGaveAndStartAgainAtTheNextLevel()
        {
            StartAs("pathDruid");
            this.Plugin.Invoke(() =>
            {
                Game game = Globals.Game;
                game.Coins += 3;
                game.Coins -= 2;
                bool restarted;
                // The out value of ReceiveBonus is not needed here.
                game.ReceiveBonus(BonusContents.Coin, BonusContents.None, out restarted);
                game.Score += 100;
                BreakAllBricks();
            });
            // The total of 500 is the 100 added directly plus the 400 a caught bonus gives, as
            // BonusTests checks. One of 8 bonuses is 12.5 percent, shown as 12.
            WaitForScreen("ctlLevelCompleted.textTotalScore: 500");
            string screen = this.Screen;
            Assert.Contains("ctlLevelCompleted.textBonuses: 1/8 (12%)", screen);
            // Coins go up by 3 and down by 2 and then a Coin bonus is caught; the statistics are
            // expected to report 4.
            Assert.Contains("ctlLevelCompleted.textCoins: 4", screen);
            Assert.Contains("ctlLevelCompleted.textBricks: 18", screen);
            Assert.Contains("ctlLevelCompleted.textLevelScore: 500", screen);

            this.Plugin.Click("ctlLevelCompleted.btnPlayNext");
            Assert.True(this.Plugin.WaitUntil(() => Globals.LevelCompletedControl.Visibility == Visibility.Collapsed, 5000));
            Assert.Contains("textLevelName: Cold Glass", this.Screen);
            // At the next level the statistics start again, so breaking every brick scores 0 with
            // 0 coins.
            this.Plugin.Invoke(BreakAllBricks);
            WaitForScreen("ctlLevelCompleted.textLevelScore: 0");
            Assert.Contains("ctlLevelCompleted.textCoins: 0", this.Screen);
        }

        private void StartAs(string path)
        {
            this.Plugin.Click("btnPlay");
            this.Plugin.Click("ctlChoosePath." + path);
            this.Plugin.Click("ctlChoosePath.btnPlay");
            // The path choice must have collapsed before the caller goes on to the level.
            Assert.True(this.Plugin.WaitUntil(() => Globals.ChoosePathControl.Visibility == Visibility.Collapsed, 5000));
        }

        private void ShowLevelCompleted(int coins, int bonuses, int availableBonuses)
        {
            // Game.Coins is set to the same count as the statistics, because the purchase spends
            // the game's coins and not the figure shown.
            this.Plugin.Invoke(() => Globals.Game.Coins = coins);
            this.Plugin.Invoke(() => Globals.ShowLevelCompleted(new LevelStats
            {
                Time = TimeSpan.FromSeconds(75), Bonuses = bonuses, AvailableBonuses = availableBonuses, Coins = coins,
                Bricks = 18, LevelScore = 1234.5, TotalScore = 5000,
            }));
        }

        /// <summary>
        /// Returns the seven shop tabs in panel order. Every caller runs it inside Plugin.Invoke,
        /// where the controls are reached.
        /// </summary>
        private static TabItem[] Tabs()
        {
            SkillShopControl shop = Globals.SkillShopControl;
            return new[] { shop.tabShockLord, shop.tabVillager, shop.tabDruid, shop.tabGoddess, shop.tabOldMan, shop.tabSpecial, shop.tabMusic };
        }

        /// <summary>
        /// Breaks every brick of the level as a ball does when their life runs out, without their bonuses.
        /// </summary>
        private static void BreakAllBricks()
        {
            bool restarted;
            // Infinite-life bricks are skipped because they cannot be broken.
            foreach (Brick brick in Globals.Game.Level.Bricks.Where(b => !b.HasInfiniteLife))
            {
                // Clearing the contents first means breaking the brick drops no bonus and leaves
                // the bonus count unchanged.
                brick.Contents = BonusContents.None;
                Globals.Game.UpdateStatusForZeroLifeBrick(brick, 0, 0, 10, 10, BoomType.Fire, out restarted);
            }
        }
    }
}
