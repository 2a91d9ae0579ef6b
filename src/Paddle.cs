/*
 * Keeps a paddle's horizontal position and width in play-area units and mirrors them onto one WPF
 * panel per paddle state under a shared root element. Positions are clamped between the walls and
 * scaled by Globals.Zoom on the canvas, and an attached ball is shifted by the same distance.
 * Width changes keep the paddle centered and then stretch the middle piece of every panel between
 * its end pieces, whose widths depend on State.
 */
using System.Windows.Controls;
using System.Windows;

namespace Shock
{
    class Paddle
    {
        private UIElement _root;
        /// <summary>
        /// Indexed by casting PaddleState to int, so the panel order must follow the enum values;
        /// each panel is expected to hold the left, middle and right pieces as children 0, 1 and 2.
        /// </summary>
        private Panel[] _states;
        private PaddleState _state;
        private double _posX;

        public PaddleState State
        {
            get { return _state; }
            set 
            {
                // Returning early matters because with equal values the next two lines would show
                // the panel and then collapse that same panel.
                if (_state == value)
                    return;

                _states[(int)value].Visibility = Visibility.Visible;
                _states[(int)_state].Visibility = Visibility.Collapsed;
                _state = value;
                this.SetWidthOnControls(_width);
            }
        }

        private Ball _attachedBall = null;
        public Ball AttachedBall
        {
            get { return _attachedBall; }
            set { _attachedBall = value; }
        }

        public double PosX
        {
            get { return _posX; }
        }
        
        private double _width;

        public double Width
        {
            get { return _width; }
        }

        private double PaddingForImages = 10;

        /// <summary>
        /// The panels must be ordered Normal, Magnet, Weapon to match the enum values.
        /// </summary>
        public Paddle(UIElement paddle, params Panel[] states)
        {
            _root = paddle;
            _states = states;

            ResetToDefault();
        }

        public void ResetToDefault()
        {
            this.State = PaddleState.Normal;
            this.AttachedBall = null;
            PosYCurrZoom = Globals.YResolution - Defaults.PaddleHeight - Globals.PlayAreaYOffset;
            _width = Defaults.PaddleWidth;
			this.SetWidthOnControls(_width);
        }

        public void MoveBy(double offset)
        {
            this.MoveTo(_posX + offset);
        }

        public void MoveTo(double xPos)
        {
            double oldPosition = _posX;
            _posX = xPos;
            if (_posX < Defaults.PaddleSideMargin + Globals.LeftWallX)
            {
                _posX = Defaults.PaddleSideMargin + Globals.LeftWallX;
            }
            if (_posX > Globals.RightWallX - Defaults.PaddleSideMargin - Width)
            {
                _posX = Globals.RightWallX - Defaults.PaddleSideMargin - Width;
            }
            // oldPosition now holds the distance actually moved after clamping, e.g. starting at
            // 100 with an offset of 30 but a limit of 120 it becomes 20, and only that is applied
            // to the ball.
            oldPosition = _posX - oldPosition;

            // The root is drawn PaddingForImages screen pixels left of the logical edge, which
            // matches the two paddings added to the middle width in SetWidthOnControls.
            Canvas.SetLeft(_root, _posX * Globals.Zoom - PaddingForImages);

            if (AttachedBall != null)
            {
                // Move the ball with it
                AttachedBall.PosScreen = new Point(AttachedBall.PosScreen.X + oldPosition * Globals.Zoom, AttachedBall.PosScreen.Y);
            }
        }

        public void MoveLeft(double offset)
        {
            this.MoveBy(-offset);
        }

        public void MoveRight(double offset)
        {
            this.MoveBy(offset);
        }

        public void IncreaseWidth()
        {
            double oldWidth = _width;
            _width += Defaults.PaddleWidthIncrement;
            if (_width > Defaults.PaddleMaxWidth)
                _width = Defaults.PaddleMaxWidth;
            // Moving by half the width change keeps the center in place, e.g. growing by 20 moves
            // left by 10; MoveTo then re-clamps against the new width.
            this.MoveBy((oldWidth - _width) / 2);
            this.SetWidthOnControls(_width);
        }

        public void DecreaseWidth()
        {
            double oldWidth = _width;
            _width -= Defaults.PaddleWidthIncrement;
            if (_width < Defaults.PaddleMinWidth)
                _width = Defaults.PaddleMinWidth;
            this.MoveBy((oldWidth - _width) / 2);
            this.SetWidthOnControls(_width);
        }

        /// <summary>
        /// Only (re)sets all control's widths to the current paddle width
        /// </summary>
        public void UpdateWidthForNewResolution()
        {
            SetWidthOnControls(this.Width);
        }

        /// <summary>
        /// Sets all control's widths to the specified one
        /// </summary>
        private void SetWidthOnControls(double newWidth)
        {
            double staticLeftWidth;
            double staticRightWidth;

            switch(this._state)
            {
                case PaddleState.Weapon:
                    staticLeftWidth = 53;
                    staticRightWidth = Defaults.PaddlePaddingImageWidthScreen;
                    break;
                case PaddleState.Normal:
                default:
                    staticLeftWidth = Defaults.PaddlePaddingImageWidthScreen;
                    staticRightWidth = Defaults.PaddlePaddingImageWidthScreen;
                    break;
            }

            // With width 100, zoom 1, end pieces of 20 each and padding 10, the middle is 100 - 40
            // + 20 = 80 and the right piece starts at 80 + 20 = 100.
            double middlePartWidth = (newWidth) * Globals.Zoom - staticLeftWidth - staticRightWidth + PaddingForImages * 2;
            if (middlePartWidth < 0)
            {
                middlePartWidth = 0;
            }
            double rightPartPos = middlePartWidth + staticLeftWidth;
            // The half pixel is added after rightPartPos is fixed, so the middle piece overlaps
            // the right piece slightly instead of pushing it.
            middlePartWidth += 0.5;

            // Hidden panels are sized too, but with the current state's end-piece widths.
            foreach (Panel state in this._states)
            {
                (state.Children[1] as FrameworkElement).Width = middlePartWidth;
                Canvas.SetLeft(state.Children[2], rightPartPos);
            }
        }

        /// <summary>
        /// Computed once from Globals when the type initializes and recomputed by ResetToDefault.
        /// </summary>
        public static double PosYCurrZoom = Globals.YResolution - Defaults.PaddleHeight - Globals.PlayAreaYOffset;
    }
}
