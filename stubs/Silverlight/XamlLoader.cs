// Stand-in for the Silverlight runtime's XAML parser (System.Windows.Markup): Application.LoadComponent and
// XamlReader.Load build their object trees here with System.Xml.Linq and reflection.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    /// <summary>
    /// The exception thrown for an error in XAML; its message names the element and its line.
    /// </summary>
    public class XamlParseException : Exception
    {
        /// <summary>
        /// Creates the exception with its message and the error that caused it.
        /// </summary>
        public XamlParseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Reads loose XAML.
    /// </summary>
    public static class XamlReader
    {
        /// <summary>
        /// Builds a fresh object tree from a XAML string and returns its root.
        /// </summary>
        public static object Load(string xaml)
        {
            return XamlLoader.Load(xaml);
        }

        /// <summary>
        /// Returns a named object of a loaded component that has no FindName (an Application); generated
        /// InitializeComponent code calls it.
        /// </summary>
        public static object FindName(object component, string name)
        {
            Dictionary<string, object> names;
            XamlLoader.Scopes.TryGetValue(component, out names);
            return names[name];
        }
    }

    /// <summary>
    /// Builds object trees from XAML.
    /// </summary>
    internal static class XamlLoader
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] Namespaces = { "System.Windows", "System.Windows.Controls",
            "System.Windows.Controls.Primitives", "System.Windows.Documents", "System.Windows.Media",
            "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Shapes" };

        /// <summary>
        /// The name scopes of loaded roots that are no FrameworkElement.
        /// </summary>
        internal static readonly ConditionalWeakTable<object, Dictionary<string, object>> Scopes =
            new ConditionalWeakTable<object, Dictionary<string, object>>();

        /// <summary>
        /// Applies the embedded XAML named by a "/Assembly;component/path" URI to the component.
        /// </summary>
        public static void LoadComponent(object component, Uri uri)
        {
            string s = uri.OriginalString;
            int i = s.IndexOf(";component/", StringComparison.Ordinal);
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == s.Substring(1, i - 1));
            using (Stream stream = assembly.GetManifestResourceStream(s.Substring(i + 11)))
            {
                new Reader(component).Build(XElement.Load(stream, LoadOptions.SetLineInfo), component);
            }
        }

        /// <summary>
        /// Builds a fresh object tree from loose XAML.
        /// </summary>
        public static object Load(string xaml)
        {
            return new Reader(null).Build(XElement.Parse(xaml, LoadOptions.SetLineInfo), null);
        }

        private static Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            IEnumerable<Type> types;
            if (ns.StartsWith("clr-namespace:"))
            {
                string[] parts = ns.Substring(14).Split(';');
                types = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => parts.Length == 1 || "assembly=" + a.GetName().Name == parts[1])
                    .Select(a => a.GetType(parts[0] + "." + name.LocalName));
            }
            else
            {
                // Element namespaces that are not clr-namespace, including no namespace at all,
                // are looked up among these built-in namespaces in this stub; Silverlight's
                // XamlReader.Load requires the root element to declare the default presentation
                // namespace and throws otherwise.
                types = Namespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name.LocalName));
            }
            return types.FirstOrDefault(t => t != null) ?? throw new TypeLoadException("Unknown type " + name);
        }

        private static PropertyInfo Property(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null)
                {
                    return p;
                }
            }
            throw new MissingMemberException(type.Name, name);
        }

        private static void Add(object collection, object value, string key)
        {
            if (collection is IDictionary dictionary)
            {
                dictionary.Add(key, value);
            }
            else if (collection is IList list)
            {
                list.Add(value);
            }
            else
            {
                MethodInfo add = collection.GetType().GetMethods().Where(m => m.Name == "Add")
                    .OrderByDescending(m => m.GetParameters().Length).First();
                add.Invoke(collection, add.GetParameters().Length == 2 ? new[] { key, value } : new[] { value });
            }
        }

        private static double[] Numbers(string s)
        {
            return s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        private static object Named(Type holder, string s)
        {
            return holder.GetProperty(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null, null);
        }

        private static Color ParseColor(string s)
        {
            if (s[0] != '#')
            {
                return (Color)Named(typeof(Colors), s);
            }
            uint v = uint.Parse(s.Substring(1), NumberStyles.HexNumber);
            if (s.Length == 7)
            {
                v |= 0xFF000000;
            }
            return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }

        private static TimeSpan Time(string s)
        {
            return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
        }

        private static object Convert(object value, Type type)
        {
            string s = value as string;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (s == null || t == typeof(string) || t == typeof(object))
            {
                return value;
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, s, true);
            }
            if (t == typeof(double))
            {
                return s == "Auto" || s == "NaN" ? double.NaN : double.Parse(s, CultureInfo.InvariantCulture);
            }
            if (t.IsPrimitive)
            {
                return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(TimeSpan))
            {
                return Time(s);
            }
            double[] n = t == typeof(Thickness) || t == typeof(CornerRadius) || t == typeof(Point) || t == typeof(Size)
                || t == typeof(Rect) ? Numbers(s) : null;
            if (t == typeof(Thickness))
            {
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1])
                    : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (t == typeof(CornerRadius))
            {
                return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
            }
            if (t == typeof(Point))
            {
                return new Point(n[0], n[1]);
            }
            if (t == typeof(Size))
            {
                return new Size(n[0], n[1]);
            }
            if (t == typeof(Rect))
            {
                return new Rect(n[0], n[1], n[2], n[3]);
            }
            if (t == typeof(Color))
            {
                return ParseColor(s);
            }
            if (t.IsAssignableFrom(typeof(SolidColorBrush)))
            {
                return new SolidColorBrush(ParseColor(s));
            }
            if (t == typeof(Duration))
            {
                return s == "Automatic" ? Duration.Automatic : s == "Forever" ? Duration.Forever : new Duration(Time(s));
            }
            if (t == typeof(KeyTime))
            {
                return KeyTime.FromTimeSpan(Time(s));
            }
            if (t == typeof(Uri))
            {
                return new Uri(s, UriKind.RelativeOrAbsolute);
            }
            if (t == typeof(ImageSource))
            {
                return new BitmapImage(new Uri(s, UriKind.RelativeOrAbsolute));
            }
            if (t == typeof(PropertyPath))
            {
                return new PropertyPath(s);
            }
            if (t == typeof(GridLength))
            {
                return s == "Auto" ? GridLength.Auto : !s.EndsWith("*") ? new GridLength(double.Parse(s, CultureInfo.InvariantCulture))
                    : new GridLength(s == "*" ? 1 : double.Parse(s.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            if (t == typeof(FontFamily))
            {
                return new FontFamily(s);
            }
            if (t == typeof(Cursor))
            {
                return Named(typeof(Cursors), s);
            }
            if (t == typeof(FontWeight))
            {
                return Named(typeof(FontWeights), s);
            }
            if (t == typeof(FontStyle))
            {
                return Named(typeof(FontStyles), s);
            }
            if (t == typeof(TextDecorationCollection))
            {
                return Named(typeof(TextDecorations), s);
            }
            throw new FormatException("Cannot convert \"" + s + "\" to " + t.Name);
        }

        /// <summary>
        /// One load: its root, its name scope, the objects being built (for StaticResource) and the component whose
        /// methods handle events.
        /// </summary>
        private sealed class Reader
        {
            private readonly object component;
            private object root;
            private readonly Dictionary<string, object> names = new Dictionary<string, object>();
            private readonly List<object> ancestors = new List<object>();

            public Reader(object component)
            {
                this.component = component;
            }

            public object Build(XElement e, object existing)
            {
                try
                {
                    object obj = existing ?? Activator.CreateInstance(TypeOf(e.Name));
                    if (root == null)
                    {
                        root = obj;
                        if (obj is FrameworkElement fe)
                        {
                            fe.NameScopeNames = names;
                        }
                        else
                        {
                            Scopes.Add(obj, names);
                        }
                    }
                    if (obj is Timeline timeline)
                    {
                        timeline.NameScopeOwner = root as FrameworkElement;
                    }
                    ancestors.Add(obj);
                    foreach (XAttribute a in e.Attributes())
                    {
                        SetAttribute(obj, a);
                    }
                    string content = null;
                    foreach (XNode node in e.Nodes().Where(n => n is XText || n is XElement))
                    {
                        XElement c = node as XElement;
                        int dot = c == null ? -1 : c.Name.LocalName.IndexOf('.');
                        if (dot >= 0)
                        {
                            Type owner = TypeOf(c.Name.Namespace + c.Name.LocalName.Substring(0, dot));
                            foreach (XNode child in c.Nodes().Where(n => n is XText || n is XElement))
                            {
                                Put(obj, owner, c.Name.LocalName.Substring(dot + 1), child);
                            }
                        }
                        else
                        {
                            content = content ?? obj.GetType().GetCustomAttributes(typeof(ContentPropertyAttribute), true)
                                .Cast<ContentPropertyAttribute>().First().Name;
                            Put(obj, null, content, node);
                        }
                    }
                    ancestors.RemoveAt(ancestors.Count - 1);
                    return obj;
                }
                catch (Exception ex) when (!(ex is XamlParseException))
                {
                    throw new XamlParseException(string.Format("XAML error in <{0}> at line {1}: {2}", e.Name.LocalName,
                        ((IXmlLineInfo)e).LineNumber, ex.GetBaseException().Message), ex);
                }
            }

            private void Put(object obj, Type owner, string name, XNode node)
            {
                XElement c = node as XElement;
                Put(obj, owner, name, c == null ? ((XText)node).Value.Trim() : Build(c, null),
                    c == null ? null : (string)c.Attribute(XName.Get("Key", X)) ?? (string)c.Attribute(XName.Get("Name", X)));
            }

            /// <summary>
            /// Sets an attached property through its owner's static setter, or sets or adds to an instance property.
            /// </summary>
            private static void Put(object obj, Type owner, string name, object value, string key)
            {
                MethodInfo set = owner?.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static);
                if (set != null)
                {
                    set.Invoke(null, new[] { obj, Convert(value, set.GetParameters()[1].ParameterType) });
                    return;
                }
                PropertyInfo p = Property(obj.GetType(), name);
                if (p.GetSetMethod() != null && (value == null || value is string || p.PropertyType.IsInstanceOfType(value)))
                {
                    p.SetValue(obj, Convert(value, p.PropertyType), null);
                }
                else
                {
                    Add(p.GetValue(obj, null), value, key);
                }
            }

            private void SetAttribute(object obj, XAttribute a)
            {
                string name = a.Name.LocalName;
                string value = a.Value;
                if (name == "Name" && (a.Name.Namespace == X || a.Name.Namespace == XNamespace.None))
                {
                    if (obj is FrameworkElement fe)
                    {
                        fe.Name = value;
                    }
                    // A second element with the same name replaces the earlier entry in this stub;
                    // Silverlight rejects a duplicate name within one name scope with a
                    // XamlParseException.
                    names[value] = obj;
                    return;
                }
                // A {Binding ...} value is dropped here, so the property keeps its default value;
                // Silverlight builds a Binding from it and applies it to the property.
                if (a.IsNamespaceDeclaration || a.Name.Namespace != XNamespace.None || value.StartsWith("{Binding"))
                {
                    return;
                }
                EventInfo ev = obj.GetType().GetEvent(name);
                if (ev != null)
                {
                    // With no component, as for loose XAML, an event attribute is skipped silently
                    // in this stub; Silverlight's XamlReader.Load rejects event handler attributes
                    // with a XamlParseException.
                    if (component != null)
                    {
                        Type t = component.GetType();
                        MethodInfo m;
                        while ((m = t.GetMethod(value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) == null)
                        {
                            t = t.BaseType;
                        }
                        ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, component, m));
                    }
                    return;
                }
                object v = value;
                if (value == "{x:Null}")
                {
                    v = null;
                }
                else if (value.StartsWith("{StaticResource "))
                {
                    v = Resource(value.Substring(16).TrimEnd('}').Trim());
                }
                int dot = name.IndexOf('.');
                Put(obj, dot < 0 ? null : TypeOf(XName.Get(name.Substring(0, dot), a.Parent.GetDefaultNamespace().NamespaceName)),
                    name.Substring(dot + 1), v, null);
            }

            private object Resource(string key)
            {
                for (int i = ancestors.Count - 1; i >= 0; i--)
                {
                    if (ancestors[i] is FrameworkElement fe && fe.Resources.ContainsKey(key))
                    {
                        return fe.Resources[key];
                    }
                }
                return Application.Current.Resources[key];
            }
        }
    }
}
