// Stand-in for the Silverlight runtime's namespaces that the game names in using directives but takes no types from
// (Documents, Ink, Resources, Automation).
namespace System.Windows.Documents
{
    internal static class NamespaceMarker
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
