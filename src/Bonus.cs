/*
 * Models one falling bonus pickup. The constructor centres a 64x64 image on a screen point in the
 * shared bonus panel. It also builds a single storyboard that fades the image in and slides it
 * down. StartMoving and StopMoving run that storyboard, and UpdatePos moves the logical centre
 * PosScreen by elapsed time so the paddle and screen-bottom hit tests can use it.
 * UpdateVelocityAnimation re-places the image from PosScreen and recomputes the slide, for example
 * after a zoom change. RemoveFromScreen clears the image and storyboard that the movement methods
 * rely on, so it must be the last of those calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Shock
{
    class Bonus
    {

        /// <summary>
        /// Length of the slide animation in milliseconds. The slide distance is speed times this
        /// length, so the animation keeps the same rate UpdatePos uses. At zoom 1 the image moves
        /// 0.15 × 100000 = 15000 pixels over 100 seconds.
        /// </summary>
        static private double _msec = 100000;
        /// <summary>
        /// Centre of the bonus in screen pixels, not its top-left corner. Inside this class only
        /// UpdatePos moves it after construction, so it follows the animation only while UpdatePos
        /// is fed real elapsed time.
        /// </summary>
        public Point PosScreen;
        public BonusContents Contents;
        public BonusContents GiftContents = BonusContents.None;
        private Storyboard _storyboard;
        private DoubleAnimation _animY;
        private Duration _duration = new Duration(TimeSpan.FromMilliseconds(_msec));
        private Duration _durationAppearAnim = TimeSpan.FromSeconds(0.5);
        private Image _bonus;
        /// <summary>
        /// Records whether the storyboard is running, so UpdateVelocityAnimation restarts it only
        /// if it was running before.
        /// </summary>
        private bool _isMoving = false;

        /// <summary>
        /// </summary>
        /// <param name="posScreenX">in screen coordinates</param>
        /// <param name="posScreenY">in screen coordinates</param>
        public Bonus(double posScreenX, double posScreenY, BonusContents contents,BonusContents giftContents)
        {
            // The panel must exist first, because Create adds the image to it during construction.
            if (Globals.PanelBonus == null)
            {
                throw new ArgumentNullException("PanelBonus");
            }
            Contents = contents;
            GiftContents = giftContents;
            PosScreen.X = posScreenX;
            PosScreen.Y = posScreenY;
            Create();
        }

        private void Create()
        {
            // Prevents a second image from being added to the panel for the same bonus.
            if (_bonus != null)
            {
                throw new ArgumentException("Should not call Bonus.Create() more than once"); 
            }
            _bonus = new Image();
            // Caches the rendered image as a bitmap, so the moving and fading image need not be
            // redrawn from its source each frame.
            _bonus.CacheMode = new BitmapCache();
            _bonus.Source = new BitmapImage(Defaults.GetBonusUri(Contents));
            _bonus.Width = Defaults.BonusWidth;
            _bonus.Height = Defaults.BonusHeight;
            // The image never takes mouse input. Collisions come from PosScreen, not from WPF hit
            // testing.
            _bonus.IsHitTestVisible = false;
            Globals.PanelBonus.Children.Add(_bonus);
            // Canvas positions set the top-left corner, so the centre is shifted by half the size.
            // A centre of (512, 300) puts the image at (480, 268).
            Canvas.SetLeft(_bonus, PosScreen.X - Defaults.BonusWidth / 2);
            Canvas.SetTop(_bonus, PosScreen.Y - Defaults.BonusHeight / 2);

            _animY = new DoubleAnimation();
            _animY.Duration = _duration;
            // By is relative, so the slide starts from whatever Canvas.Top holds when the
            // storyboard begins.
            _animY.By = Defaults.BonusSpeed * _msec * Globals.Zoom;

            DoubleAnimation appearAnimation = new DoubleAnimation();
            appearAnimation.Duration = _durationAppearAnim;
            appearAnimation.From = 0;
            appearAnimation.To = 1;

            // The fade raises opacity from 0 to 1 over half a second. It sits in the same
            // storyboard as the slide, so Begin and Stop control both.
            Storyboard.SetTarget(appearAnimation, _bonus);
            Storyboard.SetTargetProperty(appearAnimation, Globals.PathOpacity);

            _storyboard = new Storyboard();
            _storyboard.Children.Add(_animY);
            _storyboard.Children.Add(appearAnimation);
            Storyboard.SetTarget(_animY, _bonus);
            Storyboard.SetTargetProperty(_animY, Globals.PathCanvasTop);
        }

        public void UpdateVelocityAnimation()
        {
            // The storyboard is stopped before the image is re-placed, so the new top and the new
            // By take effect when Begin runs again. Restarting also replays the fade-in from zero
            // opacity.
            if (_isMoving)
                _storyboard.Stop();
            Canvas.SetLeft(_bonus, PosScreen.X - Defaults.BonusWidth / 2);
            Canvas.SetTop(_bonus, PosScreen.Y - Defaults.BonusHeight / 2);
            _animY.By = Defaults.BonusSpeed * _msec* Globals.Zoom;
            if (_isMoving)
                _storyboard.Begin();
        }

        public void StartMoving()
        {
            _storyboard.Begin();
            _isMoving = true;
        }

        public void StopMoving()
        {
            _storyboard.Stop();
            _isMoving = false;
        }

        /// <summary>
        /// Uses the same rate as the animation: 10 ms at zoom 1 adds 0.15 × 10 = 1.5 pixels to the
        /// centre's Y.
        /// </summary>
        public void UpdatePos(double elapsedTimeMsec)
        {
            PosScreen.Y += Defaults.BonusSpeed * elapsedTimeMsec* Globals.Zoom;
        }

        /// <summary>
        /// Removes the image from the panel and clears both fields. Afterwards StartMoving,
        /// StopMoving and UpdateVelocityAnimation cannot be used, while both hit tests still work
        /// from PosScreen.
        /// </summary>
        public void RemoveFromScreen()
        {
            Globals.PanelBonus.Children.Remove(_bonus);
            _storyboard = null;
            _bonus = null;
        }

        public HitTestResult HitTestPaddle(Paddle paddle) 
        {
            // The paddle's PosX and Width are in design units, so zoom scales them to screen
            // pixels. The bonus centre must lie inside that span, inclusive. It must also lie from
            // 20 pixels above to 25 pixels below the paddle's zoomed Y.
            double paddleLeft = paddle.PosX * Globals.Zoom;
            double paddleRight = (paddle.PosX + paddle.Width) * Globals.Zoom;
            if (PosScreen.X < paddleLeft ||
                PosScreen.X > paddleRight ||
                PosScreen.Y < Paddle.PosYCurrZoom - 20 ||
                PosScreen.Y > Paddle.PosYCurrZoom + 25)
                return HitTestResult.None;
            else 
                return HitTestResult.Paddle;
        }

        public HitTestResult HitTestScreenBottom()
        {
            // Fires only once the image's top edge reaches the bottom. With YResolution 768, the
            // centre must be at 800 or more.
            if (PosScreen.Y - Defaults.BonusHeight / 2 >= Globals.YResolution)
                return HitTestResult.OutOfScreenBottom;
            else
                return HitTestResult.None;
        }
    }
}
