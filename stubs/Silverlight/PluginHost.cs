// Stand-in for the Silverlight browser plug-in: it starts the app, passes input to the visible
// controls, runs the dispatcher's queue and the frames, and prints the screen as text. The
// console host and the tests share it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SilverlightStandIn
{
    public class PluginHost
    {
        /// <summary>Frames run after one input at the most.</summary>
        public const int FrameCap = 20000;

        public Application App { get; private set; }

        /// <summary>Creates the app as the plug-in does, raises Startup and gives it a content area.</summary>
        public static PluginHost Start(Func<Application> createApp, double width = 800, double height = 600)
        {
            var host = new PluginHost();
            host.App = createApp();
            host.Run(host.App.RaiseStartup);
            host.Run(() => host.App.Host.Content.Resize(width, height));
            return host;
        }

        /// <summary>The page closes: the app's Exit.</summary>
        public void Exit()
        {
            Run(App.RaiseExit);
        }

        /// <summary>Runs one input; an exception out of it goes to Application.UnhandledException,
        /// and one the app (if any) leaves unhandled is thrown on. Then the queue and the frames run.</summary>
        public void Run(Action input)
        {
            Guard(input);
            var dispatcher = Deployment.Current.Dispatcher;
            while (dispatcher.Queue.Count > 0)
            {
                Guard(dispatcher.Queue.Dequeue());
            }
            for (int frame = 0; frame < FrameCap; frame++)
            {
                bool rendered = false;
                Guard(() => rendered = CompositionTarget.RaiseRendering());
                if (!rendered)
                {
                    break;
                }
            }
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (App == null || !App.RaiseUnhandledException(e))
                {
                    throw;
                }
            }
        }

        public void Click(string nameOrText)
        {
            var button = Visible().OfType<ButtonBase>().FirstOrDefault(b => b.Name == nameOrText || TextOf(b.Content)?.Trim() == nameOrText);
            Click(button ?? throw new ArgumentException("no visible button " + nameOrText));
        }

        public void Click(ButtonBase button)
        {
            Run(button.OnClick);
        }

        public void Select(string listName, string itemText)
        {
            var list = Visible().OfType<ListBox>().FirstOrDefault(l => l.Name == listName) ?? throw new ArgumentException("no visible list " + listName);
            int index = list.Items.Select(TextOf).ToList().IndexOf(itemText);
            if (index < 0)
            {
                throw new ArgumentException("no item " + itemText + " in " + listName);
            }
            Run(() => list.SelectedIndex = index);
        }

        public void SetValue(string sliderName, double value)
        {
            var slider = Visible().OfType<Slider>().FirstOrDefault(s => s.Name == sliderName) ?? throw new ArgumentException("no visible slider " + sliderName);
            Run(() => slider.Value = value);
        }

        /// <summary>Takes one typed line: click X, select X TEXT or value X N.</summary>
        public void Command(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            string[] pair = rest.Split(new[] { ' ' }, 2);
            switch (words[0])
            {
                case "click":
                    Click(rest);
                    break;
                case "select":
                    Select(pair[0], pair.Length > 1 ? pair[1] : "");
                    break;
                case "value":
                    double value;
                    if (pair.Length < 2 || !double.TryParse(pair[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        throw new ArgumentException("usage: value X N");
                    }
                    SetValue(pair[0], value);
                    break;
                default:
                    throw new ArgumentException("unknown command: " + line);
            }
        }

        /// <summary>The element and all its ancestors are Visible.</summary>
        public static bool IsVisible(UIElement element)
        {
            for (; element != null; element = element.Parent)
            {
                if (element.Visibility != Visibility.Visible)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Every element under the root visual that shows, in tree order.</summary>
        public IEnumerable<UIElement> Visible()
        {
            return Descendants(App.RootVisual).Where(IsVisible);
        }

        public T Find<T>(string name) where T : FrameworkElement
        {
            return Descendants(App.RootVisual).OfType<T>().First(e => e.Name == name);
        }

        public static IEnumerable<UIElement> Descendants(UIElement element)
        {
            if (element == null)
            {
                yield break;
            }
            yield return element;
            IEnumerable<object> children = element is Panel panel ? panel.Children
                : element is UserControl user ? new object[] { user.Content }
                : element is ContentControl content ? new[] { content.Content }
                : element is ListBox list ? list.Items
                : Enumerable.Empty<object>();
            foreach (var child in children.OfType<UIElement>())
            {
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        public static string TextOf(object content)
        {
            return content is TextBlock text ? text.Text : content as string;
        }

        /// <summary>Each visible TextBlock's name and text, and each visible Canvas's shapes with their Left and Top.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            foreach (var element in Visible())
            {
                if (element is TextBlock text && text.Text != "")
                {
                    screen.AppendLine("TextBlock " + text.Name + ": " + text.Text);
                }
                else if (element is Canvas canvas && canvas.Children.OfType<System.Windows.Shapes.Shape>().Any(IsVisible))
                {
                    screen.AppendLine("Canvas " + canvas.Name + ":");
                    foreach (var shape in canvas.Children.OfType<System.Windows.Shapes.Shape>().Where(IsVisible))
                    {
                        screen.AppendLine("  " + shape.GetType().Name + " " + Canvas.GetLeft(shape) + "," + Canvas.GetTop(shape));
                    }
                }
            }
            return screen.ToString();
        }
    }
}
