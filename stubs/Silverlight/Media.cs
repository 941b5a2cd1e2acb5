// Stand-in for Silverlight's System.Windows.Media and System.Windows.Shapes namespaces: brushes,
// geometry and shapes hold their values; nothing is rendered and no image is loaded.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    /// <summary>Reads a named colour, such as White or DarkBlue, in XAML as a solid brush.</summary>
    public class BrushConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A hex string such as #FF0000 or an unknown name gives an all-zero colour here, while
            // Silverlight's parser reads hex colours and rejects unknown names.
            var named = System.Drawing.Color.FromName((string)value);
            return new SolidColorBrush(Color.FromArgb(named.A, named.R, named.G, named.B));
        }
    }

    [TypeConverter(typeof(BrushConverter))]
    public abstract class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        /// <summary>
        /// Nothing in these stubs raises ImageFailed, whereas Silverlight raises it when the image
        /// cannot be loaded.
        /// </summary>
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
    }

    public abstract class ImageSource
    {
    }

    public abstract class Geometry
    {
    }

    public class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }

    public class PointCollection : Collection<Point>
    {
    }

    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        /// <summary>Raises one frame; returns false when nothing handles Rendering.</summary>
        internal static bool RaiseRendering()
        {
            var handlers = Rendering;
            handlers?.Invoke(null, EventArgs.Empty);
            return handlers != null;
        }
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>Loads nothing.</summary>
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
        }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
    }

    public class Ellipse : Shape
    {
    }

    public class Rectangle : Shape
    {
    }

    public class Polygon : Shape
    {
        public PointCollection Points { get; set; } = new PointCollection();
    }

    public class Path : Shape
    {
    }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
}
