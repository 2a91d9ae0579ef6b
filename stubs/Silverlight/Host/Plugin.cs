// Stand-in for the Silverlight plug-in's own part: its UI thread, the start of the application, the user's mouse and
// keyboard input on named elements, and the screen read as text, for the host program and the tests.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace SilverlightHost
{
    /// <summary>
    /// The running plug-in: a UI thread with one application on it. Only one runs at a time in a process.
    /// </summary>
    public sealed class Plugin : IDisposable
    {
        private Thread thread;
        private UIElement over;

        private Plugin()
        {
            this.thread = new Thread(Dispatcher.Main.Run) { IsBackground = true, Name = "Silverlight UI" };
            this.thread.Start();
        }

        /// <summary>
        /// Loads the application's assembly from a file and starts it.
        /// </summary>
        public static Plugin Start(string shockAssemblyPath)
        {
            return Start(Assembly.LoadFrom(shockAssemblyPath));
        }

        /// <summary>
        /// Starts the UI thread, creates the assembly's application on it and raises its Startup.
        /// </summary>
        public static Plugin Start(Assembly assembly)
        {
            // As the plug-in does, WCF reads the client's settings file that ships beside the application.
            ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(AppDomain.CurrentDomain)).ConfigurationFile
                = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath), "ServiceReferences.ClientConfig");
            object configuration = typeof(System.Configuration.ConfigurationManager)
                .GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            configuration.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(configuration, null);
            // A browser frees a page's connections when the page goes; here one process hosts page after page, so what
            // an earlier page left open must not hold back the next one's calls.
            System.Net.ServicePointManager.MaxServicePointIdleTime = 100;
            Plugin plugin = new Plugin();
            try
            {
                plugin.Invoke(() => ((Application)Activator.CreateInstance(
                    assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))))).RaiseStartup());
            }
            catch
            {
                plugin.Dispose();
                throw;
            }
            return plugin;
        }

        /// <summary>
        /// Runs a function on the UI thread, waits for it and returns its result; its exception is thrown here.
        /// </summary>
        public T Invoke<T>(Func<T> func)
        {
            if (Dispatcher.Main.CheckAccess())
                return func();
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Dispatcher.Main.BeginInvoke(() =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// Runs an action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        /// <summary>
        /// Waits while the game runs.
        /// </summary>
        public void Wait(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Waits until a condition, tested on the UI thread, holds; false when it still fails after the timeout.
        /// </summary>
        public bool WaitUntil(Func<bool> condition, int timeoutMs)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!Invoke(condition))
            {
                if (clock.ElapsedMilliseconds > timeoutMs)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Returns the element at an x:Name path from the root visual, such as "ctlLogin.btnLogin"; a part that names
        /// no element picks the first visible descendant showing that text, as a user picks an unnamed link.
        /// </summary>
        public UIElement Find(string path)
        {
            return Invoke(() => Resolve(path));
        }

        /// <summary>
        /// Presses and releases the left button on the element's topmost visible descendant, going no deeper than a
        /// button, then clicks the nearest button from there up to the element.
        /// </summary>
        public void Click(string path)
        {
            Invoke(() =>
            {
                UIElement element = Resolve(path);
                UIElement target = element;
                for (UIElement e = element; e != null;
                    e = e is ButtonBase ? null : TreeHelper.VisualTreeChildren(e).OfType<UIElement>().LastOrDefault(Hittable))
                {
                    target = e;
                }
                Point at = TreeHelper.AbsoluteOffset(element);
                PressAt(target, at);
                for (UIElement e = target; e != null; e = e == element ? null : e.VisualParent)
                {
                    if (e is ButtonBase button)
                    {
                        button.PerformClick();
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Presses and releases the left button at a position relative to the element.
        /// </summary>
        public void Press(string path, double x, double y)
        {
            Invoke(() =>
            {
                UIElement element = Resolve(path);
                PressAt(element, Offset(element, x, y));
            });
        }

        /// <summary>
        /// Moves the mouse to a position relative to the element, entering it first when the mouse was elsewhere.
        /// </summary>
        public void Move(string path, double x, double y)
        {
            Invoke(() =>
            {
                UIElement element = Resolve(path);
                Point at = Offset(element, x, y);
                if (this.over != element)
                {
                    this.over?.RaiseMouseLeave(new MouseEventArgs(at, this.over));
                    this.over = element;
                    element.RaiseMouseEnter(new MouseEventArgs(at, element));
                }
                MouseEventArgs args = new MouseEventArgs(at, element);
                for (UIElement e = element; e != null; e = e.VisualParent)
                    e.RaiseMouseMove(args);
            });
        }

        /// <summary>
        /// Types text into a text box or password box, which gets the focus meanwhile.
        /// </summary>
        public void Type(string path, string text)
        {
            Invoke(() =>
            {
                UIElement element = Resolve(path);
                element.RaiseGotFocus(new RoutedEventArgs { OriginalSource = element });
                if (element is PasswordBox box)
                    box.Password = text;
                else
                    ((TextBox)element).Text = text;
                element.RaiseLostFocus(new RoutedEventArgs { OriginalSource = element });
            });
        }

        /// <summary>
        /// Leaves full screen, as the Esc key does.
        /// </summary>
        public void LeaveFullScreen()
        {
            Invoke(() => Application.Current.Host.Content.IsFullScreen = false);
        }

        /// <summary>
        /// Returns the screen as text: whether it is full screen, then "path: text" for each visible element that shows
        /// text.
        /// </summary>
        public string Show()
        {
            return Invoke(() =>
            {
                StringBuilder screen = new StringBuilder();
                screen.Append("full screen: ").Append(Application.Current.Host.Content.IsFullScreen ? "yes" : "no")
                    .Append('\n');
                Show(Application.Current.RootVisual, "", "", screen);
                return screen.ToString();
            });
        }

        /// <summary>
        /// Returns an element's text, visibility, opacity, position, size and text colour.
        /// </summary>
        public string Show(string path)
        {
            return Invoke(() =>
            {
                UIElement element = Resolve(path);
                FrameworkElement fe = element as FrameworkElement;
                Point at = TreeHelper.AbsoluteOffset(element);
                return "text: " + Text(element) + "\nVisibility: " + element.Visibility + "\nOpacity: " + element.Opacity
                    + "\nposition: " + at.X + "," + at.Y + "\nsize: " + fe?.Width + "x" + fe?.Height + "\n"
                    + ((element as TextBlock)?.Foreground is SolidColorBrush brush
                        ? string.Format("foreground: #{0:X2}{1:X2}{2:X2}{3:X2}\n", brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B)
                        : "");
            });
        }

        /// <summary>
        /// Ends the UI thread and forgets its work, timers, storyboards and frame handlers.
        /// </summary>
        public void Quit()
        {
            if (this.thread == null)
                return;
            Dispatcher.Main.Quit();
            this.thread.Join();
            this.thread = null;
            Dispatcher.Main.Reset();
        }

        /// <summary>
        /// Quits the plug-in.
        /// </summary>
        public void Dispose()
        {
            Quit();
        }

        private static UIElement Resolve(string path)
        {
            UIElement element = Application.Current.RootVisual;
            foreach (string name in path.Split('.'))
            {
                element = ((FrameworkElement)element).FindName(name) as UIElement ?? Showing(element, name)
                    ?? throw new ArgumentException("no element " + name);
            }
            return element;
        }

        private static UIElement Showing(UIElement e, string text)
        {
            if (e.Visibility == Visibility.Collapsed || e.Opacity == 0)
                return null;
            if (Text(e) == text)
                return e;
            return TreeHelper.VisualTreeChildren(e).OfType<UIElement>().Select(c => Showing(c, text))
                .FirstOrDefault(c => c != null);
        }

        private static bool Hittable(UIElement e)
        {
            return e.Visibility == Visibility.Visible && e.IsHitTestVisible && e.Opacity != 0;
        }

        private static Point Offset(UIElement element, double x, double y)
        {
            Point at = TreeHelper.AbsoluteOffset(element);
            return new Point(at.X + x, at.Y + y);
        }

        private static void PressAt(UIElement target, Point at)
        {
            MouseButtonEventArgs down = new MouseButtonEventArgs(at, target);
            for (UIElement e = target; e != null && !down.Handled; e = e.VisualParent)
                e.RaiseMouseLeftButtonDown(down);
            MouseButtonEventArgs up = new MouseButtonEventArgs(at, target);
            for (UIElement e = target; e != null && !up.Handled; e = e.VisualParent)
                e.RaiseMouseLeftButtonUp(up);
        }

        private static string Text(UIElement e)
        {
            switch (e)
            {
                case TextBlock block:
                    return block.Text;
                case TextBox box:
                    return box.Text;
                case PasswordBox box:
                    return new string('*', box.Password.Length);
                case ToggleButton toggle:
                    return (toggle.IsChecked == true ? "[x] " : "[ ] ") + (toggle.Content as string);
                case ContentControl control:
                    return control.Content as string;
            }
            return null;
        }

        /// <summary>
        /// Appends the lines of a visible element and its descendants: scope is the path of the enclosing named user
        /// controls (null inside an unnamed one, whose names Find cannot reach), path that of the nearest named
        /// ancestor.
        /// </summary>
        private static void Show(UIElement e, string scope, string path, StringBuilder screen)
        {
            if (e.Visibility == Visibility.Collapsed || e.Opacity == 0)
                return;
            string name = (e as FrameworkElement)?.Name;
            bool named = !string.IsNullOrEmpty(name) && e.VisualParent != null && scope != null;
            if (named)
                path = scope.Length == 0 ? name : scope + "." + name;
            string text = Text(e);
            if (!string.IsNullOrEmpty(text))
                screen.Append(path).Append(": ").Append(text.Replace("\r", "").Replace("\n", " / ")).Append('\n');
            if (e is UserControl && e.VisualParent != null)
                scope = named ? path : null;
            foreach (UIElement child in TreeHelper.VisualTreeChildren(e).OfType<UIElement>())
                Show(child, scope, path, screen);
        }
    }
}
