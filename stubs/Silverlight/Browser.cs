// Stand-in for the Silverlight runtime's System.Windows.Browser: the hosting page's document, whose cookies are kept
// in the settings' cookie file as a browser keeps them across visits.
using System.Globalization;
using System.IO;
using System.Linq;
using Settings = global::SilverlightHost.PluginSettings;

namespace System.Windows.Browser
{
    /// <summary>
    /// The web page that hosts the plug-in.
    /// </summary>
    public static class HtmlPage
    {
        /// <summary>
        /// Gets the page's document.
        /// </summary>
        public static HtmlDocument Document { get; } = new HtmlDocument();
    }

    /// <summary>
    /// The hosting page's document.
    /// </summary>
    public sealed class HtmlDocument
    {
        internal HtmlDocument()
        {
        }

        /// <summary>
        /// Gets the page's address.
        /// </summary>
        public Uri DocumentUri => new Uri(Settings.DocumentUri);

        /// <summary>
        /// Gets the page's unexpired cookies as "name=value; name=value".
        /// </summary>
        public string Cookies => string.Join("; ", Saved().Select(c => c.Split(';')[0].Trim()));

        /// <summary>
        /// Sets a property of the document; "cookie" takes "name=value;expires=date" and stores or, with a past
        /// expiry, deletes that cookie.
        /// </summary>
        public void SetProperty(string name, object value)
        {
            string cookie = (string)value;
            File.WriteAllLines(Settings.CookieFile, Saved().Where(c => Name(c) != Name(cookie)).Concat(new[] { cookie })
                .Where(c => Expiry(c) > DateTime.UtcNow));
        }

        /// <summary>
        /// Returns the cookies in the file that have not expired.
        /// </summary>
        private static string[] Saved()
        {
            return File.Exists(Settings.CookieFile)
                ? File.ReadAllLines(Settings.CookieFile).Where(c => Expiry(c) > DateTime.UtcNow).ToArray() : new string[0];
        }

        private static string Name(string cookie)
        {
            return cookie.Split('=')[0].Trim();
        }

        private static DateTime Expiry(string cookie)
        {
            string expires = cookie.Split(';').Select(p => p.Trim())
                .FirstOrDefault(p => p.StartsWith("expires=", StringComparison.OrdinalIgnoreCase));
            return expires == null ? DateTime.MaxValue
                : DateTime.Parse(expires.Substring(8), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }
    }
}
