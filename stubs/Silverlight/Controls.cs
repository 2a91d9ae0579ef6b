// Stand-in for the Silverlight runtime's System.Windows.Controls and System.Windows.Controls.Primitives: panels,
// controls and the elements that show text, images and media. They keep their values and children; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// An element that holds a list of child elements.
    /// </summary>
    [ContentProperty("Children")]
    public abstract class Panel : FrameworkElement
    {
        /// <summary>
        /// Creates the panel with no children.
        /// </summary>
        protected Panel()
        {
            this.Children = new UIElementCollection { Owner = this };
        }

        /// <summary>
        /// Gets the child elements.
        /// </summary>
        public UIElementCollection Children { get; }

        /// <summary>
        /// Gets or sets the brush that fills the panel.
        /// </summary>
        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> VisualChildren => this.Children.OrderBy(Canvas.GetZIndex);
    }

    /// <summary>
    /// The child elements of a panel.
    /// </summary>
    public sealed class UIElementCollection : PresentationFrameworkCollection<UIElement>
    {
    }

    /// <summary>
    /// A panel that places its children at Canvas.Left and Canvas.Top.
    /// </summary>
    public class Canvas : Panel
    {
        /// <summary>
        /// Identifies the Canvas.Left attached property.
        /// </summary>
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), null);

        /// <summary>
        /// Identifies the Canvas.Top attached property.
        /// </summary>
        public static readonly DependencyProperty TopProperty =
            DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), null);

        /// <summary>
        /// Identifies the Canvas.ZIndex attached property.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), null);

        /// <summary>
        /// Gets an element's distance from the canvas's left side.
        /// </summary>
        public static double GetLeft(UIElement element)
        {
            return (double)element.GetValue(LeftProperty);
        }

        /// <summary>
        /// Sets an element's distance from the canvas's left side.
        /// </summary>
        public static void SetLeft(UIElement element, double length)
        {
            element.SetValue(LeftProperty, length);
        }

        /// <summary>
        /// Gets an element's distance from the canvas's top.
        /// </summary>
        public static double GetTop(UIElement element)
        {
            return (double)element.GetValue(TopProperty);
        }

        /// <summary>
        /// Sets an element's distance from the canvas's top.
        /// </summary>
        public static void SetTop(UIElement element, double length)
        {
            element.SetValue(TopProperty, length);
        }

        /// <summary>
        /// Gets an element's place in the z-order; higher is in front.
        /// </summary>
        public static int GetZIndex(UIElement element)
        {
            return (int)element.GetValue(ZIndexProperty);
        }

        /// <summary>
        /// Sets an element's place in the z-order; higher is in front.
        /// </summary>
        public static void SetZIndex(UIElement element, int value)
        {
            element.SetValue(ZIndexProperty, value);
        }
    }

    /// <summary>
    /// A panel that places its children in rows and columns.
    /// </summary>
    public class Grid : Panel
    {
        /// <summary>
        /// Identifies the Grid.Row attached property.
        /// </summary>
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), null);

        /// <summary>
        /// Identifies the Grid.Column attached property.
        /// </summary>
        public static readonly DependencyProperty ColumnProperty =
            DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), null);

        /// <summary>
        /// Identifies the Grid.RowSpan attached property.
        /// </summary>
        public static readonly DependencyProperty RowSpanProperty =
            DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        /// <summary>
        /// Identifies the Grid.ColumnSpan attached property.
        /// </summary>
        public static readonly DependencyProperty ColumnSpanProperty =
            DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        /// <summary>
        /// Gets the row definitions.
        /// </summary>
        public RowDefinitionCollection RowDefinitions { get; } = new RowDefinitionCollection();

        /// <summary>
        /// Gets the column definitions.
        /// </summary>
        public ColumnDefinitionCollection ColumnDefinitions { get; } = new ColumnDefinitionCollection();

        /// <summary>
        /// Gets an element's row.
        /// </summary>
        public static int GetRow(FrameworkElement element)
        {
            return (int)element.GetValue(RowProperty);
        }

        /// <summary>
        /// Sets an element's row.
        /// </summary>
        public static void SetRow(FrameworkElement element, int value)
        {
            element.SetValue(RowProperty, value);
        }

        /// <summary>
        /// Gets an element's column.
        /// </summary>
        public static int GetColumn(FrameworkElement element)
        {
            return (int)element.GetValue(ColumnProperty);
        }

        /// <summary>
        /// Sets an element's column.
        /// </summary>
        public static void SetColumn(FrameworkElement element, int value)
        {
            element.SetValue(ColumnProperty, value);
        }

        /// <summary>
        /// Gets the number of rows an element spans.
        /// </summary>
        public static int GetRowSpan(FrameworkElement element)
        {
            return (int)element.GetValue(RowSpanProperty);
        }

        /// <summary>
        /// Sets the number of rows an element spans.
        /// </summary>
        public static void SetRowSpan(FrameworkElement element, int value)
        {
            element.SetValue(RowSpanProperty, value);
        }

        /// <summary>
        /// Gets the number of columns an element spans.
        /// </summary>
        public static int GetColumnSpan(FrameworkElement element)
        {
            return (int)element.GetValue(ColumnSpanProperty);
        }

        /// <summary>
        /// Sets the number of columns an element spans.
        /// </summary>
        public static void SetColumnSpan(FrameworkElement element, int value)
        {
            element.SetValue(ColumnSpanProperty, value);
        }
    }

    /// <summary>
    /// A grid row.
    /// </summary>
    public sealed class RowDefinition : DependencyObject
    {
        /// <summary>
        /// Gets or sets the row's height.
        /// </summary>
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// A grid column.
    /// </summary>
    public sealed class ColumnDefinition : DependencyObject
    {
        /// <summary>
        /// Gets or sets the column's width.
        /// </summary>
        public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// A grid's rows.
    /// </summary>
    public sealed class RowDefinitionCollection : PresentationFrameworkCollection<RowDefinition>
    {
    }

    /// <summary>
    /// A grid's columns.
    /// </summary>
    public sealed class ColumnDefinitionCollection : PresentationFrameworkCollection<ColumnDefinition>
    {
    }

    /// <summary>
    /// A panel that stacks its children.
    /// </summary>
    public class StackPanel : Panel
    {
        /// <summary>
        /// Gets or sets the stacking direction.
        /// </summary>
        public Orientation Orientation { get; set; }
    }

    /// <summary>
    /// The direction of a stack.
    /// </summary>
    public enum Orientation
    {
        /// <summary>Top to bottom.</summary>
        Vertical,
        /// <summary>Left to right.</summary>
        Horizontal,
    }

    /// <summary>
    /// An element that draws a background and a border around one child.
    /// </summary>
    [ContentProperty("Child")]
    public sealed class Border : FrameworkElement
    {
        private UIElement child;

        /// <summary>
        /// Gets or sets the child element.
        /// </summary>
        public UIElement Child
        {
            get { return this.child; }
            set
            {
                Adopt(this.child, value);
                this.child = value;
            }
        }

        /// <summary>
        /// Gets or sets the background brush.
        /// </summary>
        public Brush Background { get; set; }

        /// <summary>
        /// Gets or sets the rounding of the corners.
        /// </summary>
        public CornerRadius CornerRadius { get; set; }

        /// <summary>
        /// Gets or sets the space between the border and the child.
        /// </summary>
        public Thickness Padding { get; set; }

        internal override IEnumerable<UIElement> VisualChildren => new[] { this.child }.OfType<UIElement>();
    }

    /// <summary>
    /// An element that users work with.
    /// </summary>
    public abstract class Control : FrameworkElement
    {
        /// <summary>
        /// Gets or sets whether the control takes input.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets the text brush.
        /// </summary>
        public Brush Foreground { get; set; }

        /// <summary>
        /// Gets or sets the background brush.
        /// </summary>
        public Brush Background { get; set; }

        /// <summary>
        /// Gets or sets the font weight.
        /// </summary>
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        /// <summary>
        /// Gives the control the focus.
        /// </summary>
        public bool Focus()
        {
            return true;
        }
    }

    /// <summary>
    /// A control that shows one piece of content.
    /// </summary>
    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object content;

        /// <summary>
        /// Gets or sets the content: an element, or an object shown as text.
        /// </summary>
        public object Content
        {
            get { return this.content; }
            set
            {
                Adopt(this.content, value);
                this.content = value;
            }
        }

        internal override IEnumerable<UIElement> VisualChildren => new[] { this.content }.OfType<UIElement>();
    }

    /// <summary>
    /// A control made of other elements, usually loaded from XAML.
    /// </summary>
    [ContentProperty("Content")]
    public class UserControl : Control
    {
        private UIElement content;

        /// <summary>
        /// Gets or sets the root element of the control.
        /// </summary>
        public UIElement Content
        {
            get { return this.content; }
            set
            {
                Adopt(this.content, value);
                this.content = value;
            }
        }

        internal override IEnumerable<UIElement> VisualChildren => new[] { this.content }.OfType<UIElement>();
    }

    /// <summary>
    /// A button.
    /// </summary>
    public class Button : ButtonBase
    {
    }

    /// <summary>
    /// A button shown as a link.
    /// </summary>
    public class HyperlinkButton : ButtonBase
    {
    }

    /// <summary>
    /// A box that can be checked.
    /// </summary>
    public class CheckBox : ToggleButton
    {
    }

    /// <summary>
    /// A button that, when checked, unchecks the others of its group.
    /// </summary>
    public class RadioButton : ToggleButton
    {
        /// <summary>
        /// Gets or sets the group; with none, the group is the buttons of the same parent.
        /// </summary>
        public string GroupName { get; set; } = string.Empty;

        /// <summary>
        /// Checks the button; a click never unchecks it.
        /// </summary>
        protected internal override void OnToggle()
        {
            this.IsChecked = true;
        }

        /// <summary>
        /// Unchecks the others of the group, then raises Checked.
        /// </summary>
        protected override void OnChecked(RoutedEventArgs e)
        {
            UIElement scope = this.VisualParent;
            IEnumerable<UIElement> buttons = scope?.VisualChildren ?? Enumerable.Empty<UIElement>();
            if (this.GroupName.Length > 0)
            {
                while (scope?.VisualParent != null)
                {
                    scope = scope.VisualParent;
                }
                buttons = Descendants(scope);
            }
            foreach (RadioButton other in buttons.OfType<RadioButton>().ToList())
            {
                if (other != this && other.GroupName == this.GroupName)
                {
                    other.IsChecked = false;
                }
            }
            base.OnChecked(e);
        }

        private static IEnumerable<UIElement> Descendants(UIElement element)
        {
            return element == null ? Enumerable.Empty<UIElement>()
                : element.VisualChildren.SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }

    /// <summary>
    /// A box for a line or more of text.
    /// </summary>
    public class TextBox : Control
    {
        private string text = string.Empty;

        /// <summary>
        /// Gets or sets the text; a change raises TextChanged.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    TextChanged?.Invoke(this, new TextChangedEventArgs { OriginalSource = this });
                }
            }
        }

        /// <summary>
        /// Raised when the text changes.
        /// </summary>
        public event TextChangedEventHandler TextChanged;
    }

    /// <summary>
    /// The data of a text box's TextChanged.
    /// </summary>
    public sealed class TextChangedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>
    /// Handles a text box's TextChanged.
    /// </summary>
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    /// <summary>
    /// A box for a password.
    /// </summary>
    public sealed class PasswordBox : Control
    {
        private string password = string.Empty;

        /// <summary>
        /// Gets or sets the password; a change raises PasswordChanged.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set
            {
                if (this.password != value)
                {
                    this.password = value;
                    PasswordChanged?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
                }
            }
        }

        /// <summary>
        /// Raised when the password changes.
        /// </summary>
        public event RoutedEventHandler PasswordChanged;
    }

    /// <summary>
    /// An element that shows text.
    /// </summary>
    public sealed class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the text brush.
        /// </summary>
        public Brush Foreground { get; set; }

        /// <summary>
        /// Gets or sets the font size in pixels.
        /// </summary>
        public double FontSize { get; set; } = 11;

        /// <summary>
        /// Gets or sets the font weight.
        /// </summary>
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        /// <summary>
        /// Gets or sets whether the text wraps.
        /// </summary>
        public TextWrapping TextWrapping { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the lines.
        /// </summary>
        public TextAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets or sets the lines drawn with the text.
        /// </summary>
        public TextDecorationCollection TextDecorations { get; set; }
    }

    /// <summary>
    /// An element that shows a picture.
    /// </summary>
    public sealed class Image : FrameworkElement
    {
        /// <summary>
        /// Gets or sets the picture.
        /// </summary>
        public ImageSource Source { get; set; }

        /// <summary>
        /// Gets or sets how the picture fills the element.
        /// </summary>
        public Stretch Stretch { get; set; } = Stretch.Uniform;
    }

    /// <summary>
    /// An element that plays audio or video; it keeps its state and decodes nothing.
    /// </summary>
    public sealed class MediaElement : FrameworkElement
    {
        private Uri source;

        /// <summary>
        /// Gets or sets the media; once set, it plays (on the dispatcher) when AutoPlay is set.
        /// </summary>
        public Uri Source
        {
            get { return this.source; }
            set
            {
                this.source = value;
                this.CurrentState = MediaElementState.Stopped;
                Dispatcher.BeginInvoke(() =>
                {
                    if (this.AutoPlay)
                    {
                        Play();
                    }
                });
            }
        }

        /// <summary>
        /// Gets or sets the volume, from 0 to 1.
        /// </summary>
        public double Volume { get; set; } = 0.5;

        /// <summary>
        /// Gets or sets whether the media plays once opened.
        /// </summary>
        public bool AutoPlay { get; set; } = true;

        /// <summary>
        /// Gets or sets how video fills the element.
        /// </summary>
        public Stretch Stretch { get; set; } = Stretch.Uniform;

        /// <summary>
        /// Gets whether the media plays, is paused or stopped.
        /// </summary>
        public MediaElementState CurrentState { get; private set; }

        /// <summary>
        /// Raised when the media has played to its end.
        /// </summary>
        public event RoutedEventHandler MediaEnded;

        /// <summary>
        /// Plays the media.
        /// </summary>
        public void Play()
        {
            this.CurrentState = MediaElementState.Playing;
        }

        /// <summary>
        /// Pauses the media.
        /// </summary>
        public void Pause()
        {
            this.CurrentState = MediaElementState.Paused;
        }

        /// <summary>
        /// Stops the media.
        /// </summary>
        public void Stop()
        {
            this.CurrentState = MediaElementState.Stopped;
        }
    }

    /// <summary>
    /// A control that shows a list of items.
    /// </summary>
    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        /// <summary>
        /// Creates the control with no items.
        /// </summary>
        public ItemsControl()
        {
            this.Items = new ItemCollection { Owner = this };
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        public ItemCollection Items { get; }

        internal override IEnumerable<UIElement> VisualChildren => this.Items.OfType<UIElement>();
    }

    /// <summary>
    /// The items of an items control.
    /// </summary>
    public sealed class ItemCollection : PresentationFrameworkCollection<object>
    {
    }

    /// <summary>
    /// A control that shows one of its tab items at a time.
    /// </summary>
    public class TabControl : ItemsControl
    {
    }

    /// <summary>
    /// A tab of a tab control, with a header and content.
    /// </summary>
    public class TabItem : ContentControl
    {
        private object header;

        /// <summary>
        /// Gets or sets the header: an element, or an object shown as text.
        /// </summary>
        public object Header
        {
            get { return this.header; }
            set
            {
                Adopt(this.header, value);
                this.header = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the tab is the one shown.
        /// </summary>
        public bool IsSelected { get; set; }

        internal override IEnumerable<UIElement> VisualChildren => new[] { this.header }.OfType<UIElement>().Concat(base.VisualChildren);
    }

    /// <summary>
    /// A control that scrolls its content.
    /// </summary>
    public class ScrollViewer : ContentControl
    {
    }

    /// <summary>
    /// The place in a control's template where its content is shown.
    /// </summary>
    public class ContentPresenter : FrameworkElement
    {
    }

    /// <summary>
    /// A pop-up that describes the element it belongs to.
    /// </summary>
    public class ToolTip : ContentControl
    {
    }

    /// <summary>
    /// Attaches tool tips to elements.
    /// </summary>
    public static class ToolTipService
    {
        /// <summary>
        /// Identifies the ToolTipService.ToolTip attached property.
        /// </summary>
        public static readonly DependencyProperty ToolTipProperty =
            DependencyProperty.RegisterAttached("ToolTip", typeof(object), typeof(ToolTipService), null);

        /// <summary>
        /// Gets an element's tool tip.
        /// </summary>
        public static object GetToolTip(DependencyObject element)
        {
            return element.GetValue(ToolTipProperty);
        }

        /// <summary>
        /// Sets an element's tool tip.
        /// </summary>
        public static void SetToolTip(DependencyObject element, object value)
        {
            element.SetValue(ToolTipProperty, value);
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// A control that raises Click.
    /// </summary>
    public abstract class ButtonBase : ContentControl
    {
        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public event RoutedEventHandler Click;

        /// <summary>
        /// Clicks the button as the user does, when it is enabled.
        /// </summary>
        internal void PerformClick()
        {
            if (this.IsEnabled)
            {
                OnClick();
            }
        }

        /// <summary>
        /// Raises Click.
        /// </summary>
        protected virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
        }
    }

    /// <summary>
    /// A button that stays checked or unchecked.
    /// </summary>
    public class ToggleButton : ButtonBase
    {
        private bool? isChecked = false;

        /// <summary>
        /// Gets or sets whether the button is checked; a change raises Checked or Unchecked.
        /// </summary>
        public bool? IsChecked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    if (value == true)
                    {
                        OnChecked(new RoutedEventArgs { OriginalSource = this });
                    }
                    else
                    {
                        Unchecked?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
                    }
                }
            }
        }

        /// <summary>
        /// Raised when the button becomes checked.
        /// </summary>
        public event RoutedEventHandler Checked;

        /// <summary>
        /// Raised when the button becomes unchecked.
        /// </summary>
        public event RoutedEventHandler Unchecked;

        /// <summary>
        /// Toggles the button, then raises Click.
        /// </summary>
        protected override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }

        /// <summary>
        /// Switches IsChecked.
        /// </summary>
        protected internal virtual void OnToggle()
        {
            this.IsChecked = this.IsChecked != true;
        }

        /// <summary>
        /// Raises Checked.
        /// </summary>
        protected virtual void OnChecked(RoutedEventArgs e)
        {
            Checked?.Invoke(this, e);
        }
    }
}
