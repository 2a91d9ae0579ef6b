// Stand-in for the Silverlight runtime's System.Windows.Shapes: shapes keep their brushes and sizes; nothing is drawn.
using System.Windows.Media;

namespace System.Windows.Shapes
{
    /// <summary>
    /// A filled and outlined shape.
    /// </summary>
    public abstract class Shape : FrameworkElement
    {
        /// <summary>
        /// Gets or sets the brush inside the shape.
        /// </summary>
        public Brush Fill { get; set; }

        /// <summary>
        /// Gets or sets the brush of the outline.
        /// </summary>
        public Brush Stroke { get; set; }

        /// <summary>
        /// Gets or sets the width of the outline.
        /// </summary>
        public double StrokeThickness { get; set; } = 1;
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public sealed class Rectangle : Shape
    {
        /// <summary>
        /// Gets or sets the horizontal radius of the corners.
        /// </summary>
        public double RadiusX { get; set; }

        /// <summary>
        /// Gets or sets the vertical radius of the corners.
        /// </summary>
        public double RadiusY { get; set; }
    }

    /// <summary>
    /// An ellipse.
    /// </summary>
    public sealed class Ellipse : Shape
    {
    }

    /// <summary>
    /// A straight line.
    /// </summary>
    public sealed class Line : Shape
    {
        /// <summary>
        /// Gets or sets the start's x-coordinate.
        /// </summary>
        public double X1 { get; set; }

        /// <summary>
        /// Gets or sets the start's y-coordinate.
        /// </summary>
        public double Y1 { get; set; }

        /// <summary>
        /// Gets or sets the end's x-coordinate.
        /// </summary>
        public double X2 { get; set; }

        /// <summary>
        /// Gets or sets the end's y-coordinate.
        /// </summary>
        public double Y2 { get; set; }
    }
}
