// Stand-in for the Silverlight runtime's System.Windows.Input: the mouse events as the plug-in delivers them (the host
// driver raises them) and the cursors.
namespace System.Windows.Input
{
    /// <summary>
    /// The data of a mouse event.
    /// </summary>
    public class MouseEventArgs : RoutedEventArgs
    {
        private readonly Point position;

        /// <summary>
        /// Creates the data of a mouse event at a position relative to the plug-in.
        /// </summary>
        internal MouseEventArgs(Point position, object originalSource)
        {
            this.position = position;
            this.OriginalSource = originalSource;
        }

        /// <summary>
        /// Returns the mouse position relative to an element, or to the plug-in when it is null.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            Point offset = relativeTo == null ? new Point() : TreeHelper.AbsoluteOffset(relativeTo);
            return new Point(this.position.X - offset.X, this.position.Y - offset.Y);
        }
    }

    /// <summary>
    /// The data of a mouse button event.
    /// </summary>
    public sealed class MouseButtonEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Creates the data of a mouse button event at a position relative to the plug-in.
        /// </summary>
        internal MouseButtonEventArgs(Point position, object originalSource) : base(position, originalSource)
        {
        }

        /// <summary>
        /// Gets or sets whether a handler has dealt with the event; it then goes no further up the tree.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Handles a mouse event.
    /// </summary>
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    /// <summary>
    /// Handles a mouse button event.
    /// </summary>
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// A mouse cursor.
    /// </summary>
    public sealed class Cursor
    {
        internal Cursor()
        {
        }
    }

    /// <summary>
    /// The mouse cursors.
    /// </summary>
    public static class Cursors
    {
        /// <summary>Gets the arrow.</summary>
        public static Cursor Arrow { get; } = new Cursor();

        /// <summary>Gets the hand of links.</summary>
        public static Cursor Hand { get; } = new Cursor();

        /// <summary>Gets no cursor.</summary>
        public static Cursor None { get; } = new Cursor();
    }
}
