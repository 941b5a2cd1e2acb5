// Stand-in for Silverlight's System.Windows namespace: no layout engine and no drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Portable.Xaml.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Media")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Shapes")]

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }

        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Returns whether the app marked the exception handled.</summary>
        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public enum TextWrapping
    {
        NoWrap,
        Wrap
    }

    public abstract class UIElement
    {
        internal UIElement Parent;
        internal double Left, Top;

        public Visibility Visibility { get; set; }
        public Geometry Clip { get; set; }
        /// <summary>
        /// Nothing here raises MouseLeftButtonDown; Silverlight raises it on a mouse press over the
        /// element.
        /// </summary>
        public event Input.MouseButtonEventHandler MouseLeftButtonDown;
    }

    [RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement
    {
        internal NameScope NameScope;
        private ResourceDictionary resources;
        private Style style;

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public string Name { get; set; }
        /// <summary>
        /// Never raised in this stub; Silverlight raises SizeChanged after layout changes an
        /// element's actual size.
        /// </summary>
        public event SizeChangedEventHandler SizeChanged;

        /// <summary>No layout: the root visual fills the content area, any other element is as large as it is set.</summary>
        public double ActualWidth
        {
            get { return this == Application.Current?.RootVisual ? Application.Current.Host.Content.ActualWidth : double.IsNaN(Width) ? 0 : Width; }
        }

        public double ActualHeight
        {
            get { return this == Application.Current?.RootVisual ? Application.Current.Host.Content.ActualHeight : double.IsNaN(Height) ? 0 : Height; }
        }

        public ResourceDictionary Resources
        {
            get { return resources ?? (resources = new ResourceDictionary()); }
            set { resources = value; }
        }

        /// <summary>Setting a style applies its setters to this element.</summary>
        public Style Style
        {
            get { return style; }
            set
            {
                style = value;
                // TargetType is never checked, unlike Silverlight, which throws when the style's
                // TargetType does not fit the element.
                foreach (Setter setter in value.Setters)
                {
                    var property = GetType().GetProperty(setter.Property);
                    var converter = TypeDescriptor.GetConverter(property.PropertyType);
                    property.SetValue(this, setter.Value is string text ? converter.ConvertFromInvariantString(text) : setter.Value);
                }
            }
        }

        /// <summary>Looks the name up in the XAML name scope that holds this element.</summary>
        public object FindName(string name)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if ((element as FrameworkElement)?.NameScope?.FindName(name) is object found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Rect
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    [ContentProperty("Setters")]
    public class Style
    {
        public Type TargetType { get; set; }
        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Resources by x:Key; one named by x:Name only is found through the name scope.</summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
        public new void Add(object key, object value)
        {
            if (key != null)
            {
                base.Add(key, value);
            }
        }
    }

    /// <summary>{StaticResource key}: a resource of the XAML root, by key or by name.</summary>
    public class StaticResourceExtension : MarkupExtension
    {
        public StaticResourceExtension()
        {
        }

        public StaticResourceExtension(object resourceKey)
        {
            ResourceKey = resourceKey;
        }

        [ConstructorArgument("resourceKey")]
        public object ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var root = (FrameworkElement)((Portable.Xaml.IRootObjectProvider)serviceProvider.GetService(typeof(Portable.Xaml.IRootObjectProvider))).RootObject;
            object found;
            // Only the XAML root's own resources and names are searched, and a missing key gives
            // null; Silverlight also looks through enclosing elements' and the application's
            // resources, and fails the load when nothing matches.
            return root.Resources.TryGetValue(ResourceKey, out found) ? found : root.FindName((string)ResourceKey);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class SizeChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class ExceptionRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Content Content { get; } = new Content();
    }

    public class Content
    {
        public double ActualWidth { get; private set; }
        public double ActualHeight { get; private set; }
        public event EventHandler Resized;

        internal void Resize(double width, double height)
        {
            ActualWidth = width;
            ActualHeight = height;
            Resized?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        /// <summary>Queues the action; the host runs the queue after each input.</summary>
        public void BeginInvoke(Action a)
        {
            // Returns nothing, unlike Silverlight's BeginInvoke, which returns a
            // DispatcherOperation.
            Queue.Enqueue(a);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>No browser: the script is written to standard error.</summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
    internal static class NamespaceOnly
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal static class NamespaceOnly
    {
    }
}

namespace System.Windows.Documents
{
    internal static class NamespaceOnly
    {
    }
}
