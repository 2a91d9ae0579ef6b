/*
 * Runs the game screen. The constructor stores the XAML elements in the shared Globals registry,
 * picks the data service endpoint and creates the Game. It also hooks per-frame rendering to
 * OnTimer, which moves bonuses and balls in 1 ms sub-steps and handles hits, drops, level ends and
 * lost lives. Full-screen changes switch between a 640×480 menu and a scaled play field: entering
 * full screen recomputes Zoom and the wall positions and resumes a paused game, while leaving
 * pauses it. A secret code sets _jumpToLevel and _jumpToLives, and the next Play or Restart click
 * uses them once. Login state lives in Globals.CurrentUser and is saved through Utilities.Web.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Threading;
using Shock.RPG;
using Shock.ServiceReference;

namespace Shock
{
    public partial class Page : UserControl
    {

        /// <summary>
        /// Chooses the service endpoint from the page's own address, so the client talks to a
        /// service on the same host form the page was loaded from.
        /// </summary>
        private void InitService()
        {
            var url = System.Windows.Browser.HtmlPage.Document.DocumentUri.AbsoluteUri.ToLower();

            if (url.Contains("www."))
            {
                defaultAddress = new EndpointAddress("http://www.arcade-host.example/shock/Servicewww.svc");
                Globals.ShockService = new ShockDataServiceClient(defaultBinding, defaultAddress);
            }
            else if (url.StartsWith("http://localhost"))
            {
                // The parameterless generated WCF client takes its binding and address from the
                // client configuration rather than from defaultBinding/defaultAddress.
                Globals.ShockService = new ShockDataServiceClient();
            }
            else
            {
                defaultAddress = new EndpointAddress("http://arcade-host.example/shock/Service.svc");
                Globals.ShockService = new ShockDataServiceClient(defaultBinding, defaultAddress);

            }
        }

        private void ShockService_GetDailyHighscoreTableCompletedEventArgs(object sender, GetDailyHighscoreTableCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Built once when the class is first used, so InitService can pass it to the client
        /// constructor; defaultAddress stays null until InitService assigns it in the non-localhost
        /// branches.
        /// </summary>
        private static System.ServiceModel.Channels.Binding defaultBinding = new System.ServiceModel.BasicHttpBinding();
        private static System.ServiceModel.EndpointAddress defaultAddress;

        private Game game;

        /// <summary>
        /// Created in the constructor; per-frame updates arrive through
        /// CompositionTarget.Rendering, which calls the same timer_Tick handler.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Time of the last frame that moved objects; OnTimer measures elapsed time from it, and it
        /// is reset whenever play is not running so paused time is not simulated.
        /// </summary>
        private DateTime _lastTime;

        /// <summary>
        /// Level and lives chosen by a valid secret code; -1 means no pending jump. btnPlay_Click
        /// and btnRestart_Click consume them, and LoginUser and CheckForValidSecretCode clear them.
        /// </summary>
        private int _jumpToLevel = -1;
        private int _jumpToLives = -1;

        private System.Threading.Thread _gameLoopThread;
        /// <summary>
        /// Handshake between GameLoopThread and GameLoopThreadTick: true means the previous tick
        /// has finished on the UI thread and another may be queued.
        /// </summary>
        private bool _gameLoopCompleted = true;
        /// <summary>
        /// Cleared after the first full-screen entry, so the chosen path's background is applied
        /// once on entry rather than on every resize.
        /// </summary>
        private bool _mustInitializeChosenPathBackground = true;

        /// <summary>
        /// Set by the "CHOOSE" code; makes Play show the path chooser and skill shop.
        /// </summary>
        private bool _chooseCodeApplied = false;
        private bool _animTopLineStarted = false;

        /// <summary>
        /// Tell animExpandTopLine_Completed which panel to reveal once the top line has expanded.
        /// </summary>
        private bool _isSignUpMode = false;
        private bool _isLoginMode = false;

        public Page()
        {
            InitializeComponent();
            // Runs before this.game is created at the end of the constructor, which is why
            // LoginUser checks game for null.
            LoginSavedUserIfAny();
            Globals.TextDebug = textDebug;

            InitService();

            // Levels must be loaded before any secret code is checked, because
            // CheckForValidSecretCode bounds the level against Globals.Levels.Count.
            Globals.Levels = Defaults.LoadLevels();

            Application.Current.Host.Content.FullScreenChanged
                += new EventHandler(Content_FullScreenChanged);

            Globals.Announcer = this.ctlAnnounce;
            Globals.PanelBalls = this.canvasBalls;
            Globals.PanelRoot = this.LayoutRoot;
            Globals.PanelBricks = this.canvasBricks;
            Globals.PanelBonus = this.canvasBonuses;
            Globals.PanelTexts = this.panelTexts;
            Globals.AnimLevelFadeOut = this.animLevelFadeOut;
            Globals.AnimEarthquake = this.animEarthquake;

            Globals.ImageEssenceShieldEffect = this.imgRailEffect;
            Globals.ImageEssenceShieldRail = this.imgBottomRail;
            Globals.ImageWall = this.imgWall;
            Globals.AnimEssenceShieldAppear = this.animRailAppear;
            Globals.AnimEssenceShieldDisappear = this.animRailDisappear;
            Globals.AnimWallAppear = this.animWallAppear;
            Globals.AnimWallDisappear = this.animWallDisappear;


            Globals.PanelStats = this.panelStats;
            Globals.TextLevelName = this.textLevelName;
            Globals.TextLife = this.textLife;
            Globals.TextScore = this.textScore;
            Globals.TextSecretCodeInGame = this.textSecretCodeInGame;
            Globals.TextMultiplier = this.textMultiplier;
            Globals.TextCoins = this.textCoins;
            Globals.ImageReflexes = this.imgReflexes;
            Globals.ImageBackground = this.imgBack;
            // The solid fallback rectangle stays visible until the background image reports it has
            // been displayed.
            Globals.ImageBackground.Displayed += new MoreControls.SmoothImage.DisplayedHandler(ImageBackground_Displayed);

            Globals.BoomContaier = this.canvasBoom;
            // Each effect group below pairs an index starting at 0, a count and arrays of
            // storyboards and elements; each count equals its array length (2 for the booms, 5 for
            // the sounds).
            Globals.CurrentBoomIndex = 0;
            Globals.BoomAnimCount = 2;
            Globals.BoomAnims = new Storyboard[] { this.animBoom1, this.animBoom2 };
            Globals.BoomElements = new UIElement[] { this.imgBoom1, this.imgBoom2 };

            Globals.CurrentBoomLeftWallIndex = 0;
            Globals.BoomLeftWallAnimCount = 2;
            Globals.BoomLeftWallAnims = new Storyboard[] { this.animBoomLeftWall1, this.animBoomLeftWall2 };
            Globals.BoomLeftWallElements = new UIElement[] { this.imgBoomLeftWall1, this.imgBoomLeftWall2 };

            Globals.CurrentBoomRightWallIndex = 0;
            Globals.BoomRightWallAnimCount = 2;
            Globals.BoomRightWallAnims = new Storyboard[] { this.animBoomRightWall1, this.animBoomRightWall2 };
            Globals.BoomRightWallElements = new UIElement[] { this.imgBoomRightWall1, this.imgBoomRightWall2 };

            Globals.CurrentBoomTopWallIndex = 0;
            Globals.BoomTopWallAnimCount = 2;
            Globals.BoomTopWallAnims = new Storyboard[] { this.animBoomTopWall1, this.animBoomTopWall2 };
            Globals.BoomTopWallElements = new UIElement[] { this.imgBoomTopWall1, this.imgBoomTopWall2 };

            Globals.CurrentBoomBottomWallIndex = 0;
            Globals.BoomBottomWallAnimCount = 2;
            Globals.BoomBottomWallAnims = new Storyboard[] { this.animBoomBottomWall1, this.animBoomBottomWall2 };
            Globals.BoomBottomWallElements = new UIElement[] { this.imgBoomBottomWall1, this.imgBoomBottomWall2 };

            Globals.CurrentBoomFireIndex = 0;
            Globals.BoomFireAnimCount = 2;
            Globals.BoomFireAnims = new Storyboard[] { this.animBoomFire1, this.animBoomFire2 };
            Globals.BoomFireElements = new UIElement[] { this.imgBoomFire1, this.imgBoomFire2 };

            Globals.ElementBolt = this.imgBolt;
            Globals.AnimBolt = this.animBolt;
            Globals.BoltClipRect = this.boltClipRect;

            Globals.PanelSounds = this.panelSounds;
            Sounds.Init(Globals.PanelSounds);

            Globals.CurrentMediaFireIndex = 0;
            Globals.MediaFireCount = 5;
            Globals.MediaFire = new MediaElement[] { this.mediaFire1, this.mediaFire2, 
                this.mediaFire3, this.mediaFire4, this.mediaFire5 };

            Globals.MediaPathChoice = this.mediaPathChoice;
            Globals.MediaPathChoiceFadeOut = this.animPathChoiceMusicFadeout;
            Globals.MediaPathChoiceFadeIn = this.animPathChoiceMusicFadeIn;
            
            Globals.CurrentMediaReceiveBonusIndex = 0;
            Globals.MediaReceiveBonusCount = 5;
            Globals.MediaReceiveBonus = new MediaElement[] { 
                this.mediaReceiveBonus1, this.mediaReceiveBonus2, this.mediaReceiveBonus3,
                this.mediaReceiveBonus4, this.mediaReceiveBonus5 };

            Globals.HighscoreControl = this.ctlHighscore;
            Globals.HighscoreControl.HighscoreEntryAndDisplayCompleted
                += new Highscore.HighscoreCompletedHandler(HighscoreControl_HighscoreEntryAndDisplayCompleted);

            Globals.HighscoreSlideControl = this.ctlHighscoreSlide;
            Globals.HighscoreSlideControl.HighscoreEntryAndDisplayCompleted
                += new Highscore.HighscoreCompletedHandler(HighscoreControl_HighscoreDataReadForSlideCompleted);
            // The slide control's completion handler makes the slide visible and starts
            // animHighscoreSlide once its data has been read.
            Globals.HighscoreSlideControl.PreloadScore();

            Globals.SkillShopControl = this.ctlSkillShop;

            Globals.HighscoreReportControl = this.ctlHighscoreReport;
            Globals.InstructionsControl = this.ctlInstructions;

            Globals.LevelCompletedControl = this.ctlLevelCompleted;
            Globals.LevelCompletedControl.NextLevel += new LevelCompletedControl.NextLevelHanlder(LevelCompletedControl_NextLevel);

            Globals.ScreenResolutionChanged += new Globals.ScreenResolutionChangedHandler(ScreenResolutionChanged);

            this.ctlSignUp.Completed += new SignUp.CompletedHandler(SignUp_Completed);

            this.ctlLogin.Completed += new Login.CompletedHandler(Login_Completed);

            Globals.ChoosePathControl = this.ctlChoosePath;
            Globals.ChoosePathControl.ChosenPathChanged +=new ChoosePathControl.ChosenPathChangedHandler(ctlChoosePath_ChosenPathChanged);
                        
            this.game = new Game(this.canvasPaddle, this.paddleNormal, this.paddleMagnet, this.paddleWeapon);
            Globals.Game = this.game;
            // Sets the starting lives before any level runs; a secret code may later override this
            // through _jumpToLives.
            this.game.Life = Defaults.InitialPaddleCount;

            this._lastTime = DateTime.Now;
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromTicks(100000); // 10 ms
            timer.Tick += new EventHandler(timer_Tick);
            // Rendering fires once per frame drawn, so OnTimer's elapsed time varies with frame
            // rate; the sub-stepping inside OnTimer absorbs that variation.
            System.Windows.Media.CompositionTarget.Rendering += timer_Tick;

            _gameLoopThread = new System.Threading.Thread(GameLoopThread);
        }

        private void ImageBackground_Displayed()
        {
            this.rectBackFallback.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ScreenResolutionChanged()
        {
            Globals.ChoosePathControl.UpdateScale();
        }

        private void LevelCompletedControl_NextLevel()
        {
            game.StartNextLevel();
        }

        /// <summary>
        /// Background loop that queues GameLoopThreadTick on the UI thread about every 4 ms, then
        /// spins in 1 ms sleeps until that tick clears the flag again, so no more than one tick is
        /// queued at a time.
        /// </summary>
        private void GameLoopThread()
        {
            while (true)
            {
                if (_gameLoopCompleted)
                {
                    System.Threading.Thread.Sleep(4);
                    Dispatcher.BeginInvoke(GameLoopThreadTick);
                }
                while (!_gameLoopCompleted)
                {
                    System.Threading.Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It clears the flag before OnTimer and sets it afterwards so
        /// GameLoopThread waits for the whole update.
        /// </summary>
        private void GameLoopThreadTick()
        {
            _gameLoopCompleted = false;
            OnTimer();
            _gameLoopCompleted = true;
        }

        /// <summary>
        /// Applies a path choice: sets the matching background image and Game.ChosenPath, then the
        /// path's sounds. A value not listed in the switch leaves the background and path unchanged
        /// but still reaches Sounds.SetGamePath.
        /// </summary>
        private void ctlChoosePath_ChosenPathChanged(GamePath chosenPath)
        {
            switch (chosenPath)
            {
                case GamePath.ShockLord:
                    Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl("shockLord");
                    Globals.Game.ChosenPath = GamePath.ShockLord;
                    break;
                case GamePath.Villager:
                    Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl("villager");
                    Globals.Game.ChosenPath = GamePath.Villager;
                    break;
                case GamePath.Druid:
                    Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl("druid");
                    Globals.Game.ChosenPath = GamePath.Druid;
                    break;
                case GamePath.MoonGoddess:
                    Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl("moonGoddess");
                    Globals.Game.ChosenPath = GamePath.MoonGoddess;
                    break;
                case GamePath.OldMan:
                    Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl("santa");
                    Globals.Game.ChosenPath = GamePath.OldMan;
                    break;
            }
            Sounds.SetGamePath(chosenPath);
        }

        /// <summary>
        /// If we have saved user detail, probably we're dealing with a returning user
        /// We log the user in and write a welcome message
        /// </summary>
        private void LoginSavedUserIfAny()
        {
            string email;
            string alias;
            // Calls LoginUser only when Utilities.Web reports a saved email and alias.
            if (Utilities.Web.GetSavedLogin(out email, out alias))
            {
                LoginUser(email, alias);
            }
        
        }

        void timer_Tick(object sender, EventArgs e)
        {
            OnTimer();
        }

        void HighscoreControl_HighscoreDataReadForSlideCompleted(bool slideOnlyScenario)
        {
            Globals.HighscoreSlideControl.Visibility = System.Windows.Visibility.Visible;
            this.animHighscoreSlide.Begin();
        }

        /// <summary>
        /// Runs after a high score has been entered and shown. It goes back to full screen if
        /// needed, hides the table and starts a fresh game.
        /// </summary>
        void HighscoreControl_HighscoreEntryAndDisplayCompleted(bool slideOnlyScenario)
        {
            if (!Application.Current.Host.Content.IsFullScreen)
            {
                Application.Current.Host.Content.IsFullScreen = true;
            }
            Globals.HighscoreControl.Visibility = System.Windows.Visibility.Collapsed;
            this.game.RestartAfterGameOver();
        }

        /// <summary>
        /// Per-frame update. It is skipped when not Playing and splits elapsed time into 1 ms
        /// steps. Bonuses move first, then balls. A step's hit tests run before the next step, so
        /// fast objects cannot pass through bricks or the paddle within one frame. Any exception is
        /// passed to Globals.ReportError rather than escaping the render event.
        /// </summary>
        private void OnTimer()
        {
            try
            {
                DateTime now = DateTime.Now;
                Globals.ApproximateNow = now;

                if (this.game.State != GameState.Playing)
                {
                    // Keeps _lastTime current while not playing, so resuming does not replay the
                    // paused interval as one large step.
                    this._lastTime = now;
                    return;
                }

                double msPassed = (now - this._lastTime).TotalMilliseconds;
                // A frame under 1 ms returns without updating _lastTime, so that time is added to
                // the next frame instead of being lost.
                if (msPassed < 1) return;


                this._lastTime = now;

                // Fractional part of the interval, added to the first sub-step. For 16.7 ms:
                // toAnimate is 0.7 and msPassedInt is 16, so the first step moves 1.7 and fifteen
                // more move 1, 16.7 in total.
                double toAnimate = msPassed - System.Math.Floor(msPassed);

                int msPassedInt = (int)msPassed;

                this.game.UpdateStatesOnTimer(now);

                bool fullLoopExit;

                // handle bonuses falling
                for (int i = this.game.Bonuses.Count - 1; i >= 0; i--)
                {
                    Bonus bonus = this.game.Bonuses[i];
                    fullLoopExit = false;
                    bool firstTime = false;
                    for (int k = 0; k < msPassedInt; k++)
                    {
                        if (!firstTime)
                        {
                            bonus.UpdatePos(1 + toAnimate);
                            firstTime = true;
                        }
                        else
                        {
                            bonus.UpdatePos(1);
                        }
                        HitTestResult result = bonus.HitTestPaddle(this.game.Paddle);
                        if (result == HitTestResult.Paddle)
                        {
                            this.game.Bonuses.Remove(bonus);
                            bonus.RemoveFromScreen();
                            // ReceiveBonus can end the level; fullLoopExit then stops the
                            // remaining bonuses from being processed this frame.
                            this.game.ReceiveBonus(bonus.Contents, bonus.GiftContents, out fullLoopExit);
                            break;
                            //continue foreach
                        }
                        result = bonus.HitTestScreenBottom();
                        if (result == HitTestResult.OutOfScreenBottom)
                        {
                            this.game.Bonuses.Remove(bonus);
                            // Missing a ball-producing bonus or a gift box costs reflex score: 10
                            // more balls counted as received and the lost-bonus penalty counted as
                            // dropped.
                            if ((bonus.Contents == BonusContents.Balls3) || (bonus.Contents == BonusContents.Balls7) || (bonus.Contents == BonusContents.GiftBox))
                            {
                                this.game.BallsReceived += 10;
                                this.game.BallsDropped += Defaults.ReflexLostBonusPenalty;
                            }
                            bonus.RemoveFromScreen();
                            // A missed bonus may have been the last thing the level was waiting
                            // for, so the end-of-level check runs here too.
                            this.game.CheckEndOfLevelAndShowCompletedScreenIfNeeded(false, out fullLoopExit);
                            break;
                            //continue foreach
                        }
                    }
                    if (fullLoopExit)
                    {
                        break;
                    }

                }

                // handle ball falling / paddle hit

                bool muliplierIncrementedOncePerTick = false;
                // Backwards for the same reason as the bonus loop: balls can be removed during
                // iteration.
                for (int i = this.game.Balls.Count - 1; i >= 0; i--)
                {
                    Ball ball = this.game.Balls[i];

                    // Read before this frame's movement so every sub-step uses the same globe-mode
                    // value for the brick tests.
                    bool wasInGlobeModeAndShouldExit = ball.InGlobeModeAndShouldExit;

                    fullLoopExit = false;

                    bool firstTime = false;
                    for (int k = 0; k < msPassedInt; k++)
                    {
                        if (!firstTime)
                        {
                            ball.UpdatePos(this.game.Paddle, 1 + toAnimate);
                            firstTime = true;
                        }
                        else
                        {
                            ball.UpdatePos(this.game.Paddle, 1);
                        }
                        // Brick hits can end the level (fullLoopExit) or remove the ball; both
                        // stop the sub-steps before the paddle test.
                        HitTestResult result = ball.HitTestBricks(this.game, wasInGlobeModeAndShouldExit, out fullLoopExit);
                        if (fullLoopExit)
                        {
                            break; // break from for (ticks)
                        }
                        if (ball.IsRemoved)
                        {
                            break;
                        }
                        // Saved before the paddle test, which may change LastObjectHit, so the
                        // bonuses can tell what the ball hit just before the paddle.
                        BallHit hitType = ball.LastObjectHit;
                        result = ball.HitTestPaddle(this.game.Paddle);
                        if (ball.IsRemoved)
                        {
                            break;
                            // continue foreach (balls)
                        }

                        if (result == HitTestResult.Paddle)
                        {
                            // A ball held by the magnet paddle earns nothing. With 3 balls in
                            // play, a free hit adds 2 to BallsReceived, plus the teleport or
                            // explosion exit bonus if one applies.
                            if ((this.game.Paddle.AttachedBall != ball) && (!muliplierIncrementedOncePerTick))
                            {
                                muliplierIncrementedOncePerTick = true;
                                int ballsNow = this.game.Balls.Count;
                                if (ballsNow > 1)
                                {
                                    this.game.BallsReceived += (ballsNow - 1);
                                }
                                if (hitType == BallHit.BrickTeleport)
                                {
                                    this.game.BallsReceived += Defaults.ReflexTeleportExitDirectHitBonus;
                                }
                                if (hitType == BallHit.BrickExplosion && ball.State == BallState.Normal)
                                {
                                    this.game.BallsReceived += Defaults.ReflexExplosionExitDirectHitBonus;
                                }

                            }
                        }

                        // Walls are tested only when the paddle was not hit in this sub-step.
                        if (result != HitTestResult.Paddle)
                        {
                            result = ball.HitTestWalls();
                            // A ball lost through the bottom rail only records a drop penalty; the
                            // ball is not removed here.
                            if (result == HitTestResult.BottomRail)
                            {
                                this.game.BallDropped(Defaults.ReflexBallDroppedPenalty);
                            }
                            else if (result == HitTestResult.OutOfScreenBottom)
                            {
                                // check the possibility that a ball was removed from the game mid-flight
                                this.game.CheckEndOfLevelAndShowCompletedScreenIfNeeded(true, out fullLoopExit);
                                if (fullLoopExit)
                                {
                                    break;
                                }
                                // The last ball leaving the screen costs a life. The penalty is
                                // recorded only while lives remain, and the whole frame stops
                                // since RemoveLife changes game state.
                                if (this.game.Balls.Count == 1)
                                {
                                    if (this.game.Life > 0)
                                    {
                                        this.game.BallDropped(Defaults.ReflexLastBallDroppedPenalty);
                                    }
                                    this.game.RemoveLife();
                                    fullLoopExit = true;
                                    break;
                                }
                                else
                                {
                                    this.game.Balls.Remove(ball);
                                    // Counted after removal: if one ball now remains, the
                                    // second-to-last penalty applies; otherwise the normal drop
                                    // penalty does.
                                    if (this.game.Balls.Count == 1)
                                    {
                                        this.game.BallDropped(Defaults.Reflex2ndLastBallDroppedPenalty);
                                    }
                                    else 
                                    {
                                        this.game.BallDropped(Defaults.ReflexBallDroppedPenalty);
                                    }
                                    ball.RemoveFromScreen();
                                }
                            }
                        }




                    }
                    // Stops the remaining balls when the level ended or a life was lost during
                    // this ball's steps.
                    if (fullLoopExit)
                    {
                        break;
                    }

                    
                }


            }
            catch (Exception exc)
            {
                Globals.ReportError(exc);
            }
        }

        /// <summary>
        /// Switches to the in-game layout and fits the play field to the screen. Zoom is the
        /// smaller axis ratio so the whole field fits. For example, a 1920×1080 screen with an
        /// 800×600 field gives Zoom min(2.4, 1.8) = 1.8, LeftWallXScreen (1920 − 1440) / 2 = 240
        /// and RightWallXScreen 1680.
        /// </summary>
        private void UpdateOnFullScreen()
        {
            this.panelMainInterface.Visibility = System.Windows.Visibility.Collapsed;
            this.panelGameInterface.Visibility = System.Windows.Visibility.Visible;

            // NaN lets the root stretch to the full-screen size instead of the 640×480 set when
            // leaving full screen.
            this.root.Width = double.NaN;
            this.root.Height = double.NaN;

            Globals.SetScreenResolution(Application.Current.Host.Content.ActualWidth,
                Application.Current.Host.Content.ActualHeight);

            Globals.Zoom = Math.Min(Globals.XResolution / Defaults.XMax,
                Globals.YResolution / Defaults.YMax);

            Globals.LeftWallXScreen = (Globals.XResolution - Globals.Zoom * Defaults.XMax) / 2;
            Globals.RightWallXScreen = Globals.XResolution - Globals.LeftWallXScreen;

            // Wall positions in field units; with the numbers above, LeftWallX is 240 / 1.8 ≈
            // 133.3 and RightWallX is 1680 / 1.8 ≈ 933.3, so field coordinates start at the
            // screen's left edge.
            Globals.LeftWallX = Globals.LeftWallXScreen / Globals.Zoom;
            Globals.RightWallX = Globals.RightWallXScreen / Globals.Zoom;

            // Places each wall image so it ends 2 pixels inside the play field edge on its side.
            this.imageLeftWall.Margin = new Thickness(Globals.LeftWallXScreen - (this.imageLeftWall.Width - 2), 0, 0, 0);
            this.imageRightWall.Margin = new Thickness(0, 0, Globals.LeftWallXScreen - (this.imageRightWall.Width - 2), 0);
            
            if (this._mustInitializeChosenPathBackground)
            {
                _mustInitializeChosenPathBackground = false;
                this.ctlChoosePath_ChosenPathChanged(this.game.ChosenPath);
            }

            if (this.game.State != GameState.Playing)
            {
                // RestartLevel would otherwise change FirstLevelAfterGameOver, so the value is
                // saved and put back.
                var firstLevel = this.game.FirstLevelAfterGameOver;
                this.game.RestartLevel();
                this.game.FirstLevelAfterGameOver = firstLevel;
                this.LayoutRoot.Cursor = Cursors.Arrow;
            }
            else
            {
                // The cursor is hidden only while playing; in every other state it shows as an
                // arrow.
                this.LayoutRoot.Cursor = Cursors.None;
            }
        }
        
        private void root_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the game state in step with full screen: entering resumes and rescales, leaving
        /// pauses and shows the 640×480 menu. Globals.IgnoreFullScreenChangeOnce makes a single
        /// change skip all of this and is cleared when used.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            // if game was paused, and full-screen window was dismissed, try to resume game
            if (Globals.IgnoreFullScreenChangeOnce)
            {
                Globals.IgnoreFullScreenChangeOnce = false;
                return;
            }

            if (Application.Current.Host.Content.IsFullScreen)
            {
                // restore time - because balls must have flown in total freedom
                // while the screen was paused
                if (this.game.State == GameState.Paused)
                {
                    // Resetting _lastTime before resuming prevents OnTimer from simulating the
                    // whole time spent outside full screen as one frame.
                    this._lastTime = DateTime.Now;
                    this.game.State = GameState.Playing;

                    foreach (Ball ball in this.game.Balls)
                    {
                        // Balls and bonuses refresh their velocity animations when play resumes
                        // after a pause.
                        ball.UpdateVelocityAnimation();
                    }
                    foreach (Bonus bonus in this.game.Bonuses)
                    {
                        bonus.UpdateVelocityAnimation();
                    }
                }

                if (this.game.State == GameState.NotStarted)
                {
                    // The high-score slide is shown only before play starts and only when the path
                    // chooser is not open.
                    if (Globals.ChoosePathControl.IsChoosing == false)
                    {
                        Globals.HighscoreSlideControl.ShowHighscoreSlide();
                    }
                }
                
                
                UpdateOnFullScreen();
            }
            else
            {
                if (this.game.State == GameState.Playing)
                {
                    this.game.State = GameState.Paused;
                }

                Globals.HighscoreControl.Visibility = System.Windows.Visibility.Collapsed;

                this.LayoutRoot.Cursor = Cursors.Arrow;
                this.panelMainInterface.Visibility = System.Windows.Visibility.Visible;
                this.panelGameInterface.Visibility = System.Windows.Visibility.Collapsed;
                this.root.Width = 640;
                this.root.Height = 480;

                Globals.HighscoreSlideControl.Visibility = System.Windows.Visibility.Collapsed;
                // btnPlay_Click checks for this exact "Continue" text to tell a resumed game from
                // a new one.
                btnPlay.Text = "Continue";

            }
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Starts or resumes play. The path chooser is shown for a new game or a pending code jump,
        /// but not for a plain "Continue". A pending jump is applied once, with its lives if set
        /// and a cleared score, and then reset to -1.
        /// </summary>
        private void btnPlay_Click()
        {
            if (this._chooseCodeApplied)
            {
                this.ctlChoosePath.Visibility = System.Windows.Visibility.Visible;
                this.ctlSkillShop.Visibility = System.Windows.Visibility.Visible;
            }
            HideTypeSecretCodePanel();

            if ((_jumpToLevel >= 0)  || btnPlay.Text != "Continue")
            {
                
                Globals.ChoosePathControl.Show();
            }

            Application.Current.Host.Content.IsFullScreen = true;
            this.btnRestart.Visibility = System.Windows.Visibility.Visible;

            if (_jumpToLevel >= 0)
            {
                if (_jumpToLives >= 0)
                {
                    game.Life = _jumpToLives;
                }
                game.ClearScore();
                game.StartLevel(_jumpToLevel);
                _jumpToLevel = -1;
                _jumpToLives = -1;
            }
            else
            {
                // Without a jump, only a finished game restarts; a paused game is left to
                // Content_FullScreenChanged, which resumes it when full screen begins.
                if (game.State == GameState.GameOver)
                {
                    game.RestartAfterGameOver();
                }
            }
            // Refreshes the code shown for the level and lives the game now starts from.
            Globals.UpdateStartLevelSecretCodeInfo(game.CurrentLevelIndex, game.Life);
        }

        /// <summary>
        /// Like btnPlay_Click, but it always shows the path chooser and restarts even if the game
        /// has not ended.
        /// </summary>
        private void btnRestart_Click()
        {
            HideTypeSecretCodePanel();
            Globals.ChoosePathControl.Show();

            Application.Current.Host.Content.IsFullScreen = true;
            if (_jumpToLevel >= 0)
            {
                if (_jumpToLives >= 0)
                {
                    game.Life = _jumpToLives;
                }
                game.ClearScore();
                game.StartLevel(_jumpToLevel);
                _jumpToLevel = -1;
                _jumpToLives = -1;
            }
            else
            {
                game.RestartAfterGameOver();
            }

            Globals.UpdateStartLevelSecretCodeInfo(game.CurrentLevelIndex, game.Life);
        }

        private void btnTopScore_Click()
        {
            Globals.HighscoreReportControl.ShowScore(false);
        }

        private void btnInfo_Click()
        {
            Globals.InstructionsControl.Show();
        }

        /// <summary>
        /// A click starts the game when it has not started. During play, a magnet paddle releases
        /// its held balls and a weapon paddle fires. Paused and game-over states ignore the click
        /// apart from recording the button state.
        /// </summary>
        private void canvasTopmost_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Globals.IsLeftMouseButtonDown = true;
            switch (this.game.State)
            {
                case GameState.NotStarted:
                    this.game.BeginPlaying();
                    break;
                case GameState.GameOver:
                    break;
                case GameState.Paused:
                    break;
                case GameState.Playing:
                    if (this.game.Paddle.State == PaddleState.Magnet)
                    {
                        this.game.ReleaseMagnetizedBalls();
                    }
                    else
                    if (this.game.Paddle.State == PaddleState.Weapon)
                    {
                        bool loopExit;
                        game.Fire(out loopExit);
                    }
                    break;
            }
        }

        private void root_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.game.State == GameState.Paused)
            {
                return;
            }
            switch (this.game.State)
            {
                case GameState.NotStarted:
                case GameState.Playing:
                case GameState.GameOver:
                    Point pMove = e.GetPosition(null);
                    // Centres the paddle under the cursor: screen X over Zoom gives field units,
                    // minus half the paddle width. With Zoom 1.8, a cursor at X 900 aims at 500.
                    this.game.Paddle.MoveTo(pMove.X / Globals.Zoom - this.game.Paddle.Width / 2);
                    
                    break;
                case GameState.Paused:
                    break;
            }
        }


        private void canvasTopmost_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Globals.IsLeftMouseButtonDown = false;
        }

        private void animHighscoreSlide_Completed(object sender, EventArgs e)
        {
            Globals.HighscoreSlideControl.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void tbRestart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void ColorAnimatedRect_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!_animTopLineStarted)
            {
                _animTopLineStarted = true;
            }
        }

        private void ColorAnimatedRect_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!_isSignUpMode)
            {
            }
        }

        private void hyperlinkTop_MouseEnter(object sender, MouseEventArgs e)
        {
            ColorAnimatedRect_MouseEnter(sender, e);
        }

        private void hyperlinkTop_MouseLeave(object sender, MouseEventArgs e)
        {
            ColorAnimatedRect_MouseLeave(sender, e);
        }

        /// <summary>
        /// Sign-up is a two-step reveal: the top line expands first, and
        /// animExpandTopLine_Completed shows the sign-up control because _isSignUpMode is set.
        /// </summary>
        private void signUp_Click(object sender, RoutedEventArgs e)
        {
            _isSignUpMode = true;
            // Top-line links are disabled while a panel is open; SignUp_Completed and
            // Login_Completed enable them again.
            this.panelTopLine.IsHitTestVisible = false;
            this.ctlSignUp.ResetControl();
            this.animExpandTopLine.Begin();
        }

        private void SignUp_Completed(SignUp.ControlResult result)
        {
            _isSignUpMode = false;
            this.panelTopLine.IsHitTestVisible = true;
            this.ctlSignUp.Visibility = System.Windows.Visibility.Collapsed;
            this.animCollapseTopLine.Begin();
            
            // A successful sign-up logs the new user in directly and hides the login reminder.
            if (result.Outcome == SignUp.ControlOutcome.SignedUp)
            {
                this.panelLoginReminder.Opacity = 0;
                this.panelLoginReminder.IsHitTestVisible = false;
                LoginUser(result.Email, result.Alias);
            }

        }

        private void animExpandTopLine_Completed(object sender, EventArgs e)
        {
            if (this._isSignUpMode)
            {
                this.ctlSignUp.Visibility = System.Windows.Visibility.Visible;
            }
            if (this._isLoginMode)
            {
                this.ctlLogin.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// The same link logs out a logged-in user; otherwise it opens the login panel through the
        /// same expand animation as sign-up.
        /// </summary>
        private void login_Click(object sender, RoutedEventArgs e)
        {
            if (Globals.CurrentUser.IsLoggedIn)
            {
                Logout();
            }
            else
            {

                this.panelLoginReminder.Opacity = 0;
                this.panelLoginReminder.IsHitTestVisible = false;
                _isLoginMode = true;
                this.panelTopLine.IsHitTestVisible = false;
                this.ctlLogin.ResetControl();
                this.animExpandTopLine.Begin();
            }
        }

        private void Login_Completed(Login.ControlResult result)
        {
            _isLoginMode = false;
            this.panelTopLine.IsHitTestVisible = true;
            this.ctlLogin.Visibility = System.Windows.Visibility.Collapsed;

            switch (result.Outcome)
            {
                case Login.ControlOutcome.LoggedIn:
                    LoginUser(result.Email, result.Alias);
                    this.animCollapseTopLine.Begin();
                    break;
                case Login.ControlOutcome.Cancelled:
                    this.animCollapseTopLine.Begin();
                    break;

                // The top line is already expanded, so the sign-up control is shown directly and
                // the collapse animation is not started.
                case Login.ControlOutcome.SignUpRequested:
                    _isSignUpMode = true;
                    this.panelTopLine.IsHitTestVisible = false;
                    this.ctlSignUp.ResetControl();
                    this.ctlSignUp.Visibility = System.Windows.Visibility.Visible;
                    break;
            }

        }

        /// <summary>
        /// Stores the user in Globals.CurrentUser, saves the login and updates the welcome text.
        /// Pending code jumps are dropped and the game restarts. The restart is skipped while game
        /// is null, which is the case during the constructor's saved-login call.
        /// </summary>
        private void LoginUser(string email, string alias)
        {
            Globals.CurrentUser.Email = email;
            Globals.CurrentUser.Alias = alias;
            Shock.Utilities.Web.SaveLogin(email, alias);

            this.textWelcome.Text = string.Format("Welcome {0}", alias);
            this.textWelcome.Visibility = System.Windows.Visibility.Visible;
            this.linkLogin.Content = "Logout";
            _jumpToLevel = -1;
            _jumpToLives = -1;
            if (this.game != null)
            {
                this.game.RestartAfterGameOver();
                Globals.UpdateStartLevelSecretCodeInfo(game.CurrentLevelIndex, game.Life);
                
            }
        }

        /// <summary>
        /// Clears the user and saved login, hides the code panel and its message, and resets the
        /// shown start code to level 0 with 0 lives.
        /// </summary>
        private void Logout()
        {
            Globals.CurrentUser.Email = string.Empty;
            Globals.CurrentUser.Alias = string.Empty;
            Shock.Utilities.Web.DeleteSavedLogin();

            this.textWelcome.Visibility = System.Windows.Visibility.Collapsed;
            this.linkLogin.Content = "Login";
            HideTypeSecretCodePanel();
            SetSecretCodeInfo(string.Empty);
            Globals.UpdateStartLevelSecretCodeInfo(0, 0);
            
        }

        private void HideTypeSecretCodePanel()
        {
            this.panelTypeSecretCode.Opacity = 0;
            this.panelTypeSecretCode.IsHitTestVisible = false;
            this.panelCodeInformation.Opacity = 0;
        }

        /// <summary>
        /// Secret codes need a login. A logged-out user sees the login reminder instead; otherwise
        /// the entry panel opens and any text already typed is checked at once.
        /// </summary>
        private void btnSecretCode_Click() 
        {
            if (!Globals.CurrentUser.IsLoggedIn)
            {
                this.animDisplayLoginReminder.Begin();
                this.panelLoginReminder.IsHitTestVisible = true;
                return;
            }
            
            this.animDisplaySecretCodeEntry.Begin();
            this.textSecretCode.Focus();
            this.panelTypeSecretCode.IsHitTestVisible = true;
            CheckForValidSecretCode();
        }

        private void codeEnter_Click(object sender, RoutedEventArgs e)
        {
            // The user may have logged out while the panel stayed open, so the panel is hidden
            // rather than the code checked.
            if (!Globals.CurrentUser.IsLoggedIn)
            {
                HideTypeSecretCodePanel();
                return;
            }

            CheckForValidSecretCode();
        }

        /// <summary>
        /// An empty or null message hides the information panel; any other text shows it.
        /// </summary>
        private void SetSecretCodeInfo(string info)
        {
            if (string.IsNullOrEmpty(info))
            {
                this.panelCodeInformation.Opacity = 0;
            }
            else
            {
                this.panelCodeInformation.Opacity = 1;
                this.textCodeInformation.Text = info;
            }
        }

        private void textSecretCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckForValidSecretCode();
        }

        /// <summary>
        /// Runs on every edit. "CHOOSE" in any letter case enables path choice and returns before
        /// clearing a pending jump. Any other text clears the jump, then accepts a decoded code
        /// only if its level is within the loaded levels and lives is 0 to 100. The message shows
        /// the level counted from 1, so a decoded level 0 reads "Level 1".
        /// </summary>
        private void CheckForValidSecretCode()
        {
            int level;
            int lives;
            var code = this.textSecretCode.Text.ToUpper();
            if (code == "CHOOSE")
            {
                this._chooseCodeApplied = true;
                SetSecretCodeInfo("Path choice enabled");
                return;
            }

            _jumpToLevel = -1;
            _jumpToLives = -1;

            if (Globals.RetrieveLevelInfo(code, out level, out lives))
            {
                if (level < 0 || level >= Globals.Levels.Count || lives < 0 || lives > 100)
                {
                    SetSecretCodeInfo(string.Empty);
                    return;
                }
                _jumpToLevel = level;
                _jumpToLives = lives;
                SetSecretCodeInfo(string.Format("Level {0}", level + 1));
                return;
            }
            SetSecretCodeInfo(string.Empty);
        }

        private void animLevelFadeOut_Completed(object sender, EventArgs e)
        {
            Globals.PanelTexts.Visibility = System.Windows.Visibility.Collapsed;
            
        }

        /// <summary>
        /// If the shield was enabled again while its disappear animation ran, it is shown again
        /// instead of hidden.
        /// </summary>
        private void animRailDisappear_Completed(object sender, EventArgs e)
        {
            if (this.game.IsEssenceShieldEnabled)
            {
                Effects.ShowEssenceShield();
                return;
            }

            Globals.ImageEssenceShieldEffect.Visibility = System.Windows.Visibility.Collapsed;
            Globals.ImageEssenceShieldRail.Visibility = System.Windows.Visibility.Collapsed;

        }

        /// <summary>
        /// Same rule as the shield: a wall enabled again during its disappear animation is shown
        /// again.
        /// </summary>
        private void animWallDisappear_Completed(object sender, EventArgs e)
        {
            if (this.game.IsVillagerWallEnabled)
            {
                Effects.ShowVillagerWall();
                return;
            }
            Globals.ImageWall.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles music, with the strikethrough line marking the off state.
        /// </summary>
        private void panelMusic_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Sounds.MusicOn)
            {
                Sounds.MusicOn = false;
                lineMusicStrikethrough.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                Sounds.MusicOn = true;
                lineMusicStrikethrough.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
