/*
 * Holds one brick's appearance, bonus contents, life and placement, and answers from Appearance
 * alone which ball kinds can destroy it and whether it can be frozen.
 */
using System.Windows;

namespace Shock
{
    class Brick
    {
        public int Life;
        public bool HasInfiniteLife;
        public BrickAppearance Appearance;
        public BonusContents Contents;
        public Point Pos;
        public Size Size;

        public Brick(BrickAppearance appearance, BonusContents contents,
            bool hasInfiniteLife, int life, int x, int y, int width, int height)
        {
            this.Appearance = appearance;
            this.Contents = contents;
            this.HasInfiniteLife = hasInfiniteLife;
            this.Life = life;
            this.Pos = new Point(x, y);
            this.Size = new Size(width, height);
        }

        /// <summary>
        /// Hard, Teleport and NoBrick bricks resist a normal ball; Life and HasInfiniteLife play no
        /// part in any of these checks.
        /// </summary>
        public bool IsDestroyableByNormalBall()
        {
            return (this.Appearance != BrickAppearance.Hard &&
                    this.Appearance != BrickAppearance.Teleport &&
                    this.Appearance != BrickAppearance.NoBrick);
        }

        /// <summary>
        /// Unlike a normal ball, plasma also destroys Hard bricks, while Teleport and NoBrick stay
        /// immune.
        /// </summary>
        public bool IsDestroyableByPlasmaBall()
        {
            return (this.Appearance != BrickAppearance.Teleport &&
                    this.Appearance != BrickAppearance.NoBrick);
        }

        /// <summary>
        /// Ice bricks cannot be frozen again, nor can any brick that plasma cannot destroy.
        /// </summary>
        public bool IsFreezable()
        {
            return (IsDestroyableByPlasmaBall() &&
                    this.Appearance != BrickAppearance.Ice);
        }
    }
}
