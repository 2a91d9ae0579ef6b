// Stand-in for the Silverlight runtime's System.Windows.Markup attributes (the XAML reader is in XamlLoader.cs).
namespace System.Windows.Markup
{
    /// <summary>
    /// Names the property that a class's XAML content sets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        /// <summary>
        /// Creates the attribute for the named property.
        /// </summary>
        public ContentPropertyAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Gets the property's name.
        /// </summary>
        public string Name { get; }
    }
}
