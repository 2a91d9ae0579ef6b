/*
 * Models one ball of a brick-breaking game drawn in WPF. It holds the ball's screen position,
 * direction, speed, radius and look, and it bounces the ball off bricks, the paddle and the walls.
 * Two position paths run side by side. UpdatePos advances _posScreen by hand for hit testing,
 * while a long DoubleAnimation storyboard slides the XAML ball panel across the Canvas.
 * UpdateVelocityAnimation restarts that storyboard from _posScreen whenever speed, direction or
 * radius changes. Teleport bricks use a second storyboard that pulls the ball into the brick; when
 * it completes, the ball appears at another teleport brick. After RemoveFromScreen nulls the
 * storyboard, IsRemoved turns true and the visual-touching members return early.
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
using System.Windows.Markup;

namespace Shock
{
    /// <summary>
    /// One ball and its visual tree: a panel loaded from Defaults.XamlBalls, a movement storyboard
    /// and a teleport-entry storyboard, both registered in Globals.PanelRoot.Resources while the
    /// ball is live.
    /// </summary>
    internal class Ball
    {
        //
        // Public properties.
        //

        public Point PosScreen
        {
            get { return _posScreen; }
            // Moves only the simulated center and the panel's base Canvas position. The movement
            // storyboard is not stopped here, so while it runs the drawn position follows the
            // animation rather than this value.
            set
            {
                _posScreen = value;
                if (IsRemoved)
                    return;
                // The panel's top-left is the center minus the radius minus half the padding; with
                // RadiusScreen 10 the panel's left edge is X - 10 - 17 = X - 27.
                Canvas.SetLeft(_balls, _posScreen.X - RadiusScreen - _ballPaddingForViewDiv2);
                Canvas.SetTop(_balls, _posScreen.Y - RadiusScreen - _ballPaddingForViewDiv2);
                // No need to recreate animation.
            }
        }
        /// <summary>
        /// The components are multiplied by Speed in UpdatePos and the animation. Code in this
        /// class fills the direction from sin/cos pairs or normalizes it, so it has length 1 after
        /// any bounce.
        /// </summary>
        public Point Direction
        {
            get { return _direction; }
            set
            {
                // Writes the field, then rebuilds the animation's By values from the new direction
                // at the current speed.
                _direction = value;
                UpdateVelocityAnimation();
            }
        }
        public double Radius // This radius only refers to physical
                             // radious, no transformation applied.
        {
            // Converts back from screen units; with Zoom 2 and RadiusScreen 20 this returns 10.
            get { return RadiusScreen / Globals.Zoom; }
            set { RadiusScreen = value * Globals.Zoom; }
        }
        public double RadiusScreen
        {
            get { return _radiusScreen; }
            // Clamps to the physical limits scaled by zoom, resizes the panel to the diameter plus
            // padding, shifts the center by the change in radius and rebuilds the animation.
            set
            {
                // delta holds the old radius here and becomes new minus old after clamping; on the
                // first call the old radius is 0, so delta is the whole radius.
                double delta = _radiusScreen;
                _radiusScreen = value;

                // MinRadius and MaxRadius are just physical values.
                // They are not screen values.
                if (_radiusScreen < Defaults.BallMinRadius * Globals.Zoom)
                {
                    // Example: with BallMinRadius 5 and Zoom 2, a requested 6 becomes 10.
                    _radiusScreen = Defaults.BallMinRadius * Globals.Zoom;
                }
                if (_radiusScreen > Defaults.BallMaxRadius * Globals.Zoom)
                {
                    _radiusScreen = Defaults.BallMaxRadius * Globals.Zoom;
                }
                // Now _radiusScreen contains (possibly limited) new state.

                delta = _radiusScreen - delta;
                // The padding is split evenly around the ball, which is why positioning code
                // subtracts _ballPaddingForViewDiv2.
                _balls.Width  = _radiusScreen * 2 + _ballPaddingForView;
                _balls.Height = _radiusScreen * 2 + _ballPaddingForView;
                // The center moves up and left by delta: growing from 10 to 12 moves it by (-2,
                // -2). CreateBall and ResetToDefault set PosScreen right after Radius, which
                // replaces this shifted value.
                _posScreen.X -= delta;
                _posScreen.Y -= delta;
                // Also re-places the panel on the Canvas from the shifted _posScreen, because the
                // two lines above changed the center without moving the panel.
                UpdateVelocityAnimation();
            }
        }
        public double Speed
        {
            get { return _speed; }
            // Clamped to [BallMinSpeed, BallMaxSpeed]. Because every bounce adds or subtracts
            // BallSpeedIncrementPerHit through this setter, the speed stays inside that range
            // however many hits happen.
            set
            {
                _speed = value;
                // Example: with a minimum of 0.2, a request of 0.1 stores 0.2, and then the
                // animation is rebuilt with 0.2.
                if (_speed < Defaults.BallMinSpeed) _speed = Defaults.BallMinSpeed;
                if (_speed > Defaults.BallMaxSpeed) _speed = Defaults.BallMaxSpeed;
                UpdateVelocityAnimation();
            }
        }
        /// <summary>
        /// Set by every hit handler; HitTestWalls reads it to avoid bouncing twice off the villager
        /// wall in a row.
        /// </summary>
        public BallHit LastObjectHit { get { return _lastObjectHit; } }
        public bool IsInGlobeMode
        {
            get { return _isInGlobeMode; }
            // Switching on shows the globe images and plays the start halo. Switching off plays
            // the end halo, and _animEndHalo_Completed hides the images.
            set
            {
                // Runs before the equality check, so setting true while already in globe mode
                // restarts the globe timer and lengthens the mode.
                if (value)
                {
                    _globeLightningStartTime = DateTime.Now;
                }
                if (_isInGlobeMode == value) return;
                // _isInGlobeMode still holds the old value here, so this branch is the
                // true-to-false change.
                if (_isInGlobeMode)
                {
                    _animEndHalo.Begin();
                }
                else
                {
                    _ballGlobeAbove.Visibility = Visibility.Visible;
                    _ballGlobeBelow.Visibility = Visibility.Visible;
                    _animStartHalo.Begin();
                }
                _isInGlobeMode = value;
            }
        }

        /// <summary>
        /// HitTestBricks takes this value from its caller as inGlobeModeAndShouldExitCached rather
        /// than reading the property itself.
        /// </summary>
        public bool InGlobeModeAndShouldExit
        {
            get
            {
                if (!_isInGlobeMode)
                    return false;
                // True once GlobeLightningTime has passed since the last time IsInGlobeMode was
                // set to true.
                return DateTime.Now - _globeLightningStartTime > Defaults.RPG.GlobeLightningTime;
            }
        }

        public BallState State
        {
            get
            {
                return _state;
            }
            // Shows exactly one of the four ball images for each known state. Setting the current
            // state again does nothing; a value outside the four cases is stored but leaves the
            // images unchanged.
            set
            {
                if (_state == value)
                    return;
                _state = value;
                switch (_state)
                {
                    case BallState.Normal:
                        _ballNormal.Visibility = Visibility.Visible;
                        _ballPlasma.Visibility = Visibility.Collapsed;
                        _ballFire.Visibility   = Visibility.Collapsed;
                        _ballSnow.Visibility   = Visibility.Collapsed;
                        break;

                    case BallState.Plasma:
                        _ballNormal.Visibility = Visibility.Collapsed;
                        _ballPlasma.Visibility = Visibility.Visible;
                        _ballFire.Visibility   = Visibility.Collapsed;
                        _ballSnow.Visibility   = Visibility.Collapsed;
                        break;

                    case BallState.Fire:
                        _ballNormal.Visibility = Visibility.Collapsed;
                        _ballPlasma.Visibility = Visibility.Collapsed;
                        _ballFire.Visibility   = Visibility.Visible;
                        _ballSnow.Visibility   = Visibility.Collapsed;
                        break;

                    case BallState.Snow:
                        _ballNormal.Visibility = Visibility.Collapsed;
                        _ballPlasma.Visibility = Visibility.Collapsed;
                        _ballFire.Visibility = Visibility.Collapsed;
                        _ballSnow.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        /// <summary>
        /// EnteringTeleport makes UpdatePos and HitTestBricks skip the ball until
        /// TeleportEntry_Completed sets it back to Moving.
        /// </summary>
        public BallTransitionState TransitionState = BallTransitionState.Moving;

        //
        // Private properties.
        //

        private Point _posScreen;
        private Point _direction;
        private double _radiusScreen;
        private double _speed; // In pixel per millisecond.
        /// <summary>
        /// The speed saved before an explosion bounce forced maximum speed; -1 means nothing is
        /// pending. The next normal hit puts it back as the ball's speed.
        /// </summary>
        private double _speedOnHit = -1;
        private BallState _state;
        private BallHit _lastObjectHit = BallHit.None;
        /// <summary>
        /// Set whenever IsInGlobeMode is assigned true; InGlobeModeAndShouldExit measures from it.
        /// </summary>
        private DateTime _globeLightningStartTime = new DateTime();
        private bool _isInGlobeMode = false;
        /// <summary>
        /// Chooses the long or short timeout in CheckAndUpdateDirectionIfNeeded. The direction
        /// nudge sets it to false, so after one nudge the following ones use the short timeout
        /// until a normal hit sets it back.
        /// </summary>
        private bool _waitLongTimeToChangeDirection = true;
        /// <summary>
        /// Refreshed only through UpdateLastTimeHitInfo. Hard-brick hits by a normal ball and the
        /// left, right and top wall bounces do not call it, so a ball that keeps hitting only those
        /// lets this time age until the direction nudge fires.
        /// </summary>
        private DateTime _lastTimeHitNonHardBrickOrWall = DateTime.Now;
        /// <summary>
        /// Index into Level.Bricks of the teleport the ball will come out of, or -1. HitTestBricks
        /// skips this brick while the freshly arrived ball still overlaps it, so the ball does not
        /// teleport straight back.
        /// </summary>
        private int _nextTeleportIndex = -1;
        /// <summary>
        /// The brick at _nextTeleportIndex; TeleportEntry_Completed reads its position and size to
        /// place the ball.
        /// </summary>
        private Brick _nextTeleportBrick = null;

        /// <summary>
        /// Whether the movement storyboard should be running. UpdateVelocityAnimation and
        /// TeleportEntry_Completed restart it only when this is true.
        /// </summary>
        private bool _isMoving = false;

        //
        // Ball images
        //
        private Panel _balls;
        /// <summary>
        /// Globe images sit below and above the inner panel that holds the four state images (see
        /// CreateBallControls for the child order).
        /// </summary>
        private UIElement _ballGlobeBelow;
        private UIElement _ballGlobeAbove;
        private UIElement _ballNormal;
        private UIElement _ballPlasma;
        private UIElement _ballFire;
        private UIElement _ballSnow;
        /// <summary>
        /// The two halo storyboards come from the XAML panel's own resources, not from PanelRoot.
        /// </summary>
        private Storyboard _animStartHalo;
        private Storyboard _animEndHalo;

        // Ball animations.
        private Storyboard _storyboard;
        /// <summary>
        /// By-only animations of Canvas.Left and Canvas.Top; their By values encode velocity times
        /// _duration.
        /// </summary>
        private DoubleAnimation _animX, _animY;
        /// <summary>
        /// _msec is a static field, so it is already initialized when this instance initializer
        /// runs.
        /// </summary>
        private Duration _duration = new Duration(TimeSpan.FromMilliseconds(_msec));
        /// <summary>
        /// How long the pull into a teleport brick takes before the ball reappears elsewhere.
        /// </summary>
        private static Duration _teleportEntryDuration = new Duration(TimeSpan.FromMilliseconds(500));

        /// <summary>
        /// Animates the panel To an absolute Canvas position, the center of the teleport brick
        /// being entered.
        /// </summary>
        private Storyboard _storyboardTo;
        private DoubleAnimation _animXTo, _animYTo;

        /// <summary>
        /// 100000 ms is 100 seconds, so one Begin keeps the ball gliding for that long unless a
        /// bounce restarts the animation first.
        /// </summary>
        private static double _msec = 100000;
        /// <summary>
        /// Extra panel width and height around the ball's diameter, half on each side.
        /// </summary>
        private const double _ballPaddingForView = 34;
        private const double _ballPaddingForViewDiv2 = _ballPaddingForView / 2;

        /// <summary>
        /// The start angle of the explosion bounce range in UpdateVelocityRight.
        /// </summary>
        private const int RANGE_DEC = 30;

        /// <summary>
        /// Makes a split-off ball that copies position, speed, state and radius and moves at
        /// directionAngle degrees from the source ball's heading. It starts moving at once.
        /// </summary>
        public Ball(Ball fromBall, double directionAngle)
        {
            // With the (-sin a, -cos a) convention used below, -asin(X) gets the angle back for an
            // upward-moving ball. Example: direction (0.5, -0.866) gives -30 deg, and
            // directionAngle 20 then gives -10 deg, which is (0.174, -0.985). A downward direction
            // maps to the mirrored upward angle, because asin ignores Y.
            double startAngle = -Math.Asin(fromBall.Direction.X);
            double angle = startAngle + directionAngle * Math.PI / 180;

            CreateBall(
                fromBall.PosScreen,
                new Point(-Math.Sin(angle), -Math.Cos(angle)),
                fromBall.Speed,
                fromBall.State,
                fromBall.Radius);
            StartMoving();
        }

        /// <summary>
        /// Unlike the copy constructor, this one leaves the ball stopped until StartMoving is
        /// called.
        /// </summary>
        public Ball(Point posScreen, Point direction, double speed, BallState state)
        {
            CreateBall(posScreen, direction, speed, state, Defaults.BallRadius);
        }

        /// <summary>
        /// Builds the controls, then sets the state in an order where each setter that rebuilds the
        /// animation already sees final values.
        /// </summary>
        private void CreateBall(Point posScreen, Point direction, double speed, BallState state, double radius)
        {
            // The ball panel is added to Globals.PanelBalls in CreateBallControls, so construction
            // fails early without it.
            if (Globals.PanelBalls == null)
            {
                throw new ArgumentNullException("PanelBonus");
            }

            // Throws if called twice on the same ball.
            CreateBallControls();

            // Update radius and position first, because after the call of
            // "Speed = ...." and "Direction = ....", UpdateVelocityAnimation()
            // will use _radiusScreen, _posScreen and speed to rebuild
            // storyboard animation.
            _direction = direction;
            // The fields are written directly so their setters do not rebuild the animation with a
            // radius and position that are not set yet.
            _speed = speed;
            // The Radius setter calls UpdateVelocityAnimation; _isMoving is still false here, so
            // it only places the panel and sets the By values.
            Radius = radius;
            // Overrides the center shift applied by the RadiusScreen setter and places the panel
            // at the requested point.
            PosScreen = posScreen;
            State = state;
            TransitionState = BallTransitionState.Moving;
            _lastObjectHit = BallHit.None;
        }

        /// <summary>
        /// Advances the simulated center by one time step. The visual position is moved by the
        /// storyboard, not here.
        /// </summary>
        public void UpdatePos(Paddle paddle, double elapsedTimeMsec)
        {
            // A ball held by the paddle does not move on its own.
            if (paddle.AttachedBall == this)
                return;

            // During teleport entry the center stays at the entry point until
            // TeleportEntry_Completed moves it to the exit brick.
            if (TransitionState == BallTransitionState.EnteringTeleport)
                return;

            // Speed is in physical pixels per millisecond, so zoom scales the step. Example: Speed
            // 0.5, Direction (0.6, -0.8), 16 ms, Zoom 1 moves the ball by (+4.8, -6.4).
            _posScreen.X += Speed * Direction.X * elapsedTimeMsec * Globals.Zoom;
            _posScreen.Y += Speed * Direction.Y * elapsedTimeMsec * Globals.Zoom;
        }

        // We cannot restart the game here, because the ball array is iterated
        // multiple times.
        public HitTestResult HitTestBricks(Game game, bool inGlobeModeAndShouldExitCached, out bool isGameRestarted)
        {
            // The method always returns HitTestResult.None; its results are changes to brick life,
            // score, direction and speed, plus isGameRestarted. Any exception is reported and
            // swallowed.
            isGameRestarted = false;
            try
            {
                // A ball on its way into a teleport ignores bricks.
                if (TransitionState == BallTransitionState.EnteringTeleport)
                {
                    return HitTestResult.None;
                }

                // A ball in globe mode passes through bricks until the globe time is up.
                if (_isInGlobeMode && !inGlobeModeAndShouldExitCached)
                {
                    return HitTestResult.None;
                }

                // Set when the ball overlaps its exit teleport; it keeps the exit index alive past
                // the end of this pass.
                bool isOverNextTeleport = false;

                // Brick positions are physical; the screen X adds zoom and LeftWallXScreen, while
                // the screen Y only applies zoom.
                List<Brick> bricks = game.Level.Bricks;

                // This code is optimized and thus a little complex.
                // So that we can handle either Normal or Globe ball
                // with almost same code segment.

                // Binary search:
                double ballCenterX = PosScreen.X;
                double ballCenterY = PosScreen.Y;
                double ballLeft   = ballCenterX - RadiusScreen;
                double ballTop    = ballCenterY - RadiusScreen;
                double ballRight  = ballCenterX + RadiusScreen;
                double ballBottom = ballCenterY + RadiusScreen;

                // Binary search over XYSortedVisibleBrickIndices. It relies on that list being in
                // ascending brick left-edge order and finds the first position whose brick starts
                // at or right of the ball's right edge. Example: left edges 0, 40, 80, 120 and
                // ballRight 90 give startIndex 3, so only the first three bricks are candidates.
                int count = bricks.Count;
                int startIndex = 0;
                int endIndex = count - 1;
                while (startIndex <= endIndex)
                {
                    List<int> lst = game.XYSortedVisibleBrickIndices;
                    int center = (startIndex + endIndex) / 2;
                    double brickX = bricks[lst[center]].Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                    // Bricks starting left of the ball's right edge may overlap it, so the search
                    // moves right past them.
                    if (brickX < ballRight)
                    {
                        startIndex = center + 1;
                    }
                    else
                    {
                        endIndex = center - 1;
                    }
                }

                bool isPlasma = State == BallState.Plasma;
                bool continueForAdditionalHit = false;
                // Globe time is up. The ball leaves globe mode only when every live brick it
                // overlaps can be destroyed by a normal ball; otherwise it keeps passing through
                // this frame.
                if (inGlobeModeAndShouldExitCached)
                {
                    bool isGlobeBallInEmptyRange = true;
                    for (int i = 0; i < startIndex; i++)
                    {
                        int xyIndex = game.XYSortedVisibleBrickIndices[i];
                        Brick xyBrick = bricks[xyIndex];
                        if (xyBrick.Life <= 0)
                            continue;
                        double xyBrickLeft = xyBrick.Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                        if (xyBrickLeft > ballRight)
                        {
                            // went too far.
                            break;
                        }
                        // Overlap is tested against the ball's bounding square, not its circle, so
                        // a corner just outside the circle still counts.
                        double xyBrickRight = xyBrickLeft + xyBrick.Size.Width * Globals.Zoom;
                        if (xyBrickRight < ballLeft)
                            continue;
                        double xyBrickTop = xyBrick.Pos.Y * Globals.Zoom;
                        if (xyBrickTop > ballBottom)
                            continue;
                        double xyBrickBottom = xyBrickTop + xyBrick.Size.Height * Globals.Zoom;
                        if (xyBrickBottom < ballTop)
                            continue;

                        if (!xyBrick.IsDestroyableByNormalBall())
                        {
                            // The globe ball still overlaps a brick that a normal ball
                            // cannot destroy.
                            isGlobeBallInEmptyRange = false;
                            break;
                        }
                    }

                    if (!isGlobeBallInEmptyRange)
                    {
                        // Stay in globe mode until the ball leaves such bricks.
                        return HitTestResult.None;
                    }
                    // Leaving globe mode here lets the normal hit loop below run in this same
                    // call.
                    IsInGlobeMode = false;
                }

                // Every live brick overlapping the ball is hit in one pass, so a ball touching two
                // bricks damages both. The direction flips at most once (see
                // continueForAdditionalHit).
                for (int i = 0; i < startIndex; i++)
                {
                    int xyIndex = game.XYSortedVisibleBrickIndices[i];
                    double xyBrickLeft = bricks[xyIndex].Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                    if (xyBrickLeft > ballRight)
                    {
                        // went too far.
                        break;
                    }
                    // Destroyed bricks stay in the list with zero life and are skipped.
                    if (bricks[xyIndex].Life <= 0)
                        continue;
                    double xyBrickRight = xyBrickLeft + bricks[xyIndex].Size.Width * Globals.Zoom;
                    if (xyBrickRight < ballLeft)
                        continue;
                    double xyBrickTop = bricks[xyIndex].Pos.Y * Globals.Zoom;
                    if (xyBrickTop > ballBottom)
                        continue;
                    double xyBrickBottom = xyBrickTop + bricks[xyIndex].Size.Height * Globals.Zoom;
                    if (xyBrickBottom < ballTop)
                        continue;

                    Brick xyBrick = bricks[xyIndex];
                    // Any brick contact puts back the speed saved by an earlier explosion bounce.
                    UpdateBallSpeedOnNormalHit();
                    // Teleport bricks lose no life and do not bounce the ball.
                    if (xyBrick.Appearance == BrickAppearance.Teleport)
                    {
                        _lastObjectHit = BallHit.BrickTeleport;
                        // The ball is sitting on its exit teleport. It is skipped, and the exit is
                        // kept remembered until the ball moves off it.
                        if (xyIndex == _nextTeleportIndex)
                        {
                            isOverNextTeleport = true;
                            continue;
                        }

                        // The first teleport found ends the pass; the ball is pulled to the entry
                        // brick's center while its exit is chosen now.
                        UpdateLastTimeHitInfo(true);
                        _nextTeleportIndex = GetNextTeleportIndex(bricks, xyIndex);
                        _nextTeleportBrick = bricks[_nextTeleportIndex];
                        StartEnteringTeleport((xyBrickLeft + xyBrickRight) / 2, (xyBrickTop + xyBrickBottom) / 2);
                        break;
                    }

                    switch (State)
                    {
                        case BallState.Normal:
                            {
                                // Old Man path: a rolled chance freezes the brick instead of
                                // damaging it. This includes hard bricks, since only Ice has its
                                // own case.
                                if (game.ChosenPath == Shock.RPG.GamePath.OldMan &&
                                    Defaults.RandomGenerator.Next(100) < Defaults.OldManFreezeChance)
                                {
                                    switch (xyBrick.Appearance)
                                    {
                                        // This branch destroys the ice brick without the hit sound
                                        // or UpdateLastTimeHitInfo; the zero-life handling below
                                        // still runs.
                                        case BrickAppearance.Ice:
                                            // Already iced, destroy anyway.
                                            xyBrick.Life = 0; _lastObjectHit = BallHit.BrickOther; game.Score += Defaults.ScorePerHitShatterGlassWithSnowball;
                                            break;
                                        default:
                                            // Freezing leaves the brick's life unchanged.
                                            xyBrick.Appearance = BrickAppearance.Ice; UpdateLastTimeHitInfo(true); Sounds.HitBrick(xyBrick.Appearance); _lastObjectHit = BallHit.BrickOther; game.Score += Defaults.ScorePerHitNormal;
                                            break;
                                    }
                                }
                                else if (xyBrick.Appearance != BrickAppearance.Hard)
                                {
                                    // The brick loses one life; the hit sound plays only if it
                                    // survives, because a brick at zero goes through
                                    // UpdateStatusForZeroLifeBrick below.
                                    UpdateLastTimeHitInfo(true);
                                    --xyBrick.Life;
                                    if (xyBrick.Life > 0)
                                    {
                                        Sounds.HitBrick(xyBrick.Appearance);
                                    }
                                    _lastObjectHit = BallHit.BrickOther;
                                    game.Score += Defaults.ScorePerHitNormal;
                                }
                                else
                                {
                                    // A hard brick takes no damage and does not refresh the
                                    // last-hit time, so a ball that only hits hard bricks
                                    // eventually gets its direction nudged.
                                    Sounds.HitBrick(BrickAppearance.Hard);
                                    _lastObjectHit = BallHit.BrickHard;
                                    game.Score += Defaults.ScorePerHitNormalHard;
                                }
                                break;
                            }

                        // Plasma and fire destroy any brick in one hit, hard ones included, and
                        // score hard bricks separately.
                        case BallState.Plasma:
                        case BallState.Fire:
                            {
                                UpdateLastTimeHitInfo(true);
                                xyBrick.Life = 0;
                                if (xyBrick.Appearance == BrickAppearance.Hard)
                                {
                                    _lastObjectHit = BallHit.BrickHard;
                                    game.Score += Defaults.ScorePerHitPlasmaHard;
                                }
                                else
                                {
                                    _lastObjectHit = BallHit.BrickOther;
                                    game.Score += Defaults.ScorePerHitPlasma;
                                }
                                break;
                            }

                        case BallState.Snow:
                            {
                                // Snow turns hard bricks to ice and shatters ice. Any other brick
                                // is either frozen with its life kept or loses one life.
                                switch (xyBrick.Appearance)
                                {
                                    case BrickAppearance.Hard:
                                        xyBrick.Appearance = BrickAppearance.Ice; UpdateLastTimeHitInfo(true); Sounds.HitBrick(xyBrick.Appearance); _lastObjectHit = BallHit.BrickOther; game.Score += Defaults.ScorePerHitNormal;
                                        break;
                                    case BrickAppearance.Ice:
                                        // Already iced, destroy anyway.
                                        xyBrick.Life = 0; _lastObjectHit = BallHit.BrickOther; game.Score += Defaults.ScorePerHitShatterGlassWithSnowball;
                                        break;
                                    default:
                                        // 30 of 100 hits turn the brick to ice, and the rest take
                                        // one life.
                                        if (Defaults.RandomGenerator.Next(100) < Defaults.ChanceSnowballToFreezeNormalBrick)
                                        {
                                            // Frozen this way the brick keeps its life, so the
                                            // check below plays the ice hit sound.
                                            xyBrick.Appearance = BrickAppearance.Ice;
                                        }
                                        else
                                        {
                                            --xyBrick.Life;
                                        }
                                        UpdateLastTimeHitInfo(true);
                                        if (xyBrick.Life > 0)
                                        {
                                            Sounds.HitBrick(xyBrick.Appearance);
                                        }

                                        _lastObjectHit = BallHit.BrickOther;
                                        game.Score += Defaults.ScorePerHitNormal;
                                        break;
                                }
                                break;
                            }

                        default:
                            throw new InvalidOperationException("Unknown ball state: " + State.ToString());
                    }

                    // Plasma passes through without bouncing; fire and the other states bounce.
                    if (!isPlasma)
                    {
                        // Reads the appearance after the hit, so a brick that was just frozen to
                        // Ice no longer counts as Explosion.
                        bool radialExplosion = xyBrick.Appearance == BrickAppearance.Explosion;
                        if (radialExplosion)
                        {
                            _lastObjectHit = BallHit.BrickExplosion;
                        }

                        // Every appearance except the enum's default value and Teleport bends the
                        // bounce toward the paddle, when the skill is learned.
                        bool applyAttractionForce = xyBrick.Appearance != default(BrickAppearance) &&
                                                    xyBrick.Appearance != BrickAppearance.Teleport;

                        // The side is picked by where the ball's center lies outside the brick.
                        // Each UpdateVelocity call flips only if the ball is moving toward that
                        // side and returns true when it did, which stops the later sides and later
                        // bricks in this pass from flipping again. A center inside the brick's box
                        // matches no side and does not bounce.
                        if (!continueForAdditionalHit && ballCenterY < xyBrickTop)
                            continueForAdditionalHit = UpdateVelocityBottom(radialExplosion, applyAttractionForce);

                        if (!continueForAdditionalHit && ballCenterY > xyBrickBottom)
                            continueForAdditionalHit = UpdateVelocityTop(radialExplosion, applyAttractionForce);

                        if (!continueForAdditionalHit && ballCenterX < xyBrickLeft)
                            continueForAdditionalHit = UpdateVelocityRight(radialExplosion, applyAttractionForce);

                        if (!continueForAdditionalHit && ballCenterX > xyBrickRight)
                            continueForAdditionalHit = UpdateVelocityLeft(radialExplosion, applyAttractionForce);
                    }

                    // Apply radial explosion.
                    if (xyBrick.Life == 0)
                    {
                        // Fire balls leave a fire explosion; all other states leave lightning.
                        BoomType boomType = State != BallState.Fire ? BoomType.Lightning : BoomType.Fire;
                        game.UpdateStatusForZeroLifeBrick(xyBrick, xyBrickLeft, xyBrickTop, xyBrickRight, xyBrickBottom, boomType, out isGameRestarted, ballCenterX, ballCenterY);
                    }

                    // After a restart the brick list may no longer match this loop's indices, so
                    // the loop stops without writing back.
                    if (isGameRestarted)
                    {
                        break;
                    }

                    // Stores the updated brick and redraws it to match its new life or appearance.
                    bricks[xyIndex] = xyBrick;
                    game.UpdateBrickImage(xyIndex);
                }

                // Once the ball is off its exit teleport and not entering one, the exit is
                // forgotten, so touching that brick later teleports the ball again.
                if (!isOverNextTeleport && TransitionState != BallTransitionState.EnteringTeleport)
                {
                    _nextTeleportIndex = -1;
                    _nextTeleportBrick = null;
                }
            }
            catch (Exception ex)
            {
                // Reported errors do not propagate; isGameRestarted keeps whatever value it had
                // when the error happened.
                Globals.ReportError(ex);
            }
            // The caller learns about hits through LastObjectHit and isGameRestarted rather than
            // this value.
            return HitTestResult.None;
        }

        /// <summary>
        /// xyIndex is a position in XYSortedVisibleBrickIndices, and only the brick one position
        /// before it is burned.
        /// </summary>
        private void DestroyNeighbourBricksByFire(Game game, int xyIndex)
        {
            // If there is a crash, check Bricks.Add and Bricks.Remove.

            // If a brick left the the fire, destroy
            // the left brick.
            if (xyIndex > 0)
            {
                // Converts the sorted position to an index into Level.Bricks, which is what
                // DestroyBrickByFireIfPossible takes.
                DestroyBrickByFireIfPossible(game, game.XYSortedVisibleBrickIndices[xyIndex - 1]);
            }
            // Not destroying rights because they were
            // considered as hit anyway.
        }

        /// <summary>
        /// Burns one brick by its Level.Bricks index, unless it is already destroyed.
        /// </summary>
        private void DestroyBrickByFireIfPossible(Game game, int index)
        {
            Brick brick = game.Level.Bricks[index];
            if (brick.Life <= 0)
                return;

            // Destroy the brick.
            List<Brick> bricks = game.Level.Bricks;
            // Same screen-rectangle formula as HitTestBricks, so the explosion lands where the
            // brick is drawn.
            double brickLeft = bricks[index].Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
            double brickRight = brickLeft + bricks[index].Size.Width * Globals.Zoom;
            double brickTop = bricks[index].Pos.Y * Globals.Zoom;
            double brickBottom = brickTop + bricks[index].Size.Height * Globals.Zoom;

            brick.Life = 0;
            bool debugIsGameRestarted;
            // The game-restart flag from this call is read into a local and not used.
            game.UpdateStatusForZeroLifeBrick(brick, brickLeft, brickTop, brickRight, brickBottom, BoomType.Fire, out debugIsGameRestarted);
            game.Level.Bricks[index] = brick;
            game.UpdateBrickImage(index);
        }

        /// <summary>
        /// Marks a hit that counts toward the stuck-ball timer; the flag picks the timeout that the
        /// next nudge will wait for.
        /// </summary>
        private void UpdateLastTimeHitInfo(bool waitLongTimeToChangeDirection)
        {
            _waitLongTimeToChangeDirection = waitLongTimeToChangeDirection;
            // Uses the same clock that CheckAndUpdateDirectionIfNeeded compares against.
            _lastTimeHitNonHardBrickOrWall = Globals.ApproximateNow;
        }

        /// <summary>
        /// Returns the ball to its starting state. Radius is set before PosScreen for the same
        /// reason as in CreateBall.
        /// </summary>
        public void ResetToDefault()
        {
            TransitionState = BallTransitionState.Moving;
            // Stopping a teleport entry that is still running keeps its Completed handler from
            // moving the ball afterwards; TransitionState is already Moving, and that handler
            // checks it.
            _storyboardTo.Stop();
            StopMoving();
            // Defaults.BallPos is physical and does not include the left-wall offset, so the
            // offset is added after conversion.
            Point posScreen = Globals.ToScreen(Defaults.BallPos);
            posScreen.X += Globals.LeftWallXScreen;
            Radius = Defaults.BallRadius;
            PosScreen = posScreen;
            Direction = Defaults.BallDirection;
            State = BallState.Normal;
            Speed = Defaults.BallSpeed;
            IsInGlobeMode = false;
            _speedOnHit = -1;
            _lastObjectHit = BallHit.None;
        }

        /// <summary>
        /// Returns Paddle when the ball bounces or is held, otherwise None. The bounce angle
        /// depends on where the ball meets the paddle.
        /// </summary>
        public HitTestResult HitTestPaddle(Paddle paddle)
        {
            // A ball held by the paddle reports a paddle hit on every call.
            if (paddle.AttachedBall == this)
            {
                UpdateBallSpeedOnNormalHit();
                UpdateLastTimeHitInfo(true);
                _lastObjectHit = BallHit.Paddle;
                return HitTestResult.Paddle;
            }

            // Bounding-box test on X and on the paddle's top edge only; the paddle's thickness is
            // not checked.
            double paddleLeft = paddle.PosX * Globals.Zoom;
            double paddleRight = (paddle.PosX + paddle.Width) * Globals.Zoom;
            if (PosScreen.X + RadiusScreen < paddleLeft ||
                PosScreen.X - RadiusScreen > paddleRight ||
                PosScreen.Y + RadiusScreen < Paddle.PosYCurrZoom)
            {
                return HitTestResult.None;
            }

            // Without the skill of eternity, a ball that already reached
            // the bottom of the display area is not caught by the paddle.
            if (!Globals.Game.HasLearned(Shock.RPG.Skills.GoddessEternity))
            {
                // At or past the bottom edge of the display the ball is not caught unless the
                // eternity skill is learned.
                if (PosScreen.Y + RadiusScreen >= Globals.YResolution)
                {
                    return HitTestResult.None;
                }
            }

            // A ball already moving up is not bounced again while it still overlaps the paddle.
            if (_direction.Y < 0.0)
            {
                return HitTestResult.None;
            }

            Effects.BoomBottomWall(PosScreen.X, Paddle.PosYCurrZoom);

            // Calculate ball direction.
            double paddleCenter = (paddleLeft + paddleRight) / 2.0;
            double paddleSizeDiv2 = paddle.Width * Globals.Zoom / 2;
            // About -1 at the paddle's right edge, 0 at its center and about +1 at its left edge,
            // and it can go beyond these when the ball overhangs an edge.
            double relativePosRatio = (paddleCenter - PosScreen.X) / paddleSizeDiv2;
            double angle = relativePosRatio;
            // The ratio is used directly as an angle in radians. The center gives (0, -1),
            // straight up; the right edge gives angle -1, which is (0.84, -0.54), up and to the
            // right.
            _direction.X = -Math.Sin(angle);
            _direction.Y = -Math.Cos(angle);
            // The new direction is animated before the saved speed is put back; if a speed was
            // pending, the Speed setter rebuilds the animation again.
            UpdateVelocityAnimation();
            UpdateBallSpeedOnNormalHit();

            // The magnet catches the ball only if nothing else is held and the left mouse button
            // is not down.
            if (paddle.State == PaddleState.Magnet &&
                paddle.AttachedBall == null &&
                !Globals.IsLeftMouseButtonDown)
            {
                // A held ball is skipped by UpdatePos and answers every HitTestPaddle with a
                // paddle hit.
                paddle.AttachedBall = this;
                StopMoving();
                Sounds.MagnetAttach();
                UpdateLastTimeHitInfo(true);
                _lastObjectHit = BallHit.Paddle;
                return HitTestResult.Paddle;
            }
            else
            {
                Sounds.HitPaddle();
                UpdateLastTimeHitInfo(true);
                _lastObjectHit = BallHit.Paddle;
                return HitTestResult.Paddle;
            }
        }

        /// <summary>
        /// Puts back the saved speed through the Speed setter, which clamps it and rebuilds the
        /// animation at once.
        /// </summary>
        private void UpdateBallSpeedOnNormalHit()
        {
            if (_speedOnHit > 0)
            {
                Speed = _speedOnHit;
                _speedOnHit = -1;
            }
        }

        /// <summary>
        /// Writes the field only, because every UpdateVelocity method that calls this later sets
        /// Speed, and that rebuilds the animation anyway.
        /// </summary>
        private void UpdateSpeedVarialbeOnlyOnNormalHit()
        {
            if (_speedOnHit > 0)
            {
                _speed = _speedOnHit;
                _speedOnHit = -1;
            }
        }

        /// <summary>
        /// Checks in fixed order: left, right, top, villager wall, bottom rail shield, below the
        /// screen. At most one reaction happens per call. The boom effect and sound of the left,
        /// right and top walls play on every call that finds overlap, even after the direction has
        /// already flipped.
        /// </summary>
        public HitTestResult HitTestWalls()
        {
            // UpdateVelocityLeft flips only while the ball moves left, so a ball still overlapping
            // after a bounce is not sent back into the wall.
            if (PosScreen.X - RadiusScreen <= Globals.LeftWallXScreen)
            {
                UpdateVelocityLeft(false, false);
                Effects.BoomLeftWall(Globals.LeftWallXScreen, PosScreen.Y);
                Sounds.HitWalls();
                _lastObjectHit = BallHit.Wall;
                return HitTestResult.LeftWall;
            }
            else if (PosScreen.X + RadiusScreen >= Globals.RightWallXScreen)
            {
                UpdateVelocityRight(false, false);
                Effects.BoomRightWall(Globals.RightWallXScreen, PosScreen.Y);
                Sounds.HitWalls();
                _lastObjectHit = BallHit.Wall;
                return HitTestResult.RightWall;
            }
            else if (PosScreen.Y - RadiusScreen <= 0)
            {
                UpdateVelocityTop(false, false);
                Effects.BoomTopWall(PosScreen.X, 0);
                Sounds.HitWalls();
                _lastObjectHit = BallHit.Wall;
                return HitTestResult.TopWall;
            }
            else
            {
                // Skipped right after a villager-wall bounce, so a ball crossing the wall's band
                // is not flipped again on the following frames.
                if (Globals.Game.IsVillagerWallEnabled && _lastObjectHit != BallHit.VillagerWall)
                {
                    const double visibleVillagerWallHeight = 8;

                    // The wall is a strip visibleVillagerWallHeight tall whose top edge lies this
                    // distance above the bottom of the screen.
                    const double villagerVisibleWallTopPos = Globals.VillagerWallTopDistanceFromBottom;
                    double villagerVisibleWallTopYPos = Globals.YResolution - villagerVisibleWallTopPos;
                    double villagerVisibleWallBottomYPos = villagerVisibleWallTopYPos + visibleVillagerWallHeight;

                    double ballYPos = PosScreen.Y;
                    bool hitWall = false;

                    // Hit when the ball's circle reaches the strip: center above it within the
                    // radius, center inside it, or center below it within the radius. Example:
                    // strip 500..508 and radius 10; a center at 492 is 8 above, so it hits.
                    if (ballYPos < villagerVisibleWallTopYPos)
                    {
                        // 0-level band for wall.
                        if (villagerVisibleWallTopYPos - ballYPos < RadiusScreen)
                        {
                            hitWall = true;
                        }
                    }
                    else if (ballYPos < villagerVisibleWallBottomYPos)
                    {
                        // 1-level band for wall.
                        hitWall = true;
                    }
                    else
                    {
                        // 2-level band for wall.
                        if (ballYPos - villagerVisibleWallBottomYPos < RadiusScreen)
                        {
                            hitWall = true;
                        }
                    }

                    if (hitWall)
                    {
                        // The ball bounces back the way it came: moving up it is sent down, moving
                        // down it is sent up.
                        if (Direction.Y < 0)
                        {
                            UpdateVelocityTop(false, false);
                            Sounds.HitWalls();
                            _lastObjectHit = BallHit.VillagerWall;
                            return HitTestResult.TopWall;
                        }
                        else
                        {
                            UpdateVelocityBottom(false, false);
                            Sounds.HitWalls();
                            _lastObjectHit = BallHit.VillagerWall;
                            return HitTestResult.BottomWall;
                        }
                    }
                }

                // Bottom walls.
                if (PosScreen.Y + RadiusScreen + Globals.BottomRailHeight >= Globals.YResolution)
                {
                    // The essence shield saves the ball once and then turns itself off.
                    if (Globals.Game.IsEssenceShieldEnabled)
                    {
                        UpdateVelocityBottom(false, false);
                        Sounds.HitWalls();
                        _lastObjectHit = BallHit.BottomRail;
                        Globals.Game.IsEssenceShieldEnabled = false;
                        return HitTestResult.BottomRail;
                    }
                }
                // The ball's top edge is past the bottom of the screen, so it is fully out of
                // view.
                if (PosScreen.Y - RadiusScreen >= Globals.YResolution)
                {
                    // On the Moon Goddess path a rolled chance bounces the ball back.
                    if (Globals.Game.ChosenPath == Shock.RPG.GamePath.MoonGoddess &&
                        Defaults.RPG.HasChance(Defaults.RPG.LevitationBounceBackChance))
                    {
                        UpdateVelocityBottom(false, false);
                        Sounds.HitWalls();
                        _lastObjectHit = BallHit.BottomRail;
                        return HitTestResult.BottomRail;
                    }
                    else
                    {
                        // The ball is still flipped upward, but OutOfScreenBottom tells the caller
                        // it was lost.
                        UpdateVelocityBottom(false, false);
                        Sounds.HitWalls();
                        UpdateLastTimeHitInfo(true);
                        return HitTestResult.OutOfScreenBottom;
                    }
                }
                else
                {
                    return HitTestResult.None;
                }
            }
        }

        /// <summary>
        /// Moves value out of the open band around compareTo of half-width minDistance. Example
        /// with compareTo 0 and minDistance 0.087: 0.05 becomes 0.087, -0.02 becomes -0.087, and
        /// exactly 0 becomes -0.087 because the first branch includes equality.
        /// </summary>
        private double CompareAndSetApart(double value, double compareTo, double minDistance)
        {
            if (value <= compareTo && compareTo - value < minDistance)
            {
                return compareTo - minDistance;
            }
            else if (value > compareTo && value - compareTo < minDistance)
            {
                return compareTo + minDistance;
            }
            else
                return value;
        }

        /// <summary>
        /// Applies the stuck-ball nudge when no counted hit has happened within the timeout, then
        /// keeps the heading away from both axes and rewrites _direction as a unit vector.
        /// </summary>
        private void CheckAndUpdateDirectionIfNeeded(bool checkVertical)
        {
            // Atan2 gives a standard-math angle in (-pi, pi] with Y pointing down on screen; this
            // is a different convention from SetRandomDirectionRange.
            double radian = Math.Atan2(_direction.Y, _direction.X);

            TimeSpan timeoutForBallHittingHardBricksOnly;
            if (_waitLongTimeToChangeDirection)
            {
                timeoutForBallHittingHardBricksOnly = Defaults.TimeoutForBallHittingHardBricksOnlyLong;
            }
            else
            {
                timeoutForBallHittingHardBricksOnly = Defaults.TimeoutForBallHittingHardBricksOnlyShort;
            }
            // The timer counts only hits that went through UpdateLastTimeHitInfo, so repeated
            // hard-brick or side-wall bounces let it expire.
            if (_lastTimeHitNonHardBrickOrWall + timeoutForBallHittingHardBricksOnly < Globals.ApproximateNow)
            {
                // Rotates by 5 deg plus a random 0..9 deg after the long wait, or plus 0..24 deg
                // after the short one.
                if (_waitLongTimeToChangeDirection)
                {
                    //  5..14 deg.
                    radian += Math.PI/2/18 + Defaults.RandomGenerator.Next(10) * Math.PI / 180;
                }
                else
                {
                    //  5..29 deg.
                    radian += Math.PI / 2 / 18 + Defaults.RandomGenerator.Next(25) * Math.PI / 180;
                }
                // Passing false resets the timer and makes the next check use the short timeout.
                UpdateLastTimeHitInfo(false);
            }

            // Keep the angle at least 5 deg. away from the horizontal and vertical lines.
            // Otherwise, the ball may go forever upwards/downwards or left/rightwards.
            double minAngle = Math.PI / 2 / 18;
            // pi and -pi are both checked because Atan2 can return values near either end.
            // Example: direction (1, 0) gives 0, which becomes -5 deg, that is (0.996, -0.087).
            radian = CompareAndSetApart(radian, 0, minAngle);
            radian = CompareAndSetApart(radian, Math.PI, minAngle);
            radian = CompareAndSetApart(radian, -Math.PI, minAngle);
            radian = CompareAndSetApart(radian, Math.PI / 2, minAngle);
            radian = CompareAndSetApart(radian, -Math.PI / 2, minAngle);

            // Cosine and sine rebuild a unit vector whatever the length of the incoming direction.
            _direction.X = Math.Cos(radian);
            _direction.Y = Math.Sin(radian);
        }

        /// <summary>
        /// With the attraction skill, bends the direction toward the paddle's top center and
        /// renormalizes it. The axis clamp is not reapplied after this bend.
        /// </summary>
        private void ApplyAttractionForceIfNeeded()
        {
            if (!Globals.Game.HasLearned(Shock.RPG.Skills.GoddessAttractionForce))
            {
                return;
            }

            Paddle paddle = Globals.Game.Paddle;
            // Paddle X is converted to screen units without the left-wall offset.
            double paddleCenterX = (paddle.PosX + paddle.Width / 2) * Globals.Zoom;
            double paddleCenterY = Paddle.PosYCurrZoom;
            double forceX = PosScreen.X - paddleCenterX;
            double forceY = PosScreen.Y - paddleCenterY;
            double forceDistance = Math.Sqrt(forceX * forceX + forceY * forceY);
            // Within 50 screen pixels of the paddle no pull is applied, which also keeps the
            // division below away from zero.
            if (forceDistance > 50)
            {
                // Subtracts AttractionForceSize times the unit vector from paddle to ball.
                // Example: ball 200 px straight above, size 0.2, direction (0.6, -0.8) becomes
                // (0.6, -0.6) and then (0.707, -0.707) after normalizing.
                _direction.X -= forceX * Defaults.RPG.AttractionForceSize / forceDistance;
                _direction.Y -= forceY * Defaults.RPG.AttractionForceSize / forceDistance;

                forceX = _direction.X;
                forceY = _direction.Y;
                forceDistance = Math.Sqrt(forceX * forceX + forceY * forceY);
                // A pull that cancels the direction exactly leaves the zero vector unnormalized.
                if (forceDistance > 0)
                {
                    _direction.X = forceX / forceDistance;
                    _direction.Y = forceY / forceDistance;
                }
            }
        }

        /// <summary>
        /// Picks a whole-degree angle in [startAngle, endAngle). 0 deg is up (0, -1), 90 is left,
        /// 180 is down and 270 is right; endAngle must exceed startAngle.
        /// </summary>
        private void SetRandomDirectionRange(int startAngle, int endAngle)
        {
            double angle = (Defaults.RandomGenerator.Next(endAngle - startAngle) + startAngle) * Math.PI / 180;
            _direction.X = -Math.Sin(angle);
            _direction.Y = -Math.Cos(angle);
        }
        /// <summary>
        /// Bounces off something on the ball's left; returns false and changes nothing when the
        /// ball is not moving left.
        /// </summary>
        private bool UpdateVelocityLeft(bool randomDirection, bool applyAttractionForceIfNeeded)
        {
            if (_direction.X < 0)
            {

                // Explosion: a random heading between 210 and 330 deg (rightward), the current
                // speed saved in _speedOnHit and the speed raised to maximum. The step below then
                // adds or subtracts one increment, clamped by the Speed setter.
                if (randomDirection)
                {
                    // Set speed after speed change execution.
                    SetRandomDirectionRange(210, 330);
                    // Explosion causes maximum ball speed.
                    _speedOnHit = Speed;
                    Speed = Defaults.BallMaxSpeed;
                }
                else
                {
                    // For normal hits, must be same as the original speed.
                    UpdateSpeedVarialbeOnlyOnNormalHit();
                    // A normal hit mirrors the horizontal component and keeps the vertical one.
                    _direction.X = -_direction.X;
                }
                // Runs before the attraction, so the pull can bring the heading back inside the 5
                // deg band.
                CheckAndUpdateDirectionIfNeeded(false);
                if (applyAttractionForceIfNeeded)
                {
                    ApplyAttractionForceIfNeeded();
                }
                // Accelerate.
                if (Defaults.RPG.ShouldSlowDownBallThisHit())
                {
                    // Each bounce changes the speed by one increment, up or down as the RPG rule
                    // decides; the Speed setter clamps it and rebuilds the animation.
                    Speed -= Defaults.BallSpeedIncrementPerHit;
                }
                else
                {
                    Speed += Defaults.BallSpeedIncrementPerHit;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Bounces off something on the ball's right; an explosion picks 30 to 150 deg, a leftward
        /// heading.
        /// </summary>
        private bool UpdateVelocityRight(bool randomDirection, bool applyAttractionForceIfNeeded)
        {
            if (_direction.X > 0)
            {
                if (randomDirection)
                {
                    // Set speed after speed change execution.
                    SetRandomDirectionRange(RANGE_DEC, 150);
                    // Explosion causes maximum ball speed.
                    _speedOnHit = Speed;
                    Speed = Defaults.BallMaxSpeed;
                }
                else
                {
                    // For normal hits, must be same as the original speed.
                    UpdateSpeedVarialbeOnlyOnNormalHit();
                    _direction.X = -_direction.X;
                }
                CheckAndUpdateDirectionIfNeeded(false);
                if (applyAttractionForceIfNeeded)
                {
                    ApplyAttractionForceIfNeeded();
                }
                // Accelerate.
                if (Defaults.RPG.ShouldSlowDownBallThisHit())
                {
                    Speed -= Defaults.BallSpeedIncrementPerHit;
                }
                else
                {
                    Speed += Defaults.BallSpeedIncrementPerHit;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bounces off something above; an explosion picks 120 to 240 deg, a downward heading.
        /// </summary>
        private bool UpdateVelocityTop(bool randomDirection, bool applyAttractionForceIfNeeded)
        {
            if (_direction.Y < 0)
            {
                if (randomDirection)
                {
                    // Set speed after speed change execution.
                    SetRandomDirectionRange(120, 240);
                    // Explosion causes maximum ball speed.
                    _speedOnHit = Speed;
                    Speed = Defaults.BallMaxSpeed;
                }
                else
                {
                    // For normal hits, must be same as the original speed.
                    UpdateSpeedVarialbeOnlyOnNormalHit();
                    _direction.Y = -_direction.Y;
                }
                CheckAndUpdateDirectionIfNeeded(true);
                if (applyAttractionForceIfNeeded)
                {
                    ApplyAttractionForceIfNeeded();
                }
                // Accelerate.
                if (Defaults.RPG.ShouldSlowDownBallThisHit())
                {
                    Speed -= Defaults.BallSpeedIncrementPerHit;
                }
                else
                {
                    Speed += Defaults.BallSpeedIncrementPerHit;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bounces off something below; an explosion picks -60 to 60 deg, an upward heading.
        /// </summary>
        private bool UpdateVelocityBottom(bool randomDirection, bool applyAttractionForceIfNeeded)
        {
            if (_direction.Y > 0)
            {
                if (randomDirection)
                {
                    // Set speed after speed change execution.
                    SetRandomDirectionRange(-60, 60);
                    // Explosion causes maximum ball speed.
                    _speedOnHit = Speed;
                    Speed = Defaults.BallMaxSpeed;
                }
                else
                {
                    // For normal hits, must be same as the original speed.
                    UpdateSpeedVarialbeOnlyOnNormalHit();
                    _direction.Y = -_direction.Y;
                }
                CheckAndUpdateDirectionIfNeeded(true);
                if (applyAttractionForceIfNeeded)
                {
                    ApplyAttractionForceIfNeeded();
                }
                // Accelerate.
                if (Defaults.RPG.ShouldSlowDownBallThisHit())
                {
                    Speed -= Defaults.BallSpeedIncrementPerHit;
                }
                else
                {
                    Speed += Defaults.BallSpeedIncrementPerHit;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a random teleport brick other than the one at startIndex, whenever the level has
        /// at least two. Example: teleports at 3, 8 and 12 with startIndex 8 (ordinal 1); a roll of
        /// 1 moves on to ordinal 2, which gives index 12.
        /// </summary>
        private int GetNextTeleportIndex(List<Brick> bricks, int startIndex)
        {
            // Teleport bricks are counted whatever their life.
            int count = bricks.Count;
            int teleportCount = 0;
            int startTeleportCount = 0;
            for (int i = 0; i < count; ++i)
            {
                if (bricks[i].Appearance == BrickAppearance.Teleport)
                {
                    if (startIndex == i)
                    {
                        startTeleportCount = teleportCount;
                    }
                    ++teleportCount;
                }
            }

            int nextIndex = Defaults.RandomGenerator.Next(teleportCount);
            // Rolling the entry's own ordinal moves on to the next one, wrapping around to the
            // first.
            if (nextIndex == startTeleportCount && teleportCount > 1)
            {
                nextIndex = (nextIndex + 1) % teleportCount;
            }
            for (int i = 0; i < count; ++i)
            {
                if (bricks[i].Appearance == BrickAppearance.Teleport)
                {
                    if (nextIndex == 0) { return i;}
                    --nextIndex;
                }
            }
            // Reached only if no teleport brick was found, for example when startIndex is the only
            // teleport.
            return startIndex;
        }

        /// <summary>
        /// Starts the pull into a teleport brick. The exit is already chosen, and
        /// TeleportEntry_Completed finishes the move.
        /// </summary>
        private void StartEnteringTeleport(double centerX, double centerY)
        {
            if (IsRemoved)
                return;

            TransitionState = BallTransitionState.EnteringTeleport;
            // Stopping the movement animation lets the base Canvas position set below show, and
            // that is where the pull starts.
            if (_isMoving)
            {
                _storyboard.Stop();
            }
            // The ball comes out of the exit teleport in a random direction; the By values are
            // updated for it now, but the movement storyboard is not restarted yet.
            SetRandomDirectionRange(0, 360);
            _animX.By = Speed * Direction.X * _msec * Globals.Zoom;
            _animY.By = Speed * Direction.Y * _msec * Globals.Zoom;
            Canvas.SetLeft(_balls, _posScreen.X - RadiusScreen - _ballPaddingForViewDiv2);
            Canvas.SetTop(_balls, _posScreen.Y - RadiusScreen - _ballPaddingForViewDiv2);

            // The To values are panel top-left positions, so the ball's center ends on the brick's
            // center.
            _animXTo.To = centerX - RadiusScreen - _ballPaddingForViewDiv2;
            _animYTo.To = centerY - RadiusScreen - _ballPaddingForViewDiv2;
            _storyboardTo.Begin();
        }

        /// <summary>
        /// Runs when the pull into the teleport finishes and moves the ball to the center of its
        /// exit brick.
        /// </summary>
        private void TeleportEntry_Completed(object sender, EventArgs e)
        {
            if (IsRemoved)
                return;
            // Moving means the teleport was cancelled, for example by ResetToDefault.
            if (TransitionState == BallTransitionState.Moving)
                return;
            TransitionState = BallTransitionState.Moving;
            // Same screen formula as HitTestBricks, so the arriving ball overlaps the exit brick,
            // which HitTestBricks then skips by _nextTeleportIndex.
            _posScreen.X = (_nextTeleportBrick.Pos.X + _nextTeleportBrick.Size.Width / 2) * Globals.Zoom + Globals.LeftWallXScreen;
            _posScreen.Y = (_nextTeleportBrick.Pos.Y + _nextTeleportBrick.Size.Height / 2) * Globals.Zoom;
            Canvas.SetLeft(_balls, _posScreen.X - RadiusScreen - _ballPaddingForViewDiv2);
            Canvas.SetTop(_balls, _posScreen.Y - RadiusScreen - _ballPaddingForViewDiv2);

            // Move to the actual position.
            if (_isMoving)
            {
                // Begin restarts the motion from the Canvas position just set, with the random
                // heading chosen on entry.
                _storyboard.Begin();
            }
        }

        /// <summary>
        /// Resynchronizes the drawing with the simulation. The storyboard is stopped, the panel is
        /// placed at _posScreen, By is set to velocity times 100 s, and the storyboard is restarted
        /// if the ball is moving.
        /// </summary>
        public void UpdateVelocityAnimation()
        {
            if (IsRemoved)
                return;
            if (_isMoving)
            {
                // Stopping removes the animated value, so the SetLeft and SetTop below decide
                // where the ball appears again.
                _storyboard.Stop();
            }
            Canvas.SetLeft(_balls, _posScreen.X - RadiusScreen - _ballPaddingForViewDiv2);
            Canvas.SetTop(_balls, _posScreen.Y - RadiusScreen - _ballPaddingForViewDiv2);

            // Example: Speed 0.5, Direction (0.6, -0.8), Zoom 1 gives By (30000, -40000) over 100
            // s, that is 0.3 and -0.4 px/ms, the same rate UpdatePos uses.
            _animX.By = Speed * Direction.X * _msec * Globals.Zoom;
            _animY.By = Speed * Direction.Y * _msec * Globals.Zoom;
            if (_isMoving)
            {
                _storyboard.Begin();
            }
        }

        public void StartMoving()
        {
            // Starts from the current base Canvas position, which UpdateVelocityAnimation or the
            // PosScreen setter last placed.
            _storyboard.Begin();
            _isMoving = true;
        }

        public void StopMoving()
        {
            // Stopping drops the animated offset, so the panel jumps back to its base Canvas
            // position.
            _storyboard.Stop();
            _isMoving = false;
        }

        public void RemoveFromScreen()
        {
            // Detaches the panel and the storyboard resources; nulling _storyboard is what makes
            // IsRemoved true.
            Globals.PanelBalls.Children.Remove(_balls);
            Globals.PanelRoot.Resources.Remove(Globals.RemoveObject(_storyboard));
            Globals.PanelRoot.Resources.Remove(Globals.RemoveObject(_storyboardTo));
            _storyboardTo = null;
            _storyboard = null;
            _balls = null;
        }

        /// <summary>
        /// Keyed on the movement storyboard, which only RemoveFromScreen clears.
        /// </summary>
        public bool IsRemoved { get { return _storyboard == null; } }

        /// <summary>
        /// Loads the ball's XAML and builds both storyboards; the teleport storyboard's Completed
        /// event is wired to TeleportEntry_Completed.
        /// </summary>
        private void CreateBallControls()
        {
            if (_balls != null)
            {
                throw new ArgumentException("Should not call Ball.Create() more than once");
            }

            _balls = (Panel)XamlReader.Load(Defaults.XamlBalls);
            // The XAML must have the globe below at child 0, an inner panel at child 1 with the
            // normal, plasma, fire and snow images in that order, and the globe above at child 2.
            Panel innerCanvas = (Panel)_balls.Children[1];
            _ballGlobeBelow = _balls.Children[0];
            _ballGlobeAbove = _balls.Children[2];
            _ballNormal = innerCanvas.Children[0];
            _ballPlasma = innerCanvas.Children[1];
            _ballFire = innerCanvas.Children[2];
            _ballSnow = innerCanvas.Children[3];

            _animStartHalo = (Storyboard)_balls.Resources["animStartHalo"];
            _animEndHalo = (Storyboard)_balls.Resources["animEndHalo"];
            // The handler hides the globe images only if globe mode has not been switched back on
            // meanwhile.
            _animEndHalo.Completed += _animEndHalo_Completed;

            // A placeholder size until the Radius setter in CreateBall resizes the panel to the
            // real diameter.
            _balls.Width  = 20 * Globals.Zoom + _ballPaddingForView;
            _balls.Height = 20 * Globals.Zoom + _ballPaddingForView;

            Globals.PanelBalls.Children.Add(_balls);

            _animX = new DoubleAnimation();
            _animY = new DoubleAnimation();
            _animX.Duration = _duration;
            // Direction is still (0, 0) at this point, so both By values start at 0 until
            // CreateBall's Radius setter calls UpdateVelocityAnimation.
            _animX.By = Direction.X * _msec * Globals.Zoom;
            _animY.Duration = _duration;
            _animY.By = Direction.Y * _msec * Globals.Zoom;

            _storyboard = new Storyboard();
            _storyboard.Children.Add(_animX);
            _storyboard.Children.Add(_animY);
            Storyboard.SetTarget(_animX, _balls);
            Storyboard.SetTarget(_animY, _balls);
            Storyboard.SetTargetProperty(_animX, Globals.PathCanvasLeft);
            Storyboard.SetTargetProperty(_animY, Globals.PathCanvasTop);
            // Each storyboard is stored in PanelRoot.Resources under the key from
            // Globals.AddObject, and RemoveFromScreen removes it through Globals.RemoveObject.
            Globals.PanelRoot.Resources.Add(Globals.AddObject(_storyboard), _storyboard);

            _animXTo = new DoubleAnimation();
            _animYTo = new DoubleAnimation();
            _animXTo.Duration = _teleportEntryDuration;
            _animXTo.To = 0; // Will be set later.
            _animYTo.Duration = _teleportEntryDuration;
            _animYTo.To = 0; // Will be set later.
            _storyboardTo = new Storyboard();
            _storyboardTo.Children.Add(_animXTo);
            _storyboardTo.Children.Add(_animYTo);
            // Completing this storyboard is what moves the ball to its exit teleport.
            _storyboardTo.Completed += TeleportEntry_Completed;
            Storyboard.SetTarget(_animXTo, _balls);
            Storyboard.SetTarget(_animYTo, _balls);
            Storyboard.SetTargetProperty(_animXTo, Globals.PathCanvasLeft);
            Storyboard.SetTargetProperty(_animYTo, Globals.PathCanvasTop);
            Globals.PanelRoot.Resources.Add(Globals.AddObject(_storyboardTo), _storyboardTo);
        }

        /// <summary>
        /// Finishes leaving globe mode by hiding both globe images once the end halo has played.
        /// </summary>
        private void _animEndHalo_Completed(object sender, EventArgs e)
        {
            if (IsRemoved)
                return;

            // The ball went back into globe mode while the end halo played, so the images stay
            // visible.
            if (_isInGlobeMode)
            {
                // It can be revived.
                return;
            }
            _ballGlobeBelow.Visibility = Visibility.Collapsed;
            _ballGlobeAbove.Visibility = Visibility.Collapsed;   
        }
    }
}
