// Stand-in for the Silverlight runtime's System.Windows.Shapes: shapes keep their brushes and sizes; nothing is drawn.
using System.Windows.Media;

namespace System.Windows.Shapes
{
    /// <summary>
    /// A filled shape.
    /// </summary>
    public abstract class Shape : FrameworkElement
    {
        /// <summary>
        /// Gets or sets the brush inside the shape.
        /// </summary>
        public Brush Fill { get; set; }
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public sealed class Rectangle : Shape
    {
    }

    /// <summary>
    /// An ellipse.
    /// </summary>
    public sealed class Ellipse : Shape
    {
    }
}
