/*
 * Runs one breakout-style session. It owns the current level's bricks, the balls, the falling
 * bonuses, the paddle, lives, score and per-level stats, and copies each change into the shared
 * Globals UI elements. A brick that the bolt weapon or an area bonus brings to zero life goes
 * through UpdateStatusForZeroLifeBrick, which spawns any bonus, plays the explosion effect and
 * counts the brick. For a regular brick it then lowers _bricksRemaining and runs the end-of-level
 * check. A step that can lose a life or finish the level reports this through an isGameRestarted
 * out flag, and the callers here stop touching bricks once it is true. Setting Level rebuilds the
 * X-sorted brick indices and the remaining count, and RestartLevel builds the brick images, so
 * both must run before the bolt or UpdateBrickImage is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Shock.RPG;

namespace Shock
{
    class Game
    {
        //----------------------------------------------------------------------
        // Fields
        //

        const double MAXIMUM_SCORE_MULTIPLIER = 4;

        //----------------------------------------------------------------------
        // Constructor
        //

        public Game(
            UIElement paddle,
            params Panel[] paddleStates)
        {
            // Level is set first because its setter builds the sorted brick indices and
            // _bricksRemaining from the level's bricks. The brick images are not made here; only
            // CreateAndUpdateBrickImages creates them, and RestartLevel calls it.
            Level = Globals.GetLevel(_currentLevel);
            // Resets score, coins, ball counters, shield and skills through their setters, which
            // also refresh the on-screen texts and the random bonus table.
            ClearScore();
            State = GameState.NotStarted;
            // Life counts spare paddles: RemoveLife ends the game only when it is called with Life
            // already at 0.
            Life = Defaults.InitialPaddleCount;

            //
            // Create the initial ball
            //

            Ball firstBall = new Ball(
                Globals.ToScreen(Defaults.BallPos),
                Defaults.BallDirection,
                Defaults.BallSpeed,
                BallState.Normal);
            // Balls[0] is the one ball that survives every RestartLevel. RestartLevel, GameOver
            // and the multi-ball bonuses all index it directly, so the list must never become
            // empty.
            Balls.Add(firstBall);

            //
            // Create the paddle
            //

            Paddle = new Paddle(paddle, paddleStates);

            // Shows the level intro with the current index and life count; play starts only when
            // BeginPlaying switches State to Playing.
            Globals.ShowStartLevelInfo(_currentLevel, Life);
        }

        //----------------------------------------------------------------------
        //

        public void ClearScore()
        {
            // Assigning 0 takes the Score setter's non-increase branch, so the value is stored
            // directly with no multiplier.
            Score = 0;
            BallsDropped = 0;
            // Both counter setters recompute the score multiplier; with no balls received it
            // returns to 1 and its text is hidden.
            BallsReceived = 0;
            Coins = 0;
            // The setter ignores unchanged values, so the shield effect is hidden here only if the
            // shield was on.
            IsEssenceShieldEnabled = false;
            // Clearing Skills also rebuilds the random bonus table in Defaults for a player with
            // no skills.
            Skills = 0;
        }

        //----------------------------------------------------------------------
        //

        public void BallDropped(int penalty)
        {
            // Adds the penalty to the dropped count, and the setter clamps the total to
            // 0..BallsReceived. Example: 18 received, 17 dropped and penalty 3 give 18 dropped,
            // not 20.
            BallsDropped += penalty;
        }

        //----------------------------------------------------------------------
        //

        void StartNewLevel(Level newLevel, int levelIndex)
        {
            // Assigning Level rebuilds the sorted indices and the remaining count; RestartLevel
            // then draws this level's bricks and name.
            Level = newLevel;
            RestartLevel();
            Globals.ShowStartLevelInfo(levelIndex, Life);
        }

        //----------------------------------------------------------------------
        //

        public void GameOver()
        {
            // RestartLevel first clears the extra balls and bonuses, so the single remaining ball
            // can be parked off screen at (-100, -100) while the high score screen shows.
            RestartLevel();
            Balls[0].PosScreen = new Point(-100, -100);
            State = GameState.GameOver;
            // Brings back the cursor that BeginPlaying hid.
            Globals.PanelRoot.Cursor = Cursors.Arrow;
            Globals.HighscoreControl.ShowHighscore(Score, Reflexes);
        }

        //----------------------------------------------------------------------
        //

        public void RestartAfterGameOver()
        {
            // Life, state, level index and score are reset before StartNewLevel, so its intro
            // reports level 0 with the initial life count.
            Life = Defaults.InitialPaddleCount;
            State = GameState.NotStarted;
            _currentLevel = 0;
            ClearScore();
            StartNewLevel(Globals.GetLevel(_currentLevel), _currentLevel);
            // Set after StartNewLevel because RestartLevel, which StartNewLevel calls, clears this
            // flag.
            FirstLevelAfterGameOver = true;
            Globals.HideLevelCompleted();
            // The path choice is offered again after each game over; ChosenPath itself is not
            // reset here.
            Globals.ChoosePathControl.Show();
        }

        //----------------------------------------------------------------------
        //

        public void RestartLevel()
        {
            // Every restart clears this flag, whether it follows a lost life or a new level;
            // RestartAfterGameOver sets it again afterwards.
            FirstLevelAfterGameOver = false;
            State = GameState.NotStarted;
            // Per-level stats reset on every restart, so a lost life also restarts the stats later
            // handed to the completed screen.
            _stats.Reset();

            Paddle.ResetToDefault();

            //
            // Remove all balls except for the first one
            //

            int lastIndex = Balls.Count - 1;
            // Walks backwards from the end so RemoveAt never shifts an index still to be visited;
            // index 0 is kept.
            for (int i = lastIndex; i >= 1; i--)
            {
                Ball ball = Balls[i];
                Balls.RemoveAt(i);

                // Each removed ball is stopped and taken off the screen as well as dropped from
                // the list.
                ball.StopMoving();
                ball.RemoveFromScreen();
            }

            //
            // Reset the first ball
            //

            Balls[0].ResetToDefault();

            //
            // Remove and stop all bonuses
            //
            lastIndex = Bonuses.Count - 1;
            // Every falling bonus is removed, index 0 included, again walking backwards so
            // RemoveAt is safe.
            for (int i = lastIndex; i >= 0; i--)
            {
                Bonuses[i].StopMoving();
                Bonuses[i].RemoveFromScreen();
                Bonuses.RemoveAt(i);
            }
            // Bricks are not restored here. After RemoveLife the level keeps its damaged bricks
            // and _bricksRemaining, and only the images are rebuilt from the current brick data.
            Globals.TextLevelName.Text = Level.Name;

            CreateAndUpdateBrickImages();

            // Clearing the villager wall hides its effect if it was showing.
            IsVillagerWallEnabled = false;
        }

        //----------------------------
        //

        void StopMovementOnScreen()
        {
            // The velocity animation of every ball and bonus is refreshed before any of them is
            // stopped.
            foreach (Ball ball in Balls)
            {
                ball.UpdateVelocityAnimation();
            }
            foreach (Bonus bonus in Bonuses)
            {
                bonus.UpdateVelocityAnimation();
            }

            int lastIndex = Balls.Count - 1;
            for (int i = lastIndex; i >= 0; i--)
            {
                Balls[i].StopMoving();
            }
            lastIndex = Bonuses.Count - 1;
            for (int i = lastIndex; i >= 0; i--)
            {
                Bonuses[i].StopMoving();
            }
        }

        //----------------------------------------------------------------------
        //

        public void BeginPlaying()
        {
            // State becomes Playing before the balls start; ShowLevelCompletedScreen and the
            // restart paths set it back to NotStarted.
            State = GameState.Playing;
            Globals.HideStartLevelInfo();
            // The cursor stays hidden during play until GameOver restores it.
            Globals.PanelRoot.Cursor = Cursors.None;

            foreach (Ball ball in Balls)
            {
                // After RestartLevel this list holds just Balls[0].
                ball.StartMoving();
            }
        }

        //----------------------------------------------------------------------
        //

        void CreateSortedBrickIndices()
        {
            // Holds every brick index, including bricks with zero or infinite life, sorted by X
            // then Y. FireOnBrick skips the dead ones as it scans.
            int lCount = _level.Bricks.Count;
            XYSortedVisibleBrickIndices.Clear();
            // Capacity is set to the brick count so the list does not grow while it is filled.
            XYSortedVisibleBrickIndices.Capacity = lCount;

            // Counts only bricks that are alive and not infinite, so infinite-life bricks never
            // block the end of a level. Example: bricks with Life 2, Life 0, and Life 3 with
            // infinite life give a count of 1.
            _bricksRemaining = 0;
            for (int i = 0; i < lCount; i++)
            {
                if (_level.Bricks[i].Life > 0 &&
                    !_level.Bricks[i].HasInfiniteLife)
                {
                    _bricksRemaining ++;
                }
                XYSortedVisibleBrickIndices.Add(i);
            }
            // Sorted with CompareXY so FireOnBrick can stop scanning once a brick starts right of
            // its band.
            XYSortedVisibleBrickIndices.Sort(CompareXY);
        }

        //----------------------------------------------------------------------
        //

        void CreateAndUpdateBrickImages()
        {
            // Keeps one Image per brick in _brickControls and grows or shrinks that pool to match
            // the level's brick count.
            int lCount = _level.Bricks.Count;

            //
            // Hide currently visible bricks
            //
            for (int i = 0; i < _brickControls.Count; i++)
            {
                // Every existing image is hidden first; UpdateBrickImage later shows only those
                // whose brick still has life.
                _brickControls[i].Visibility = Visibility.Collapsed;
            }

            //
            // Add the required number of bricks
            //

            if (_brickControls.Count < lCount)
            {
                // New images join PanelBricks with the default brick size; the update loop below
                // then sets each one's real size and position.
                _brickControls.Capacity = lCount;
                for (int i = _brickControls.Count; i < lCount; i++)
                {
                    Image brickImage = new Image();
                    Globals.PanelBricks.Children.Add(brickImage);

                    brickImage.Width = Defaults.BrickWidth * Globals.Zoom;
                    brickImage.Height = Defaults.BrickHeight * Globals.Zoom;
                    brickImage.Stretch = Stretch.Fill;

                    _brickControls.Add(brickImage);
                }
            }
            else
            {
                // When the level has fewer bricks, surplus images come off the panel from the end
                // and are then cut from the list, so image i always belongs to brick i.
                for (int i = _brickControls.Count - 1; i >= lCount; i--)
                {
                    Globals.PanelBricks.Children.Remove(_brickControls[i]);
                }
                // RemoveRange runs only when there is a surplus; with equal counts nothing is
                // removed.
                if (_brickControls.Count > lCount)
                {
                    _brickControls.RemoveRange(lCount, _brickControls.Count - lCount);
                }
            }

            //
            // Update the properties of brick controls
            //
            for (int i = 0; i < lCount; i ++)
            {
                Image brickImage = _brickControls[i];
                // Brick size and position are in level units scaled by Zoom, and X is also shifted
                // by the left wall. Example: Pos.X 10, Zoom 2 and LeftWallXScreen 50 give
                // Canvas.Left 70; Y has no offset.
                brickImage.Width = _level.Bricks[i].Size.Width * Globals.Zoom;
                brickImage.Height = _level.Bricks[i].Size.Height * Globals.Zoom;
                brickImage.SetValue(Canvas.LeftProperty, _level.Bricks[i].Pos.X * Globals.Zoom + Globals.LeftWallXScreen);
                brickImage.SetValue(Canvas.TopProperty, _level.Bricks[i].Pos.Y * Globals.Zoom);

                // Sets visibility and picture for brick i from its current life and appearance.
                UpdateBrickImage(i);
            }
        }

        //----------------------------------------------------------------------
        //

        public void UpdateBrickImage(int brickIndex)
        {
            // Needs _brickControls built for the current level, since brickIndex indexes both the
            // image pool and Level.Bricks.
            Image brickImage = _brickControls[brickIndex];
            // A dead brick is only hidden; its image stays in the pool.
            if (_level.Bricks[brickIndex].Life <= 0)
            {
                brickImage.Visibility = Visibility.Collapsed;
                return;
            }

            brickImage.Visibility = Visibility.Visible;

            // Only the last hit point changes the picture: a glass brick shows its cracked image
            // and a chaos brick its exploding image.
            if (_level.Bricks[brickIndex].Life == 1)
            {
                if (_level.Bricks[brickIndex].Appearance == BrickAppearance.Glass)
                {
                    brickImage.Source =
                        new System.Windows.Media.Imaging.BitmapImage(
                            Defaults.GetBrickUri(BrickAppearance.GlassCracked, Globals.XResolution));
                }
                else if (_level.Bricks[brickIndex].Appearance == BrickAppearance.Chaos)
                {
                    brickImage.Source =
                        new System.Windows.Media.Imaging.BitmapImage(
                            Defaults.GetBrickUri(BrickAppearance.ChaosExploding, Globals.XResolution));

                    // The chaos brick fades its opacity from 0.5 to 1 over timeBrickLightOn (500
                    // ms). Each call adds a new storyboard to PanelRoot.Resources under a key from
                    // Globals.AddObject, with Globals.RemoveStoryboard_Completed attached to its
                    // Completed event.
                    Storyboard story =
                        new Storyboard();

                    DoubleAnimation fade =
                        new DoubleAnimation();
                    fade.Duration = timeBrickLightOn;
                    fade.From = 0.5;
                    fade.To = 1;
                    story.Children.Add(fade);
                    Storyboard.SetTarget(fade, brickImage);
                    Storyboard.SetTargetProperty(fade, Globals.PathUIElementOpacity);
                    Globals.PanelRoot.Resources.Add(Globals.AddObject(story), story);
                    story.Completed += Globals.RemoveStoryboard_Completed;

                    story.Begin();
                }
                else
                {
                    brickImage.Source =
                        new System.Windows.Media.Imaging.BitmapImage(
                            Defaults.GetBrickUri(_level.Bricks[brickIndex].Appearance, Globals.XResolution));
                }
            }
            else
            {
                // With more than one life left, each appearance uses its normal image; every call
                // creates a new BitmapImage.
                brickImage.Source =
                    new System.Windows.Media.Imaging.BitmapImage(
                        Defaults.GetBrickUri(_level.Bricks[brickIndex].Appearance, Globals.XResolution));
            }
        }

        //----------------------------------------------------------------------
        //

        public void CheckBricks()
        {
            // Checks that brick data and images agree. A brick with no life must have a collapsed
            // image, a live brick a visible one, and any image past the last brick must be
            // collapsed; the first mismatch throws ArgumentOutOfRangeException.
            int i = 0;
            foreach (Brick b in _level.Bricks)
            {
                if (b.Life <= 0)
                {
                    if (_brickControls[i].Visibility != Visibility.Collapsed)
                    {
                        throw new ArgumentOutOfRangeException("visible brick");
                    }
                }
                else
                {
                    if (_brickControls[i].Visibility != Visibility.Visible)
                    {
                        throw new ArgumentOutOfRangeException("invisible brick");
                    }
                }
                // i follows the foreach position so a brick and its image share an index; the loop
                // below continues from the first image with no brick.
                i++;
            }

            for (; i < _brickControls.Count; i++)
            {
                if (_brickControls[i].Visibility != Visibility.Collapsed)
                {
                    throw new ArgumentOutOfRangeException("(2) visible brick error");
                }
            }
        }

        //----------------------------------------------------------------------
        //

        int CompareXY(int i1, int i2)
        {
            // Orders bricks by X ascending, then by Y ascending within the same column. Example:
            // (10, 40) comes before (10, 60), which comes before (20, 0).
            double pos1 = _level.Bricks[i1].Pos.X;
            double pos2 = _level.Bricks[i2].Pos.X;
            if (pos1 < pos2)
            {
                return -1;
            }
            else if (pos1 > pos2)
            {
                return 1;
            }
            else // xs equal, same column
            {
                pos1 = _level.Bricks[i1].Pos.Y;
                pos2 = _level.Bricks[i2].Pos.Y;
                if (pos1 < pos2)
                {
                    return -1;
                }
                else if (pos1 > pos2)
                {
                    return 1;
                }
                else
                {
                    // Identical positions compare equal.
                    return 0;
                }
            }
        }

        //----------------------------------------------------------------------
        //

        public void Fire(out bool isGameRestarted)
        {
            // Places the lightning bolt at the paddle, hits the lowest live brick under each of
            // its two sides, and clips the bolt image at the lowest hit.
            isGameRestarted = false;
            double xScreen = Paddle.PosX * Globals.Zoom;

            // Thickness and Rect are value types, so the margin and clip rectangle are copied into
            // fields, changed, then assigned back whole.
            _boltMargin = Globals.ElementBolt.Margin;
            _boltMargin.Left = xScreen - 208;
            Globals.ElementBolt.Margin = _boltMargin;
            // The bolt is at least 961 tall, and taller when the screen height exceeds that.
            Globals.ElementBolt.Height = Math.Max(Globals.YResolution, 961);

            _boltClipRect = Globals.BoltClipRect.Rect;

            //
            // Check the left and the right side walls of the bolt for hits
            //

            double left = _boltMargin.Left + 160,
                   right = _boltMargin.Left + 352;

            // Each bolt side is tested over a 20-unit band. Example: with _boltMargin.Left 100,
            // the left side spans 250..270 and the right side 442..462.
            double bottom = FireOnBrick(left - 10, left + 10, out isGameRestarted);
            if (!isGameRestarted)
            {
                // The right side is checked only if the left hit did not restart the game; once a
                // restart is reported, no more bricks are hit.
                double bottom2 = FireOnBrick(right - 10, right + 10, out isGameRestarted);
                // The lower hit wins. A side that hit nothing returns 0, so it never wins over a
                // real hit.
                bottom = Math.Max(bottom, bottom2);
            }

            // The clip rectangle's Y follows the lowest hit bottom, shifted by how far the screen
            // height differs from 961.
            _boltClipRect.Y = bottom - (Globals.YResolution - 961);
            Globals.BoltClipRect.Rect = _boltClipRect;

            Globals.AnimBolt.Begin();

            Sounds.Fire();
        }

        //--------------------------------------------------------
        //

        void Earthquake(out bool isGameRestarted)
        {
            // An earthquake destroys a random batch of bricks and adds the shake animation and
            // sound.
            DestroyRandomBricks(true, BoomType.Earthquake, out isGameRestarted);
        }

        //--------------------------------------------------------
        //

        void DestroyRandomBricks(
            bool isEarthquake, 
            BoomType boomType,
            out bool isGameRestarted)
        {
            // Candidates are live bricks that IsDestroyableByPlasmaBall accepts. Each is picked at
            // most once because it leaves the candidate list when chosen.
            isGameRestarted = false;
            List<Brick> bricks = _level.Bricks;
            int count = bricks.Count;

            List<int> potentialBricks = new List<int>(count);
            for (int i = 0; i < count; i++)
            {
                if (bricks[i].IsDestroyableByPlasmaBall() && bricks[i].Life > 0)
                {
                    potentialBricks.Add(i);
                }
            }

            if (isEarthquake)
            {
                Globals.AnimEarthquake.Begin();
                Sounds.Earthquake();
            }

            // Next(2, 7) excludes 7, so 2 to 6 bricks are destroyed, or fewer when the candidates
            // run out.
            int toDestroyCount = Defaults.RandomGenerator.Next(2, 7);
            for (int i = 0; i < toDestroyCount; i++)
            {
                int ind = 0;
                int index = 0;
                Brick brick = null;
                if (potentialBricks.Count == 0)
                {
                    break;
                }

                ind = Defaults.RandomGenerator.Next(potentialBricks.Count);
                index = potentialBricks[ind];
                brick = bricks[index];
                potentialBricks.RemoveAt(ind);

                // The 49 points go through the Score setter, so the multiplier and skill bonuses
                // apply.
                Score += 49;
                // Life is set to 0 outright, whatever it was, so one pick always kills the brick.
                brick.Life = 0;

                // The brick's screen rectangle uses the same Zoom and left-wall mapping as the
                // brick images.
                double brickLeft = brick.Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                double brickRight = brickLeft + brick.Size.Width * Globals.Zoom;
                double brickTop = brick.Pos.Y * Globals.Zoom;
                double brickBottom = brickTop + brick.Size.Height * Globals.Zoom;

                UpdateStatusForZeroLifeBrick(
                    brick, brickLeft, brickTop, brickRight, brickBottom,
                    boomType, out isGameRestarted);
                // A restart ends the loop at once, leaving the remaining picks unused.
                if (isGameRestarted)
                {
                    break;
                }

                bricks[index] = brick;
                // Now that Life is 0, this hides the brick's image.
                UpdateBrickImage(index);
            }
        }

        //--------------------------------------------------------
        //

        void DestroyBricks(
            BrickAppearance brickAppearance, 
            BoomType boomType,
            out bool isGameRestarted)
        {
            // Destroys every live brick of the given appearance, from the last index down, with
            // the same scoring and zero-life handling as DestroyRandomBricks.
            isGameRestarted = false;
            List<Brick> bricks = _level.Bricks;
            int count = bricks.Count;

            for (int i = count - 1; i >= 0; i--)
            {
                Brick brick = bricks[i];
                if (bricks[i].Appearance == brickAppearance && bricks[i].Life > 0)
                {
                    Score += 49;
                    brick.Life = 0;

                    double brickLeft = brick.Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                    double brickRight = brickLeft + brick.Size.Width * Globals.Zoom;
                    double brickTop = brick.Pos.Y * Globals.Zoom;
                    double brickBottom = brickTop + brick.Size.Height * Globals.Zoom;

                    UpdateStatusForZeroLifeBrick(
                        brick, brickLeft, brickTop, brickRight, brickBottom,
                        boomType, out isGameRestarted);
                    // Stops at the first restart; later bricks of that appearance stay untouched.
                    if (isGameRestarted)
                    {
                        break;
                    }

                    bricks[i] = brick;
                    UpdateBrickImage(i);
                }
            }
        }

        //--------------------------------------------------------
        //

        void ShatteringStorm(out bool isGameRestarted)
        {
            // Destroys glass bricks, then cracked glass bricks, then a random batch; each step
            // runs only if the one before did not restart the game.
            isGameRestarted = false;
            DestroyBricks(BrickAppearance.Glass, BoomType.Shatter, out isGameRestarted);
            if (isGameRestarted)
            {
                return;
            }
            DestroyBricks(BrickAppearance.GlassCracked, BoomType.Shatter, out isGameRestarted);
            if (isGameRestarted)
            {
                return;
            }
            DestroyRandomBricks(false, BoomType.Shatter, out isGameRestarted);
        }

        //--------------------------------------------------------
        //

        void FrozenPlain()
        {
            // Turns every live Hard brick, then a random batch of freezable bricks, into Ice.
            // Lives are unchanged, so no brick is removed and the level cannot end here.
            FreezeBricks(BrickAppearance.Hard);
            FreezeRandomBricks();
        }

        //--------------------------------------------------------
        //

        void ShoutOfTheNorth(out bool isGameRestarted)
        {
            isGameRestarted = false;
            // Plays its sound at 0.9, shatters every live Ice brick, then freezes a random batch.
            // Bricks just shattered have no life and cannot be refrozen.
            Sounds.PlayShortSound("Hohoho.mp3", 0.9);
            DestroyBricks(BrickAppearance.Ice, BoomType.Shatter, out isGameRestarted);
            if (isGameRestarted)
            {
                return;
            }
            FreezeRandomBricks();
        }

        //--------------------------------------------------------
        //

        void FreezeRandomBricks()
        {
            // Uses the same random selection as DestroyRandomBricks, 2 to 6 picks with no repeats,
            // but over live bricks that IsFreezable accepts. Each pick scores 49 and changes only
            // the appearance, to Ice.
            List<Brick> bricks = _level.Bricks;
            int count = bricks.Count;

            List<int> potentialBricks = new List<int>(count);
            for (int i = 0; i < count; i++)
            {
                if (bricks[i].IsFreezable() && bricks[i].Life > 0)
                {
                    potentialBricks.Add(i);
                }
            }

            int toFreezeCount = Defaults.RandomGenerator.Next(2, 7);
            for (int i = 0; i < toFreezeCount; i++)
            {
                int ind = 0;
                int index = 0;
                Brick brick = null;
                if (potentialBricks.Count == 0)
                {
                    break;
                }

                ind = Defaults.RandomGenerator.Next(potentialBricks.Count);
                index = potentialBricks[ind];
                brick = bricks[index];
                potentialBricks.RemoveAt(ind);

                Score += 49;
                brick.Appearance = BrickAppearance.Ice;

                bricks[index] = brick;
                // Refreshes the image so the brick shows the Ice picture for its current life.
                UpdateBrickImage(index);
            }
        }

        //--------------------------------------------------------
        //

        void FreezeBricks(BrickAppearance brickAppearance)
        {
            // Turns every live brick of the given appearance into Ice, scoring 49 for each through
            // the Score setter.
            List<Brick> bricks = _level.Bricks;
            int count = bricks.Count;

            for (int i = count - 1; i >= 0; i--)
            {
                Brick brick = bricks[i];
                if (bricks[i].Appearance == brickAppearance && bricks[i].Life > 0)
                {
                    Score += 49;
                    brick.Appearance = BrickAppearance.Ice;

                    bricks[i] = brick;
                    UpdateBrickImage(i);
                }
            }
        }

        //----------------------------------------------------------------------
        //

        public void UpdateStatusForZeroLifeBrick(
            Brick brick, 
            double brickLeft, double brickTop, 
            double brickRight, double brickBottom,
            BoomType boomType,
            out bool isGameRestarted,
            double ballCenterX, double ballCenterY)
        {
            // Handles a brick that has just reached zero life: spawns its bonus, plays the boom
            // effect and counts it in the stats. For a regular brick it also lowers the remaining
            // count and runs the end-of-level check.
            isGameRestarted = false;

            //
            // Record the current bonus if any
            //

            if (brick.Contents != BonusContents.None)
            {
                // The stored bonus is replaced by the one Defaults.GetRealBonus resolves for the
                // current skills. This may be None, and then nothing spawns; the brick's Contents
                // keeps the resolved value.
                brick.Contents = Defaults.GetRealBonus(brick.Contents, Skills);
                if (brick.Contents != BonusContents.None)
                {
                    BonusContents bonus;
                    BonusContents giftBonus;
                    // With the OldManGiftBox skill, a non-bomb bonus is wrapped in a GiftBox when
                    // Next(100), which gives 0..99, falls below OldManChanceForGiftWrap, so that
                    // value acts as a percentage. The real bonus travels inside as giftBonus.
                    if (HasLearned(Shock.RPG.Skills.OldManGiftBox) && brick.Contents != BonusContents.Bomb &&
                        Defaults.RandomGenerator.Next(100) < Defaults.OldManChanceForGiftWrap)
                    {
                        bonus = BonusContents.GiftBox;
                        giftBonus = brick.Contents;
                    }
                    else
                    {
                        bonus = brick.Contents;
                        giftBonus = BonusContents.None;
                    }
                    // The bonus falls from the centre of the brick.
                    SpawnBonus((brickLeft + brickRight) / 2,
                               (brickTop + brickBottom) / 2,
                               bonus, giftBonus);
                }
            }

            double brickXScreen = (brickLeft + brickRight) / 2;
            double brickYScreen = (brickTop + brickBottom) / 2;

            // A negative ballCenterX means no ball position was given, as in the shorter overload,
            // which passes -1.
            if (ballCenterX >= 0)
            {
                // The boom starts at the point of the brick nearest the ball centre, with each
                // coordinate clamped to the brick's edges. Example: a ball at (5, 30) and a brick
                // spanning x 10..50, y 20..40 give (10, 30); a ball inside the brick keeps its own
                // position.
                double x = ballCenterX;
                double y = ballCenterY;
                if (ballCenterY < brickTop)
                {
                    y = brickTop;
                }
                else if (ballCenterY > brickBottom)
                {
                    y = brickBottom;
                }
                if (ballCenterX < brickLeft)
                {
                    x = brickLeft;
                }
                else if (ballCenterX > brickRight)
                {
                    x = brickRight;
                }
                Effects.Boom(x, y, brickXScreen, brickYScreen,
                brickRight - brickLeft, brickBottom - brickTop, 
                boomType, brick.Appearance);
            }
            else // Did not pass ball position
            {
                Effects.Boom(brickXScreen, brickYScreen, brickXScreen, brickYScreen,
                    brickRight - brickLeft, brickBottom - brickTop,
                    boomType, brick.Appearance);
            }
            // Every zero-life brick counts in the level stats, infinite-life bricks included.
            BrickRemovedStatsOnly();

            // Only regular bricks lower _bricksRemaining, matching the count built in
            // CreateSortedBrickIndices.
            if (!brick.HasInfiniteLife)
            {
                RegularBrickRemoved(out isGameRestarted);
            }
        }

        //--------------------------------------------------------
        //

        public void UpdateStatusForZeroLifeBrick(
            Brick brick,
            double brickLeft, double brickTop,
            double brickRight, double brickBottom,
            BoomType boomType,
            out bool isGameRestarted)
        {
            // Passing -1 for both ball coordinates centres the boom on the brick.
            UpdateStatusForZeroLifeBrick(
                brick, brickLeft, brickTop, brickRight, brickBottom, 
                boomType, out isGameRestarted, -1, -1);
        }

        //--------------------------------------------------------
        //

        void BrickRemovedStatsOnly()
        {
            // Raises the per-level brick count that is later handed to the completed screen.
            _stats.Bricks++;
        }

        //--------------------------------------------------------
        //

        double FireOnBrick(double left, double right, out bool isGameRestarted)
        {
            // Finds the live brick lowest on screen whose span overlaps [left, right] and hits it
            // once. It returns that brick's bottom in screen coordinates, or 0 when no brick
            // overlaps.
            isGameRestarted = false;
            List<Brick> bricks = _level.Bricks;
            int count = bricks.Count;
            int foundIndex = -1;
            double bottom = 0;

            for (int j = 0; j < count; j++)
            {
                // The list is sorted by X, so once a brick starts right of the band every later
                // one does too, and the scan can break.
                int sourceIndex = XYSortedVisibleBrickIndices[j];
                double brickLeft = bricks[sourceIndex].Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                if (brickLeft > right)
                {
                    break;
                }
                if (bricks[sourceIndex].Life <= 0)
                {
                    continue;
                }
                double brickRight = brickLeft + bricks[sourceIndex].Size.Width * Globals.Zoom;
                // A brick ending left of the band is skipped with continue, not break, because a
                // later brick in X order may still reach the band.
                if (brickRight < left)
                {
                    continue;
                }
                double brickTop = bricks[sourceIndex].Pos.Y * Globals.Zoom;
                double brickBottom = brickTop + bricks[sourceIndex].Size.Height * Globals.Zoom;
                // Keeps the brick with the largest bottom, which is the lowest one. Example:
                // overlapping bricks with bottoms 40 and 80 pick the one at 80.
                if (brickBottom > bottom)
                {
                    bottom = brickBottom;
                    foundIndex = sourceIndex;
                }
            }

            if (foundIndex < 0)
            {
                return 0;
            }

            //
            // We have the bottom brick for the bolt, hit it
            //

            Brick brick = bricks[foundIndex];
            // An infinite-life brick gives 1 point and loses no life; a regular brick loses one
            // life and scores ScorePerHitWeapon.
            if (brick.HasInfiniteLife)
            {
                Score += 1;
            }
            else // regular brick
            {
                brick.Life--;
                Score += Defaults.ScorePerHitWeapon;
            }

            // Reaching exactly 0 brings the lightning boom and, for a regular brick, the
            // end-of-level check.
            if (brick.Life == 0)
            {
                double brickLeft = bricks[foundIndex].Pos.X * Globals.Zoom + Globals.LeftWallXScreen;
                double brickRight = brickLeft + bricks[foundIndex].Size.Width * Globals.Zoom;
                double brickTop = bricks[foundIndex].Pos.Y * Globals.Zoom;
                double brickBottom = brickTop + bricks[foundIndex].Size.Height * Globals.Zoom;

                UpdateStatusForZeroLifeBrick(
                    brick, brickLeft, brickTop, brickRight, brickBottom, 
                    BoomType.Lightning, out isGameRestarted);
            }

            // On a restart the image refresh is skipped, and the bottom is still returned for
            // clipping the bolt.
            if (isGameRestarted)
            {
                return bottom;
            }

            bricks[foundIndex] = brick;
            // Refreshes the image, so a brick at its last life shows its cracked or exploding
            // picture and a dead one vanishes.
            UpdateBrickImage(foundIndex);
            return bottom;
        }

        //----------------------------------------------------------------------
        // Bonuses
        //

        public void SpawnBonus(double xScreen, double yScreen, BonusContents contents, BonusContents giftContents)
        {
            // A new bonus joins Bonuses and starts falling at once; while any bonus remains, the
            // end-of-level check may wait.
            Bonus bonus = new Bonus(xScreen, yScreen, contents, giftContents);
            Bonuses.Add(bonus);
            bonus.StartMoving();
        }

        //

        public void ReceiveBonus(
            BonusContents contents,
            BonusContents giftContents,
            out bool isGameRestarted)
        {
            // Every bonus, bombs included, plays the pickup sound and adds ScorePerBonus through
            // the multiplier-aware Score setter.
            Sounds.ReceiveBonus();
            Score += Defaults.ScorePerBonus;
            if (contents != BonusContents.Bomb && contents != BonusContents.None)
            {
                // Only real bonuses count in the level stats.
                _stats.Bonuses ++;
            }
            isGameRestarted = false;

            switch (contents)
            {
            case BonusContents.Balls3:

                // Adds two balls built from Balls[0] with -30 and 30, giving three with the
                // original.
                Balls.Add(new Ball(Balls[0], -30));
                Balls.Add(new Ball(Balls[0],  30));

                // Lowers Received by 8 and Dropped by 10. Both setters clamp at 0, and Dropped is
                // also clamped to Received, which is set first. Example: 20 received and 5 dropped
                // become 12 and 0, so reflexes become 100.
                BallsReceived += -8;
                BallsDropped -= 10;
                break;

            case BonusContents.Balls7:

                // Adds six balls from Balls[0], the second argument stepping by 360/7 (about
                // 51.43) up to 6/7 of 360, giving seven balls with the original.
                Balls.Add(new Ball(Balls[0], 360.0/7 * 1));
                Balls.Add(new Ball(Balls[0], 360.0/7 * 2));
                Balls.Add(new Ball(Balls[0], 360.0/7 * 3));
                Balls.Add(new Ball(Balls[0], 360.0 / 7 * 4));
                Balls.Add(new Ball(Balls[0], 360.0 / 7 * 5));
                Balls.Add(new Ball(Balls[0], 360.0 / 7 * 6));

                // Makes the same counter change as Balls3, except that Received drops by only 4.
                BallsReceived += -4;
                BallsDropped -= 10;
                break;

            case BonusContents.NormalPaddle:

                // Normal and Weapon states release a ball held by the magnet; switching to Magnet
                // keeps it held.
                Paddle.State = PaddleState.Normal;
                ReleaseMagnetizedBalls();
                break;

            case BonusContents.Magnet:

                Paddle.State = PaddleState.Magnet;
                break;

            case BonusContents.Weapon:

                Paddle.State = PaddleState.Weapon;
                ReleaseMagnetizedBalls();
                break;

            case BonusContents.ExpandPaddle:

                Paddle.IncreaseWidth();
                break;

            case BonusContents.ReducePaddle:

                Paddle.DecreaseWidth();
                break;

            case BonusContents.ExtraLife:

                Life++;
                break;

            case BonusContents.Bomb:
                
                // A bomb costs a life unless ShockLordShield is learned and the survival roll
                // succeeds. A player who survives may also win ShockShieldBonusPoints on a second
                // roll.
                if (HasLearned(Shock.RPG.Skills.ShockLordShield))
                {
                    if (Defaults.RPG.HasChance(Defaults.RPG.ShockShieldSurvivalChance))
                    {
                        if (Defaults.RPG.HasChance(Defaults.RPG.ShockShieldBonusChance))
                        {
                            Score += Defaults.RPG.ShockShieldBonusPoints;
                        }
                    }
                    else
                    {
                        // RemoveLife either restarts the level or ends the game, so the flag tells
                        // callers to stop treating the current balls and bricks as live.
                        RemoveLife();
                        isGameRestarted = true;
                    }
                }
                else
                {
                    RemoveLife();
                    isGameRestarted = true;
                }
                break;

            case BonusContents.NormalBalls:

                foreach (Ball ball in Balls)
                {    
                    ball.State = BallState.Normal;
                }
                break;

            case BonusContents.PlasmaBalls:

                foreach (Ball ball in Balls)
                {
                    ball.State = BallState.Plasma;
                }
                Sounds.PlasmaBall();
                break;

            case BonusContents.EnlargeBalls:

                foreach (Ball ball in Balls)
                {
                    // Every ball in play grows by the same increment, just as the other per-ball
                    // bonuses below act on every ball.
                    ball.Radius += Defaults.BallRadiusIncrement;
                }
                break;

            case BonusContents.ReduceBalls:
                foreach (Ball ball in Balls)
                {
                    ball.Radius -= Defaults.BallRadiusIncrement;
                }
                break;

            case BonusContents.SpeedUp:

                foreach (Ball ball in Balls)
                {
                    ball.Speed += Defaults.BallSpeedIncrement;
                }
                break;

            case BonusContents.SlowDown:

                foreach (Ball ball in Balls)
                {
                    ball.Speed -=  Defaults.BallSpeedIncrement;
                }
                break;

            case BonusContents.GlobeLightning:

                foreach (Ball ball in Balls)
                {
                    ball.IsInGlobeMode = true;
                }
                break;

            case BonusContents.Wall:

                // Turning the wall on also restarts its timer, even when it is already up, so
                // catching another Wall extends it.
                IsVillagerWallEnabled = true;
                break;

            case BonusContents.Earthquake:
                
                // The earthquake can finish the level, and then it reports a restart.
                Earthquake(out isGameRestarted);
                break;
                
            case BonusContents.EssenceShield:
                
                // The shield effect appears only on the change from off to on.
                IsEssenceShieldEnabled = true;
                break;

            case BonusContents.FireBalls:

                foreach (Ball ball in Balls)
                {
                    ball.State = BallState.Fire;
                }
                break;
                
            case BonusContents.Coin:

                Coins ++;
                break;

            case BonusContents.Luck:

                // Next's upper bound is excluded, so this gives 1 to 5 coins.
                Coins += Defaults.RandomGenerator.Next(Defaults.RPG.LuckCoinsMin, Defaults.RPG.LuckCoinsMax + 1);
                break;

            case BonusContents.Waterworld:

                foreach (Ball ball in Balls)
                {
                    // Each ball slows by BallSpeedIncrement times its own random whole multiplier
                    // between the two RPG bounds; the +1 makes both bounds inclusive.
                    ball.Speed -= 
                        Defaults.BallSpeedIncrement * 
                        Defaults.RandomGenerator.Next(Defaults.RPG.WaterworldDecrementMultiplierMin,
                            Defaults.RPG.WaterworldDecrementMultiplierMax + 1);
                }
                break;

            case BonusContents.Pigmaster:

                // Only the common sound, score and stats apply to this bonus.
                break;

            case BonusContents.Snowball:

                foreach (Ball ball in Balls)
                {
                    ball.State = BallState.Snow;
                }
                break;

            case BonusContents.GiftBox:

                // A wrapped bonus is opened first. Otherwise a random bonus is drawn and used
                // unless it is a Bomb or another GiftBox.
                if (giftContents != BonusContents.None)
                {
                    ReceiveBonus(giftContents, BonusContents.None, out isGameRestarted);
                    if (isGameRestarted)
                    {
                        return;
                    }
                }
                else
                {
                    BonusContents giftBonus = Defaults.GetRandomBonus();
                    if (giftBonus != BonusContents.Bomb &&
                        giftBonus != BonusContents.GiftBox)
                    {
                        ReceiveBonus(giftBonus, BonusContents.None, out isGameRestarted);
                        if (isGameRestarted)
                        {
                            return;
                        }
                    }
                }
                {
                    // A second random draw follows in every case, with the same Bomb and GiftBox
                    // exclusion, so one gift box yields up to two bonuses. Each nested
                    // ReceiveBonus adds its own sound and score.
                    BonusContents giftBonus = Defaults.GetRandomBonus();
                    if (giftBonus != BonusContents.Bomb &&
                        giftBonus != BonusContents.GiftBox)
                    {
                        ReceiveBonus(giftBonus, BonusContents.None, out isGameRestarted);
                        if (isGameRestarted)
                        {
                            return;
                        }
                    }
                }
                break;

            case BonusContents.ShatteringStorm:

                ShatteringStorm(out isGameRestarted);
                break;

            case BonusContents.FrozenPlain:

                FrozenPlain();
                break;

            case BonusContents.ShoutOfTheNorth:

                ShoutOfTheNorth(out isGameRestarted);
                break;
            }

            // The end-of-level check waits while bonuses are falling, so a bonus pickup is another
            // point at which the level can be found complete.
            if (!isGameRestarted)
            {
                CheckEndOfLevelAndShowCompletedScreenIfNeeded(false, out isGameRestarted);
            }
        }

        //--------------------------------------------------------
        //

        public void RemoveLife()
        {
            // With no spare paddle left the game ends; otherwise one is spent and the level
            // restarts with its current bricks.
            if (Life == 0)
            {
                GameOver();
                return;
            }

            Life--;
            RestartLevel();
        }

        //--------------------------------------------------------
        //

        public void ReleaseMagnetizedBalls()
        {
            // Starts the ball the paddle holds and clears the reference, so that ball is released
            // only once.
            if (Paddle.AttachedBall != null)
            {
                Paddle.AttachedBall.StartMoving();
                Paddle.AttachedBall = null;
            }
        }

        //----------------------------------------------------------------------
        //

        public void RegularBrickRemoved(out bool isGameRestarted)
        {
            // Called once for each regular brick that reaches zero life, right after the stats
            // update.
            _bricksRemaining--;
            CheckEndOfLevelAndShowCompletedScreenIfNeeded(false, out isGameRestarted);
        }

        //--------------------------------------------------------
        // Do not start the level if there are bonuses falling from bricks
        //

        public void CheckEndOfLevelAndShowCompletedScreenIfNeeded(
            bool isBallDropping,
            out bool isGameRestarted)
        {
            // With bricks left the level goes on. With no bricks but bonuses still falling it
            // waits, unless a ball is dropping and at most one ball is in play, and then it
            // completes anyway. With no bricks and no bonuses it completes, shows the screen and
            // reports isGameRestarted as true.
            if (_bricksRemaining > 0)
            {
                isGameRestarted = false;
                return;
            }
            if (Bonuses.Count > 0)
            {
                if (isBallDropping)
                {
                    if (Balls.Count <= 1)
                    {
                        isGameRestarted = true;
                        ShowLevelCompletedScreen();
                        return;
                    }
                }
                isGameRestarted = false;
                return;
            }
            isGameRestarted = true;
            ShowLevelCompletedScreen();
        }

        //--------------------------------------------------------
        //

        public void StartLevel(int levelIndex)
        {
            // An out-of-range index, negative or past the last level, falls back to level 0.
            State = GameState.NotStarted;
            _currentLevel = levelIndex;
            if (_currentLevel >= Globals.Levels.Count ||
                _currentLevel < 0)
            {
                _currentLevel = 0;
            }

            StartNewLevel(Globals.GetLevel(_currentLevel), _currentLevel);
        }

        //----------------------------------------------------------------------
        //

        void ShowLevelCompletedScreen()
        {
            // Play stops and every ball and bonus halts before the stats are read.
            State = GameState.NotStarted;
            StopMovementOnScreen();

            // A clone of the stats is filled in and handed over, leaving _stats itself unchanged
            // here.
            LevelStats completedStats = _stats.Clone();
            // TotalScore is the whole game's score, while LevelScore in the stats counts only this
            // level's gains.
            completedStats.TotalScore = Score;

            // Level time runs from the StartTime in the stats up to now.
            completedStats.Time = DateTime.Now - completedStats.StartTime;

            completedStats.AvailableBonuses = Level.TotalBonuses;

            Globals.ShowLevelCompleted(completedStats);
        }

        //--------------------------------------------------------
        //

        public void StartNextLevel()
        {
            // After the last level, play wraps to level 0 and the shared per-hit speed increment
            // grows by 0.002, so each later loop runs faster.
            State = GameState.NotStarted;
            _currentLevel++;
            if (_currentLevel >= Globals.Levels.Count)
            {
                Defaults.BallSpeedIncrementPerHit += 0.002;
                _currentLevel = 0;
            }
            StartLevel(_currentLevel);
        }

        //----------------------------------------------------------------------
        //

        public bool HasLearned(Skills skill)
        {
            // Tests the skill against the Skills bit mask through Defaults.HasLearned.
            return Defaults.HasLearned(Skills, skill);
        }

        //----------------------------------------------------------------------
        //

        public void LearnSkill(Skills skillToLearn)
        {
            // Skills are bit flags, so the new one is ORed in and learning it twice changes
            // nothing; the setter then refreshes the random bonus table.
            Skills |= (uint) skillToLearn;
        }

        //----------------------------------------------------------------------
        // Called from time depenedant animations
        //

        public void UpdateStatesOnTimer(DateTime now)
        {
            // The villager wall switches itself off once VillagerWallTime has passed since it was
            // last turned on.
            if (_isVillagerWallEnabled)
            {
                if ((now - _villagerWallStartTime) > Defaults.RPG.VillagerWallTime)
                {
                    IsVillagerWallEnabled = false;
                }
            }
        }

        //----------------------------------------------------------------------

        public Level Level
        {
            get
            {
                return _level;
            }
            set
            {
                // Any assignment, even of the same level object, rebuilds the sorted indices and
                // remaining count from its bricks.
                _level = value;
                CreateSortedBrickIndices();
            }
        }

        //--------------------------------------------------------

        public int CurrentLevelIndex
        {
            get { return _currentLevel; }
        }

        //----------------------------------------------------------------------

        public bool IsEssenceShieldEnabled
        {
            get
            {
                return _isEssenceShieldEnabled;
            }
            set
            {
                // Only a real change shows or hides the shield effect.
                if (_isEssenceShieldEnabled == value)
                {
                    return;
                }
                _isEssenceShieldEnabled = value;

                if (_isEssenceShieldEnabled)
                {
                    Effects.ShowEssenceShield();
                }
                else
                {
                    Effects.HideEssenceShield();
                }
            }
        }

        //----------------------------------------------------------------------

        public bool IsVillagerWallEnabled
        {
            get
            {
                return _isVillagerWallEnabled;
            }
            set
            {
                // The start time is refreshed on every true assignment, before the unchanged
                // check, so re-enabling an active wall restarts its timer; false never touches the
                // time.
                if (value)
                {
                    _villagerWallStartTime = DateTime.Now;
                }
                if (_isVillagerWallEnabled == value)
                {
                    return;
                }
                _isVillagerWallEnabled = value;

                if (_isVillagerWallEnabled)
                {
                    Effects.ShowVillagerWall();
                }
                else
                {
                    Effects.HideVillagerWall();
                }
            }
        }

        //----------------------------------------------------------------------
        // Skills

        public uint Skills
        {
            get { return _skills; }
            set 
            { 
                // Each change refreshes the random bonus table in Defaults so later bonus draws
                // match the skills.
                _skills = value;
                Defaults.UpdateRandomBonusesTableOnSkillsChange(_skills);
            }
        }

        //----------------------------------------------------------------------
        // Individual mutable properties
        //

        //
        // Indices sorted per brick (x, y) coordinates
        //

        public List<int> XYSortedVisibleBrickIndices = new List<int>();

        //
        // All brick image controls
        //

        List<Image> _brickControls = new List<Image>();
        
        //----------------------------------------------------------------------

        public List<Ball> Balls = new List<Ball>(5);
        /// <summary>
        /// Bonuses now falling; the end-of-level check waits while any remain.
        /// </summary>
        public List<Bonus> Bonuses = new List<Bonus>();
        
        //----------------------------------------------------------------------
        // Score and stats
        //
        public double _score = 0;
        public int _coins = 0;
        int _ballsReceived = 0;
        int _ballsDropped = 0;
        /// <summary>
        /// Derived from reflexes, capped at MAXIMUM_SCORE_MULTIPLIER, and applied to every score
        /// increase.
        /// </summary>
        double _scoreMultiplier = 1;
        /// <summary>
        /// Regular bricks still alive; when it reaches zero the level can end.
        /// </summary>
        int _bricksRemaining = 0;
        Level _level;

        int _currentLevel = 0;
        int _life = 0;

        /// <summary>
        /// Flag whether or not this is the first level the player starts with after
        /// losing all lives and getting a game over
        /// </summary>
        public bool FirstLevelAfterGameOver = true;

        /// <summary>
        /// Per-level stats, reset by RestartLevel and cloned for the completed screen.
        /// </summary>
        LevelStats _stats = new LevelStats();

        //--------------------------------------------------------

        public int Score
        {
            get
            {
                return (int)_score;
            }
            set
            {
                // An increase is scaled: the gain is multiplied by ScoreMultiplier, then by
                // FuryPercent with ShockLordFury, then by 1.05 on the ShockLord path, and added to
                // _score and the level stats. Example: Score 100 and multiplier 1.5, with no skill
                // and another path, make Score += 49 add 73.5. A lower or equal value is stored as
                // given and touches no stats.
                double newScore = value;

                // The comparison and the gain use the truncated Score, so a fraction such as 0.5
                // carried in _score survives the increase.
                if (newScore > Score)
                {
                    double deltaScore = (newScore - Score) * ScoreMultiplier;
                    if (HasLearned(Shock.RPG.Skills.ShockLordFury))
                    {
                        deltaScore *= Defaults.RPG.FuryPercent;
                    }
                    if (ChosenPath == GamePath.ShockLord)
                    {
                        deltaScore *= 1.05;
                    }
                    _score += deltaScore;
                    _stats.LevelScore += deltaScore;
                }
                else
                {
                    _score = newScore;
                }
                // The display shows the whole score with its fraction cut off.
                Globals.TextScore.Text = ((int)_score).ToString();
            }
        }

        //--------------------------------------------------------

        public int Coins
        {
            get
            {
                return _coins;
            }
            set
            {
                int newCoins = value ;

                // Only gains go into the level stats; spending coins lowers the total but not the
                // stats.
                if (newCoins > _coins)
                {
                    int deltaCoins = newCoins - _coins;

                    _stats.Coins += deltaCoins;
                }
                _coins = newCoins;

                Globals.TextCoins.Text = _coins.ToString();
            }
        }

        //--------------------------------------------------------
        //

        public int BallsReceived
        {
            get
            {
                return _ballsReceived;
            }
            set
            {
                // A negative value is clamped to 0.
                _ballsReceived = value;
                if (_ballsReceived < 0) _ballsReceived = 0;
                UpdateScoreMultiplierAndReflexesView();
            }
        }

        //--------------------------------------------------------
        //

        public int BallsDropped
        {
            get
            {
                return _ballsDropped;
            }
            set
            {
                // Clamped to 0..BallsReceived. Example: -3 becomes 0, and 25 with 20 received
                // becomes 20.
                _ballsDropped = value;
                if (_ballsDropped < 0) _ballsDropped = 0;
                if (_ballsDropped > _ballsReceived) _ballsDropped = _ballsReceived;
                UpdateScoreMultiplierAndReflexesView();
            }
        }

        //--------------------------------------------------------

        void UpdateScoreMultiplierAndReflexesView()
        {
            // The multiplier is 1 plus reflexes as a fraction, so reflexes 85 give 1.85; with no
            // balls received it is 1. The reflexes badge is hidden for the Shy rating and
            // otherwise shows that rating's image.
            int reflexes = Reflexes;
            if (_ballsReceived <= 0)
            {
                ScoreMultiplier = 1;
            }
            else
            {
                ScoreMultiplier = 1 + (double)reflexes/100;
            }
            ReflexesRating rating = Defaults.ReflexesFromRating(reflexes);
            if (rating == ReflexesRating.Shy)
            {
                Globals.ImageReflexes.Visibility =Visibility.Collapsed;
            }
            else
            {
                Globals.ImageReflexes.Source =
                    new System.Windows.Media.Imaging.BitmapImage(
                        Defaults.GetReflexesUri(rating));
                Globals.ImageReflexes.Visibility = Visibility.Visible;
            }
        }

        //--------------------------------------------------------
        //

        double ScoreMultiplier
        {
            get
            {
                return _scoreMultiplier;
            }
            set
            {
                // A value above the cap is stored as the cap, with a maximum notice. A value
                // within about 0.001 of 1 hides the text, and any other shows it with up to two
                // decimals, so 1.5 shows as "Score x1.5".
                if (value > MAXIMUM_SCORE_MULTIPLIER)
                {
                    _scoreMultiplier = MAXIMUM_SCORE_MULTIPLIER;
                    Globals.TextMultiplier.Text = "Score Multiplier Maximum";
                    Globals.TextMultiplier.Visibility = Visibility.Visible;
                }
                else
                {
                    _scoreMultiplier = value;
                    if (Math.Abs(_scoreMultiplier - 1) < 0.001)
                    {
                        Globals.TextMultiplier.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        Globals.TextMultiplier.Text =
                            String.Format("Score x{0}", _scoreMultiplier.ToString("#.##"));
                        Globals.TextMultiplier.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        //--------------------------------------------------------
        //

        public int Reflexes
        {
            get
            {
                // Returns -1 when no balls were received, otherwise 100 minus the dropped
                // percentage using integer division. Example: 20 received and 3 dropped give 300 /
                // 20 = 15, so 85.
                if (_ballsReceived <= 0)
                {
                    return -1;
                }
                else
                {
                    return 100 - (_ballsDropped * 100) / _ballsReceived;
                }
            }
        }

        //--------------------------------------------------------
        //

        public string DebugStr
        {
            get
            {
                // Reads and writes the score text directly, bypassing _score; the next Score
                // assignment overwrites it.
                return Globals.TextScore.Text;
            }
            set
            {
                Globals.TextScore.Text = value;
            }
        }

        //--------------------------------------------------------

        public int Life
        {
            get
            {
                return _life;
            }
            set
            {
                // Every change refreshes the life text, including the decrement in RemoveLife.
                _life = value;
                Globals.TextLife.Text = _life.ToString();
            }
        }

        //----------------------------------------------------------------------
        // RPG
        //

        public GamePath ChosenPath = GamePath.ShockLord;

        //--------------------------------------------------------
        // Essence shield & Villager wall
        //

        bool _isEssenceShieldEnabled = false;

        //--------------------------------------------------------
        // Villager wall
        //

        DateTime _villagerWallStartTime = new DateTime(1, 1, 1);

        /// <summary>
        /// UpdateStatesOnTimer reads this to expire the wall. Change it only through
        /// IsVillagerWallEnabled so the effect and the timer stay in step.
        /// </summary>
        bool _isVillagerWallEnabled = false;

        //--------------------------------------------------------
        // Skills

        uint _skills = 0;

        //----------------------------------------------------------------------
        // Paddle
        //

        public Paddle Paddle;

        //----------------------------------------------------------------------
        // Game state
        //

        public GameState State;

        //----------------------------------------------------------------------
        // Storyboard
        //

        static Duration timeBrickLightOn = new Duration(TimeSpan.FromMilliseconds(500));

        //----------------------------------------------------------------------
        // Bolt animation
        //

        Thickness _boltMargin;
        /// <summary>
        /// A working copy of BoltClipRect.Rect that Fire changes and then assigns back whole.
        /// </summary>
        Rect _boltClipRect;
    }
}
