using System.Windows;
using System.Windows.Controls;

namespace Shock
{
    /// <summary>
    /// Plays the brick, wall and shield effects. Wall and brick explosions reuse pooled elements
    /// from Globals in round-robin order, while shatter effects create a new Fireworks element on
    /// each call.
    /// </summary>
    public static class Effects
    {
        // The used images for walls are vertical with a width of 360 px and height of 270 px.
        private const int WallEffectImageWidthDeg0 = 360;
        /// <summary>
        /// With the 360 and 270 values, a left or right wall hit at y = 300 places the top at 300 -
        /// 180 = 120, and a bottom hit at y = 500 places the top at 500 - 270 = 230.
        /// </summary>
        private const int WallEffectImageHeightDeg0 = 270;

        /// <summary>
        /// Shows the essence shield effect. Both objects are already displayed at their corresponding locations. It uses two animations, one for the shield itself and another for the energy rail. They are both started in normal direction and they also automatically hide themselves at the end.
        /// </summary>
        public static void ShowEssenceShield()
        {
            // Both images are made visible before the storyboard starts, so the appear animation
            // plays on shown elements.
            Globals.ImageEssenceShieldEffect.Visibility = System.Windows.Visibility.Visible;
            Globals.ImageEssenceShieldRail.Visibility = System.Windows.Visibility.Visible;
            Globals.AnimEssenceShieldAppear.Begin();
        }

        /// <summary>
        /// Starts hiding the essence shield effects. These effects are always hiding them-selves and normally there is no need to call this function - unless a new round is jumping in and the old objects are invalid.
        /// </summary>
        public static void HideEssenceShield()
        {
            Globals.AnimEssenceShieldDisappear.Begin();
        }

        /// <summary>
        /// Shows the villager wall effect. When shown once, it should be kept so until it dies. Infact this action is practically an end user wait state.
        /// </summary>
        public static void ShowVillagerWall()
        {
            Globals.ImageWall.Visibility = System.Windows.Visibility.Visible;
            Globals.AnimWallAppear.Begin();
        }

        /// <summary>
        /// Hides the villager wall effect. This should be normally used only by the new coming data.
        /// </summary>
        public static void HideVillagerWall()
        {
            Globals.AnimWallDisappear.Begin();
        }

        /// <summary>
        /// The left wall effect starts at the hit x and extends to the right. The 360 px side runs
        /// vertically and is centred on the hit y.
        /// </summary>
        public static void BoomLeftWall(double xScreen, double yScreen)
        {
            // Round-robin slot: take the current index, then advance it and wrap to 0 at the pool
            // size. Once the calls outrun the pool, the oldest slot is moved and its storyboard is
            // begun again.
            int index = Globals.CurrentBoomLeftWallIndex;
            Globals.CurrentBoomLeftWallIndex++;
            if (Globals.CurrentBoomLeftWallIndex >= Globals.BoomLeftWallAnimCount)
                Globals.CurrentBoomLeftWallIndex = 0;
            Canvas.SetLeft(Globals.BoomLeftWallElements[index], xScreen);
            Canvas.SetTop(Globals.BoomLeftWallElements[index], yScreen - (WallEffectImageWidthDeg0 / 2));
            Globals.BoomLeftWallAnims[index].Begin();
        }

        public static void BoomRightWall(double xScreen, double yScreen)
        {
            int index = Globals.CurrentBoomRightWallIndex;
            Globals.CurrentBoomRightWallIndex++;
            if (Globals.CurrentBoomRightWallIndex >= Globals.BoomRightWallAnimCount)
                Globals.CurrentBoomRightWallIndex = 0;
            // The 270 px side runs horizontally, so the right edge lands on the hit x. A hit at x
            // = 800 places the left edge at 530.
            Canvas.SetLeft(Globals.BoomRightWallElements[index], xScreen - WallEffectImageHeightDeg0);
            Canvas.SetTop(Globals.BoomRightWallElements[index], yScreen - (WallEffectImageWidthDeg0 / 2));
            Globals.BoomRightWallAnims[index].Begin();
        }

        public static void BoomTopWall(double xScreen, double yScreen)
        {
            int index = Globals.CurrentBoomTopWallIndex;
            Globals.CurrentBoomTopWallIndex++;
            if (Globals.CurrentBoomTopWallIndex >= Globals.BoomTopWallAnimCount)
                Globals.CurrentBoomTopWallIndex = 0;
            // The 360 px side runs horizontally and is centred on the hit x. The effect starts at
            // the hit y and extends downward.
            Canvas.SetLeft(Globals.BoomTopWallElements[index], xScreen - (WallEffectImageWidthDeg0 / 2));
            Canvas.SetTop(Globals.BoomTopWallElements[index], yScreen);
            Globals.BoomTopWallAnims[index].Begin();
        }

        public static void BoomBottomWall(double xScreen, double yScreen)
        {
            int index = Globals.CurrentBoomBottomWallIndex;
            Globals.CurrentBoomBottomWallIndex++;
            if (Globals.CurrentBoomBottomWallIndex >= Globals.BoomBottomWallAnimCount)
                Globals.CurrentBoomBottomWallIndex = 0;
            Canvas.SetLeft(Globals.BoomBottomWallElements[index], xScreen - (WallEffectImageWidthDeg0 / 2));
            // The bottom edge lands on the hit y, so the effect extends upward into the playfield.
            Canvas.SetTop(Globals.BoomBottomWallElements[index], yScreen - WallEffectImageHeightDeg0);
            Globals.BoomBottomWallAnims[index].Begin();
        }

        public static void Boom(double xScreen, double yScreen, double centerX, double centerY, double width, double height, BoomType type, BrickAppearance brickAppearance)
        {
            // Ice and glass bricks always shatter, whatever the boom type, and return early. Only
            // Ice passes true to Fireworks.
            if (brickAppearance == BrickAppearance.Ice || brickAppearance == BrickAppearance.GlassCracked || brickAppearance == BrickAppearance.Glass)
            {
                // The width and height are truncated to whole pixels.
                Fireworks fw = new Fireworks(Defaults.ShatterEffectTimeSpan, (int)width, (int)height, brickAppearance == BrickAppearance.Ice);
                // Fireworks are placed at the brick centre, not at the screen hit point used by
                // the pooled effects.
                Canvas.SetLeft(fw, centerX);
                Canvas.SetTop(fw, centerY);
                Globals.BoomContaier.Children.Add(fw);
                fw.Start();
                Sounds.BrickExplode(brickAppearance);
                return;
            }
            // Every branch below plays the brick sound exactly once. Earthquake and unknown types
            // play only the sound.
            switch (type)
            {
                case BoomType.Lightning:
                    {
                        int index = Globals.CurrentBoomIndex;
                        Globals.CurrentBoomIndex++;
                        if (Globals.CurrentBoomIndex >= Globals.BoomAnimCount)
                            Globals.CurrentBoomIndex = 0;
                        // These offsets put the element's point (320, 240) on the hit point.
                        Canvas.SetLeft(Globals.BoomElements[index], xScreen - 320);
                        Canvas.SetTop(Globals.BoomElements[index], yScreen - 240);
                        Globals.BoomAnims[index].Begin();
                        Sounds.BrickExplode(brickAppearance);
                        break;
                    }

                case BoomType.Fire:
                    {
                        int index = Globals.CurrentBoomFireIndex;
                        Globals.CurrentBoomFireIndex++;
                        if (Globals.CurrentBoomFireIndex >= Globals.BoomFireAnimCount)
                            Globals.CurrentBoomFireIndex = 0;
                        // These offsets put the element's point (200, 200) on the hit point.
                        Canvas.SetLeft(Globals.BoomFireElements[index], xScreen - 200);
                        Canvas.SetTop(Globals.BoomFireElements[index], yScreen - 200);
                        Globals.BoomFireAnims[index].Begin();
                        Sounds.BrickExplode(brickAppearance);
                        break;
                    }

                case BoomType.Earthquake:
                    {
                        Sounds.BrickExplode(brickAppearance);
                        break;
                    }

                case BoomType.Shatter:
                    {
                        Fireworks fw = new Fireworks(Defaults.ShatterEffectTimeSpan, (int)width, (int)height, false);
                        Canvas.SetLeft(fw, centerX);
                        Canvas.SetTop(fw, centerY);
                        Globals.BoomContaier.Children.Add(fw);
                        fw.Start();
                        Sounds.BrickExplode(brickAppearance);
                        break;
                    }

                default:
                    {
                        Sounds.BrickExplode(brickAppearance);
                        break;
                    }
            }
        }
    }
}
