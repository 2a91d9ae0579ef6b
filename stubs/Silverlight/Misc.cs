// Stand-in for the Silverlight runtime's System.Windows.Documents (the runs of a text block) and for the namespaces
// that the game names in using directives but takes no types from (Ink, Resources, Automation).
using System.Windows.Markup;

namespace System.Windows.Documents
{
    /// <summary>
    /// A piece of a text block's text.
    /// </summary>
    public abstract class Inline : DependencyObject
    {
    }

    /// <summary>
    /// A run of text.
    /// </summary>
    [ContentProperty("Text")]
    public sealed class Run : Inline
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; } = string.Empty;
    }

    /// <summary>
    /// A line break.
    /// </summary>
    public sealed class LineBreak : Inline
    {
    }

    /// <summary>
    /// The runs and line breaks of a text block.
    /// </summary>
    public sealed class InlineCollection : PresentationFrameworkCollection<Inline>
    {
    }
}

namespace System.Windows.Ink
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Windows.Resources
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Windows.Automation
{
    internal static class NamespaceMarker
    {
    }
}
