using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Shock
{
    /// <summary>
    /// A shattering brick: small shards fly out from the element's Canvas position while the
    /// whole fades away. Once its duration has run, the element removes itself from its parent
    /// panel.
    /// </summary>
    class Fireworks : Canvas
    {
        private const int ShardCount = 8;
        private Storyboard _storyboard = new Storyboard();

        /// <summary>
        /// Builds the shards of a brick of the given size, light blue for ice, else white.
        /// </summary>
        public Fireworks(TimeSpan duration, int width, int height, bool isIce)
        {
            Brush brush = new SolidColorBrush(isIce ? Color.FromArgb(255, 170, 220, 255) : Colors.White);
            double size = Math.Max(3, Math.Min(width, height) / 3);
            for (int i = 0; i < ShardCount; i++)
            {
                Rectangle shard = new Rectangle();
                shard.Width = size;
                shard.Height = size;
                shard.Fill = brush;
                Canvas.SetLeft(shard, -size / 2);
                Canvas.SetTop(shard, -size / 2);
                this.Children.Add(shard);
                // The shards spread evenly around the centre, each flying a random distance of
                // one half to one and a half brick sizes.
                double angle = 2 * Math.PI * i / ShardCount;
                double distance = 0.5 + Defaults.RandomGenerator.NextDouble();
                AddAnimation(shard, Globals.PathCanvasLeft, Math.Cos(angle) * width * distance - size / 2, duration);
                AddAnimation(shard, Globals.PathCanvasTop, Math.Sin(angle) * height * distance - size / 2, duration);
            }
            AddAnimation(this, Globals.PathOpacity, 0, duration);
            _storyboard.Completed += new EventHandler(Storyboard_Completed);
        }

        /// <summary>
        /// Starts the effect; the element must already be in a panel.
        /// </summary>
        public void Start()
        {
            _storyboard.Begin();
        }

        private void AddAnimation(DependencyObject target, PropertyPath path, double to, TimeSpan duration)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.To = to;
            animation.Duration = new Duration(duration);
            Storyboard.SetTarget(animation, target);
            Storyboard.SetTargetProperty(animation, path);
            _storyboard.Children.Add(animation);
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            ((Panel)this.Parent).Children.Remove(this);
        }
    }
}
