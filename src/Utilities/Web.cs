using System;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Threading;
using System.Windows.Browser;

namespace Shock.Utilities
{
    public static class Web
    {
        private const string ShockEmailCookieKey = "Dw23f_dsfd_123_jkhvlauwher";

        private const string ShockAliasCookieKey = "joi8798asj981j289997faslhs";

        /// <summary>
        /// Saves a login in browser cookies.
        /// This value is encoded before.
        /// </summary>
        public static void SaveLogin(string email, string alias)
        {
            // The value is XORed with the phrase first and base-encoded second. GetSavedLogin has
            // to undo these steps in reverse order.
            email = Globals.ConvertToBase(Globals.Xorf(email, Globals.IAmALameCheater));
            alias = Globals.ConvertToBase(Globals.Xorf(alias, Globals.IAmALameCheater));
            SetCookie(ShockEmailCookieKey, email);
            SetCookie(ShockAliasCookieKey, alias);
        }

        /// <summary>
        /// Gets the saved login from browser cookies.
        /// When this function returns true the decoded e-mail and alias are valid.
        /// The return value indicates a success. It indicates the cookies held a saved login value.
        /// </summary>
        public static bool GetSavedLogin(out string email, out string alias)
        {
            // Retrieve encoded data from the cookies
            email = GetCookie(ShockEmailCookieKey);
            alias = GetCookie(ShockAliasCookieKey);
            // Returns false when either cookie is missing or empty, or when either decoding step
            // yields an empty string. In that case the out values may still hold partial results.
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(alias))
                return false;
            email = Globals.ConvertFromBase(email);
            alias = Globals.ConvertFromBase(alias);
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(alias))
                return false;
            email = Globals.Xorb(email, Globals.IAmALameCheater);
            alias = Globals.Xorb(alias, Globals.IAmALameCheater);
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(alias))
                return false;
            return true;
        }

        /// <summary>
        /// Deletes the saved login from the browser cookies.
        /// </summary>
        public static void DeleteSavedLogin()
        {
            DeleteCookie(ShockEmailCookieKey);
            DeleteCookie(ShockAliasCookieKey);
        }

        private static void SetCookie(string key, string value)
        {
            // Expires 2000 days (about 5.5 years) from now. The "R" format gives the RFC 1123 date
            // that the cookie expires attribute expects.
            DateTime dt = DateTime.UtcNow + TimeSpan.FromDays(2000);
            string expiration = string.Format("{0}={1};expires={2}", key, value, dt.ToString("R"));
            HtmlPage.Document.SetProperty("cookie", expiration);
        }

        private static string GetCookie(string key)
        {
            string[] cookies = HtmlPage.Document.Cookies.Split(';');
            // Appending '=' keeps this key from matching a longer key that starts with the same
            // text. The comparison ignores case.
            key = key + '=';
            foreach (string cookie in cookies)
            {
                string trimmed = cookie.Trim();
                if (trimmed.StartsWith(key, StringComparison.OrdinalIgnoreCase))
                {
                    string[] parts = trimmed.Split('=');
                    // A matched cookie with no '=' value part yields an empty string. A cookie
                    // that is not found at all yields null.
                    return parts.Length >= 2 ? parts[1] : String.Empty;
                }
            }
            return null;
        }

        private static void DeleteCookie(string key)
        {
            // An empty value with a past expiry makes the browser drop the cookie.
            DateTime dt = DateTime.UtcNow - TimeSpan.FromDays(1);
            string expiration = string.Format("{0}=;expires={1}", key, dt.ToString("R"));
            HtmlPage.Document.SetProperty("cookie", expiration);
        }
    }
}
