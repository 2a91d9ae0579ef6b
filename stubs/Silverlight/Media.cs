// Stand-in for the Silverlight runtime's System.Windows.Media and System.Windows.Media.Imaging: colours, brushes,
// transforms, geometries and image sources, which only keep their values; no image is decoded.
using System.Windows.Markup;

namespace System.Windows.Media
{
    /// <summary>
    /// A colour of alpha, red, green and blue.
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Gets or sets the alpha (opacity).
        /// </summary>
        public byte A { get; set; }

        /// <summary>
        /// Gets or sets the red part.
        /// </summary>
        public byte R { get; set; }

        /// <summary>
        /// Gets or sets the green part.
        /// </summary>
        public byte G { get; set; }

        /// <summary>
        /// Gets or sets the blue part.
        /// </summary>
        public byte B { get; set; }

        /// <summary>
        /// Creates a colour.
        /// </summary>
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    /// <summary>
    /// Named colours.
    /// </summary>
    public static class Colors
    {
        /// <summary>Gets black.</summary>
        public static Color Black => Color.FromArgb(255, 0, 0, 0);

        /// <summary>Gets blue.</summary>
        public static Color Blue => Color.FromArgb(255, 0, 0, 255);

        /// <summary>Gets gold; Silverlight's XAML knows it by name.</summary>
        public static Color Gold => Color.FromArgb(255, 255, 215, 0);

        /// <summary>Gets gray.</summary>
        public static Color Gray => Color.FromArgb(255, 128, 128, 128);

        /// <summary>Gets green.</summary>
        public static Color Green => Color.FromArgb(255, 0, 128, 0);

        /// <summary>Gets red.</summary>
        public static Color Red => Color.FromArgb(255, 255, 0, 0);

        /// <summary>Gets transparent white.</summary>
        public static Color Transparent => Color.FromArgb(0, 255, 255, 255);

        /// <summary>Gets white.</summary>
        public static Color White => Color.FromArgb(255, 255, 255, 255);

        /// <summary>Gets yellow.</summary>
        public static Color Yellow => Color.FromArgb(255, 255, 255, 0);
    }

    /// <summary>
    /// Paints an area.
    /// </summary>
    public abstract class Brush : DependencyObject
    {
    }

    /// <summary>
    /// Paints with one colour.
    /// </summary>
    public sealed class SolidColorBrush : Brush
    {
        /// <summary>
        /// Creates a transparent brush.
        /// </summary>
        public SolidColorBrush()
        {
        }

        /// <summary>
        /// Creates a brush of the colour.
        /// </summary>
        public SolidColorBrush(Color color)
        {
            this.Color = color;
        }

        /// <summary>
        /// Gets or sets the colour.
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// Paints with a gradient along a line.
    /// </summary>
    [ContentProperty("GradientStops")]
    public sealed class LinearGradientBrush : Brush
    {
        /// <summary>
        /// Gets the gradient's colours.
        /// </summary>
        public GradientStopCollection GradientStops { get; } = new GradientStopCollection();

        /// <summary>
        /// Gets or sets the line's start, relative to the area.
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        /// Gets or sets the line's end, relative to the area.
        /// </summary>
        public Point EndPoint { get; set; } = new Point(1, 1);
    }

    /// <summary>
    /// A colour of a gradient.
    /// </summary>
    public sealed class GradientStop : DependencyObject
    {
        /// <summary>
        /// Gets or sets the colour.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Gets or sets where the colour is, from 0 to 1.
        /// </summary>
        public double Offset { get; set; }
    }

    /// <summary>
    /// The colours of a gradient.
    /// </summary>
    public sealed class GradientStopCollection : PresentationFrameworkCollection<GradientStop>
    {
    }

    /// <summary>
    /// How content fills its area.
    /// </summary>
    public enum Stretch
    {
        /// <summary>Filling the area, out of proportion.</summary>
        Fill,
        /// <summary>As large as fits, in proportion.</summary>
        Uniform,
        /// <summary>Covering the area, in proportion, clipped.</summary>
        UniformToFill,
    }

    /// <summary>
    /// The state of a media element.
    /// </summary>
    public enum MediaElementState
    {
        /// <summary>No media.</summary>
        Closed,
        /// <summary>Playing.</summary>
        Playing,
        /// <summary>Paused.</summary>
        Paused,
        /// <summary>Stopped at the start.</summary>
        Stopped,
    }

    /// <summary>
    /// A font family by name.
    /// </summary>
    public class FontFamily
    {
        /// <summary>
        /// Creates a font family.
        /// </summary>
        public FontFamily(string familyName)
        {
            this.Source = familyName;
        }

        /// <summary>
        /// Gets the family name.
        /// </summary>
        public string Source { get; }
    }

    /// <summary>
    /// A transform of an element's drawing.
    /// </summary>
    public abstract class Transform : DependencyObject
    {
    }

    /// <summary>
    /// Scales.
    /// </summary>
    public sealed class ScaleTransform : Transform
    {
        /// <summary>
        /// Gets or sets the horizontal scale.
        /// </summary>
        public double ScaleX { get; set; } = 1;

        /// <summary>
        /// Gets or sets the vertical scale.
        /// </summary>
        public double ScaleY { get; set; } = 1;
    }

    /// <summary>
    /// Moves.
    /// </summary>
    public sealed class TranslateTransform : Transform
    {
        /// <summary>
        /// Gets or sets the horizontal move.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the vertical move.
        /// </summary>
        public double Y { get; set; }
    }

    /// <summary>
    /// A shape used to clip.
    /// </summary>
    public abstract class Geometry : DependencyObject
    {
    }

    /// <summary>
    /// A rectangle used to clip.
    /// </summary>
    public sealed class RectangleGeometry : Geometry
    {
        /// <summary>
        /// Gets or sets the rectangle.
        /// </summary>
        public Rect Rect { get; set; }
    }

    /// <summary>
    /// A picture that images and image brushes show.
    /// </summary>
    public abstract class ImageSource : DependencyObject
    {
    }

    /// <summary>
    /// How an element is cached when drawn.
    /// </summary>
    public abstract class CacheMode : DependencyObject
    {
    }

    /// <summary>
    /// Caches an element as a bitmap.
    /// </summary>
    public sealed class BitmapCache : CacheMode
    {
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// A picture at a URI; it is never decoded, and ImageOpened follows each new source.
    /// </summary>
    public sealed class BitmapImage : ImageSource
    {
        private Uri uriSource;

        /// <summary>
        /// Creates an image with no source.
        /// </summary>
        public BitmapImage()
        {
        }

        /// <summary>
        /// Creates an image of the URI.
        /// </summary>
        public BitmapImage(Uri uriSource)
        {
            this.UriSource = uriSource;
        }

        /// <summary>
        /// Gets or sets the URI; setting it raises ImageOpened on the dispatcher.
        /// </summary>
        public Uri UriSource
        {
            get { return this.uriSource; }
            set
            {
                this.uriSource = value;
                Dispatcher.BeginInvoke(() => ImageOpened?.Invoke(this, new RoutedEventArgs { OriginalSource = this }));
            }
        }

        /// <summary>
        /// Raised when the picture has opened.
        /// </summary>
        public event EventHandler<RoutedEventArgs> ImageOpened;
    }
}
