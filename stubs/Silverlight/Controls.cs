// Stand-in for Silverlight's System.Windows.Controls namespace: the controls keep their state and
// raise their events; nothing is measured or drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Portable.Xaml.Markup;

namespace System.Windows.Controls
{
    /// <summary>An element's child list; each child knows its parent.</summary>
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement owner;

        internal UIElementCollection(UIElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            // Adding an element that already has a parent just re-parents it here, and removing it
            // leaves Parent set; Silverlight throws when the element is already another element's
            // child, and clears the parent on removal.
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        private UIElement content;

        public UIElement Content
        {
            get { return content; }
            // Setting null throws NullReferenceException in this stub, unlike Silverlight, which
            // accepts a null Content.
            set { content = value; content.Parent = this; }
        }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object content;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                if (value is UIElement element)
                {
                    element.Parent = this;
                }
            }
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }
        public Brush Background { get; set; }
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement element, double length)
        {
            element.Left = length;
        }

        public static double GetLeft(UIElement element)
        {
            return element.Left;
        }

        public static void SetTop(UIElement element, double length)
        {
            element.Top = length;
        }

        public static double GetTop(UIElement element)
        {
            return element.Top;
        }
    }

    public class StackPanel : Panel
    {
    }

    /// <summary>Measures no text, so its ActualWidth stays 0.</summary>
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public Brush Foreground { get; set; }
        public TextWrapping TextWrapping { get; set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class RepeatButton : ButtonBase
    {
    }

    /// <summary>Keeps Value within Minimum..Maximum and raises ValueChanged only when Value changes.</summary>
    public class Slider : Control
    {
        private double minimum;
        private double maximum = 10;
        private double value;

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public double Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                maximum = Math.Max(maximum, minimum);
                Value = this.value;
            }
        }

        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(value, minimum);
                Value = this.value;
            }
        }

        public double Value
        {
            get { return value; }
            set
            {
                double oldValue = this.value;
                this.value = Math.Min(Math.Max(value, minimum), maximum);
                if (this.value != oldValue)
                {
                    // The args carry no OldValue or NewValue here, unlike Silverlight's, which
                    // hold both values.
                    ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>());
                }
            }
        }
    }

    /// <summary>A ListBox's items; a UI element among them knows the list as its parent.</summary>
    public class ItemCollection : Collection<object>
    {
        private readonly UIElement owner;

        internal ItemCollection(UIElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, object item)
        {
            if (item is UIElement element)
            {
                element.Parent = owner;
            }
            base.InsertItem(index, item);
        }
    }

    [ContentProperty("Items")]
    public class ListBox : Control
    {
        private int selectedIndex = -1;

        public ListBox()
        {
            Items = new ItemCollection(this);
        }

        public ItemCollection Items { get; }
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Selecting another item raises SelectionChanged with it.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                {
                    return;
                }
                selectedIndex = value;
                var added = value >= 0 ? new object[] { Items[value] } : new object[0];
                // Only the newly selected item is reported; Silverlight's args also give
                // RemovedItems with the item that lost the selection.
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(added));
            }
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList addedItems)
        {
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
