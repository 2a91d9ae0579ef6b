// Stand-in for the Silverlight runtime's System.Windows namespace: dependency objects, the element base classes,
// the application and the plain value types the game uses. Nothing is drawn or laid out.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    /// <summary>
    /// An object that keeps the values of dependency properties.
    /// </summary>
    public abstract class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Gets the dispatcher of the UI thread.
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher => System.Windows.Threading.Dispatcher.Main;

        /// <summary>
        /// Returns the local value of a property, or its default.
        /// </summary>
        public object GetValue(DependencyProperty dp)
        {
            object value;
            return this.values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        /// <summary>
        /// Sets the local value of a property; its changed callback runs when the value changes.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            this.values[dp] = value;
            if (!Equals(old, value))
            {
                dp.Metadata.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Removes the local value of a property.
        /// </summary>
        public void ClearValue(DependencyProperty dp)
        {
            SetValue(dp, dp.Metadata.DefaultValue);
            this.values.Remove(dp);
        }
    }

    /// <summary>
    /// Identifies a dependency property.
    /// </summary>
    public sealed class DependencyProperty
    {
        internal PropertyMetadata Metadata;

        /// <summary>
        /// Registers a property of the owner type.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            object value = typeMetadata?.DefaultValue ?? (propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
            return new DependencyProperty { Metadata = new PropertyMetadata(value, typeMetadata?.PropertyChangedCallback) };
        }

        /// <summary>
        /// Registers a property that the owner type attaches to other objects.
        /// </summary>
        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Register(name, propertyType, ownerType, defaultMetadata);
        }
    }

    /// <summary>
    /// The default value and changed callback of a dependency property.
    /// </summary>
    public class PropertyMetadata
    {
        /// <summary>
        /// Creates metadata with a default value.
        /// </summary>
        public PropertyMetadata(object defaultValue) : this(defaultValue, null)
        {
        }

        /// <summary>
        /// Creates metadata with a changed callback.
        /// </summary>
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) : this(null, propertyChangedCallback)
        {
        }

        /// <summary>
        /// Creates metadata with a default value and a changed callback.
        /// </summary>
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            this.DefaultValue = defaultValue;
            this.PropertyChangedCallback = propertyChangedCallback;
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public object DefaultValue { get; }

        internal PropertyChangedCallback PropertyChangedCallback { get; }
    }

    /// <summary>
    /// Handles a change of a dependency property's value.
    /// </summary>
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    /// <summary>
    /// Describes a change of a dependency property's value.
    /// </summary>
    public sealed class DependencyPropertyChangedEventArgs : EventArgs
    {
        internal DependencyPropertyChangedEventArgs(object newValue)
        {
            this.NewValue = newValue;
        }

        /// <summary>
        /// Gets the value after the change.
        /// </summary>
        public object NewValue { get; }
    }

    /// <summary>
    /// The base of the visual elements: what they show, their input events and their place in the tree.
    /// </summary>
    public abstract class UIElement : DependencyObject
    {
        /// <summary>
        /// Identifies the Opacity property.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), new PropertyMetadata(1.0));

        /// <summary>
        /// The element whose child, content or item this element is.
        /// </summary>
        internal UIElement VisualParent;

        /// <summary>
        /// Gets or sets the opacity, from 0 to 1.
        /// </summary>
        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the element is shown.
        /// </summary>
        public Visibility Visibility { get; set; }

        /// <summary>
        /// Gets or sets whether the element takes mouse input.
        /// </summary>
        public bool IsHitTestVisible { get; set; } = true;

        /// <summary>
        /// Gets or sets the transform applied when the element is drawn.
        /// </summary>
        public Transform RenderTransform { get; set; }

        /// <summary>
        /// Gets or sets the centre of the render transform, relative to the element's size.
        /// </summary>
        public Point RenderTransformOrigin { get; set; }

        /// <summary>
        /// Gets or sets the geometry that clips the element.
        /// </summary>
        public Geometry Clip { get; set; }

        /// <summary>
        /// Gets or sets how the element is cached when drawn.
        /// </summary>
        public CacheMode CacheMode { get; set; }

        /// <summary>
        /// Raised when the left mouse button is pressed over the element.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonDown;

        /// <summary>
        /// Raised when the left mouse button is released over the element.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonUp;

        /// <summary>
        /// Raised when the mouse moves over the element.
        /// </summary>
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Raised when the mouse enters the element.
        /// </summary>
        public event MouseEventHandler MouseEnter;

        /// <summary>
        /// Raised when the mouse leaves the element.
        /// </summary>
        public event MouseEventHandler MouseLeave;

        /// <summary>
        /// Raised when the element gets the focus.
        /// </summary>
        public event RoutedEventHandler GotFocus;

        /// <summary>
        /// Raised when the element loses the focus.
        /// </summary>
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// The child elements, in z-order.
        /// </summary>
        internal virtual IEnumerable<UIElement> VisualChildren => Enumerable.Empty<UIElement>();

        internal void RaiseMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            MouseLeftButtonDown?.Invoke(this, e);
        }

        internal void RaiseMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            MouseLeftButtonUp?.Invoke(this, e);
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        internal void RaiseMouseEnter(MouseEventArgs e)
        {
            MouseEnter?.Invoke(this, e);
        }

        internal void RaiseMouseLeave(MouseEventArgs e)
        {
            MouseLeave?.Invoke(this, e);
        }

        internal void RaiseGotFocus(RoutedEventArgs e)
        {
            GotFocus?.Invoke(this, e);
        }

        internal void RaiseLostFocus(RoutedEventArgs e)
        {
            LostFocus?.Invoke(this, e);
        }

        /// <summary>
        /// Unlinks the old child from this element and links the new one, loading it when this element is shown.
        /// </summary>
        internal void Adopt(object oldChild, object newChild)
        {
            UIElement child = oldChild as UIElement;
            if (child != null)
            {
                child.VisualParent = null;
            }
            child = newChild as UIElement;
            if (child != null)
            {
                child.VisualParent = this;
                UIElement root = this;
                while (root.VisualParent != null)
                {
                    root = root.VisualParent;
                }
                if (root == Application.Current?.RootVisual)
                {
                    child.Load();
                }
            }
        }

        /// <summary>
        /// Raises Loaded, on the dispatcher, for this element and its descendants that have not had it yet.
        /// </summary>
        internal void Load()
        {
            (this as FrameworkElement)?.RaiseLoaded();
            foreach (UIElement child in VisualChildren)
            {
                child.Load();
            }
        }
    }

    /// <summary>
    /// An element with a size, a margin, a name, resources and a lifetime.
    /// </summary>
    public abstract class FrameworkElement : UIElement
    {
        /// <summary>
        /// The names of this component root's XAML name scope; null on other elements.
        /// </summary>
        internal Dictionary<string, object> NameScopeNames;

        private bool loaded;

        /// <summary>
        /// Gets or sets the width; NaN sizes the element automatically.
        /// </summary>
        public double Width { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the height; NaN sizes the element automatically.
        /// </summary>
        public double Height { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the largest width.
        /// </summary>
        public double MaxWidth { get; set; } = double.PositiveInfinity;

        /// <summary>
        /// Gets or sets the space around the element.
        /// </summary>
        public Thickness Margin { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment in the parent.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;

        /// <summary>
        /// Gets or sets the vertical alignment in the parent.
        /// </summary>
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;

        /// <summary>
        /// Gets or sets the element's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets any object the code attaches.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets the mouse cursor over the element.
        /// </summary>
        public Cursor Cursor { get; set; }

        /// <summary>
        /// Gets the element's parent.
        /// </summary>
        public DependencyObject Parent => this.VisualParent;

        /// <summary>
        /// Gets the element's resources.
        /// </summary>
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// Gets the width: Width when set, else the plug-in's for the root visual, else the parent's.
        /// </summary>
        public double ActualWidth => !double.IsNaN(this.Width) ? this.Width
            : this == Application.Current?.RootVisual ? Application.Current.Host.Content.ActualWidth
            : (this.VisualParent as FrameworkElement)?.ActualWidth ?? 0;

        /// <summary>
        /// Gets the height: Height when set, else the plug-in's for the root visual, else the parent's.
        /// </summary>
        public double ActualHeight => !double.IsNaN(this.Height) ? this.Height
            : this == Application.Current?.RootVisual ? Application.Current.Host.Content.ActualHeight
            : (this.VisualParent as FrameworkElement)?.ActualHeight ?? 0;

        /// <summary>
        /// Raised once the element has entered the shown tree.
        /// </summary>
        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Raised when the element's size changes.
        /// </summary>
        public event SizeChangedEventHandler SizeChanged;

        /// <summary>
        /// Returns the object of this name in the nearest name scope of this element or its ancestors, or null.
        /// </summary>
        public object FindName(string name)
        {
            for (UIElement e = this; e != null; e = e.VisualParent)
            {
                Dictionary<string, object> names = (e as FrameworkElement)?.NameScopeNames;
                if (names != null)
                {
                    object found;
                    names.TryGetValue(name, out found);
                    return found;
                }
            }
            return null;
        }

        internal void RaiseLoaded()
        {
            if (!this.loaded)
            {
                this.loaded = true;
                Dispatcher.BeginInvoke(() => Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this }));
            }
        }
    }

    /// <summary>
    /// The tree walks that the host and the input use.
    /// </summary>
    internal static class TreeHelper
    {
        /// <summary>
        /// Returns an element's children (panel children, content, child, header) in z-order.
        /// </summary>
        internal static IEnumerable<DependencyObject> VisualTreeChildren(DependencyObject element)
        {
            return (element as UIElement)?.VisualChildren ?? Enumerable.Empty<UIElement>();
        }

        /// <summary>
        /// Returns the element's offset from the plug-in's origin: the sum of Canvas.Left/Top and Margin.Left/Top of
        /// the element and its ancestors.
        /// </summary>
        internal static Point AbsoluteOffset(UIElement element)
        {
            Point offset = new Point();
            for (; element != null; element = element.VisualParent)
            {
                Thickness margin = (element as FrameworkElement)?.Margin ?? new Thickness();
                offset.X += Canvas.GetLeft(element) + margin.Left;
                offset.Y += Canvas.GetTop(element) + margin.Top;
            }
            return offset;
        }
    }

    /// <summary>
    /// A collection of a tree's objects that links the elements it holds to its owner.
    /// </summary>
    public abstract class PresentationFrameworkCollection<T> : Collection<T>
    {
        internal UIElement Owner;

        /// <summary>
        /// Inserts an item, linking an element to the owner.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.Owner?.Adopt(null, item);
        }

        /// <summary>
        /// Removes an item, unlinking an element from the owner.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            this.Owner?.Adopt(this[index], null);
            base.RemoveItem(index);
        }

        /// <summary>
        /// Removes all items, unlinking the elements from the owner.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                this.Owner?.Adopt(item, null);
            }
            base.ClearItems();
        }
    }

    /// <summary>
    /// A dictionary of resources by key.
    /// </summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
        /// <summary>
        /// Tells whether a resource has the key.
        /// </summary>
        public bool Contains(object key)
        {
            return ContainsKey(key);
        }
    }

    /// <summary>
    /// The application that the plug-in runs.
    /// </summary>
    public class Application
    {
        private UIElement rootVisual;

        /// <summary>
        /// Creates the application, which becomes the current one.
        /// </summary>
        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Gets the running application.
        /// </summary>
        public static Application Current { get; private set; }

        /// <summary>
        /// Gets the plug-in that hosts the application.
        /// </summary>
        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();

        /// <summary>
        /// Gets the application's resources.
        /// </summary>
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// Gets or sets the element the plug-in shows; setting it loads it.
        /// </summary>
        public UIElement RootVisual
        {
            get { return this.rootVisual; }
            set
            {
                this.rootVisual = value;
                value.Load();
            }
        }

        /// <summary>
        /// Raised when the plug-in starts the application.
        /// </summary>
        public event StartupEventHandler Startup;

        /// <summary>
        /// Applies a component's embedded XAML to it.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            System.Windows.Markup.XamlLoader.LoadComponent(component, resourceLocator);
        }

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }
    }

    /// <summary>
    /// Handles the application's Startup.
    /// </summary>
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    /// <summary>
    /// The data of the application's Startup.
    /// </summary>
    public sealed class StartupEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The data of an event raised on an element.
    /// </summary>
    public class RoutedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the element that raised the event first.
        /// </summary>
        public object OriginalSource { get; internal set; }
    }

    /// <summary>
    /// Handles an event raised on an element.
    /// </summary>
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>
    /// The data of an element's SizeChanged.
    /// </summary>
    public sealed class SizeChangedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>
    /// Handles an element's SizeChanged.
    /// </summary>
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    /// <summary>
    /// Whether an element is shown.
    /// </summary>
    public enum Visibility
    {
        /// <summary>Shown.</summary>
        Visible,
        /// <summary>Not shown and taking no space.</summary>
        Collapsed,
    }

    /// <summary>
    /// How an element is placed across its parent.
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>At the left.</summary>
        Left,
        /// <summary>In the centre.</summary>
        Center,
        /// <summary>At the right.</summary>
        Right,
        /// <summary>Across the whole width.</summary>
        Stretch,
    }

    /// <summary>
    /// How an element is placed down its parent.
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>At the top.</summary>
        Top,
        /// <summary>In the centre.</summary>
        Center,
        /// <summary>At the bottom.</summary>
        Bottom,
        /// <summary>Down the whole height.</summary>
        Stretch,
    }

    /// <summary>
    /// Whether text wraps.
    /// </summary>
    public enum TextWrapping
    {
        /// <summary>One line.</summary>
        NoWrap,
        /// <summary>Wrapped at the width.</summary>
        Wrap,
    }

    /// <summary>
    /// How text lines are aligned.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>At the left.</summary>
        Left,
        /// <summary>At the right.</summary>
        Right,
    }

    /// <summary>
    /// The unit of a grid row's or column's size.
    /// </summary>
    public enum GridUnitType
    {
        /// <summary>Sized by its content.</summary>
        Auto,
        /// <summary>In pixels.</summary>
        Pixel,
        /// <summary>A share of the space left.</summary>
        Star,
    }

    /// <summary>
    /// The size of a grid row or column.
    /// </summary>
    public struct GridLength
    {
        /// <summary>
        /// Creates a size in pixels.
        /// </summary>
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel)
        {
        }

        /// <summary>
        /// Creates a size in the given unit.
        /// </summary>
        public GridLength(double value, GridUnitType type)
        {
            this.Value = value;
            this.GridUnitType = type;
        }

        /// <summary>
        /// Gets the size sized by content.
        /// </summary>
        public static GridLength Auto => new GridLength(1, GridUnitType.Auto);

        /// <summary>
        /// Gets the number of units.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public GridUnitType GridUnitType { get; }
    }

    /// <summary>
    /// A point.
    /// </summary>
    public struct Point
    {
        /// <summary>
        /// Creates a point.
        /// </summary>
        public Point(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Gets or sets the x-coordinate.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y-coordinate.
        /// </summary>
        public double Y { get; set; }
    }

    /// <summary>
    /// A width and a height.
    /// </summary>
    public struct Size
    {
        /// <summary>
        /// Creates a size.
        /// </summary>
        public Size(double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public double Width { get; }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public double Height { get; }
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public struct Rect
    {
        /// <summary>
        /// Creates a rectangle.
        /// </summary>
        public Rect(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets or sets the left side.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the top side.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }
    }

    /// <summary>
    /// The widths of a frame's four sides.
    /// </summary>
    public struct Thickness
    {
        /// <summary>
        /// Creates a frame of equal sides.
        /// </summary>
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        /// <summary>
        /// Creates a frame.
        /// </summary>
        public Thickness(double left, double top, double right, double bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        /// <summary>
        /// Gets or sets the left side.
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the top side.
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// Gets or sets the right side.
        /// </summary>
        public double Right { get; set; }

        /// <summary>
        /// Gets or sets the bottom side.
        /// </summary>
        public double Bottom { get; set; }
    }

    /// <summary>
    /// The radii of a rectangle's corners.
    /// </summary>
    public struct CornerRadius
    {
        /// <summary>
        /// Creates equal corners.
        /// </summary>
        public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius)
        {
        }

        /// <summary>
        /// Creates corners.
        /// </summary>
        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            this.TopLeft = topLeft;
            this.TopRight = topRight;
            this.BottomRight = bottomRight;
            this.BottomLeft = bottomLeft;
        }

        /// <summary>
        /// Gets the top left radius.
        /// </summary>
        public double TopLeft { get; }

        /// <summary>
        /// Gets the top right radius.
        /// </summary>
        public double TopRight { get; }

        /// <summary>
        /// Gets the bottom right radius.
        /// </summary>
        public double BottomRight { get; }

        /// <summary>
        /// Gets the bottom left radius.
        /// </summary>
        public double BottomLeft { get; }
    }

    /// <summary>
    /// The weight of a font.
    /// </summary>
    public struct FontWeight
    {
        internal int Weight;
    }

    /// <summary>
    /// The font weights.
    /// </summary>
    public static class FontWeights
    {
        /// <summary>
        /// Gets the normal weight.
        /// </summary>
        public static FontWeight Normal => new FontWeight { Weight = 400 };

        /// <summary>
        /// Gets the bold weight.
        /// </summary>
        public static FontWeight Bold => new FontWeight { Weight = 700 };
    }

    /// <summary>
    /// The slant of a font.
    /// </summary>
    public struct FontStyle
    {
        internal bool Italic;
    }

    /// <summary>
    /// The font styles.
    /// </summary>
    public static class FontStyles
    {
        /// <summary>
        /// Gets the upright style.
        /// </summary>
        public static FontStyle Normal => new FontStyle();

        /// <summary>
        /// Gets the italic style.
        /// </summary>
        public static FontStyle Italic => new FontStyle { Italic = true };
    }

    /// <summary>
    /// Lines drawn with text.
    /// </summary>
    public sealed class TextDecorationCollection
    {
    }

    /// <summary>
    /// The text decorations.
    /// </summary>
    public static class TextDecorations
    {
        /// <summary>
        /// Gets the underline.
        /// </summary>
        public static TextDecorationCollection Underline { get; } = new TextDecorationCollection();
    }
}
