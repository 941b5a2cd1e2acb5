// Stand-in for the XAML reader inside the Silverlight runtime: Application.LoadComponent reads an
// embedded .xaml into its component with Portable.Xaml.
using System.Collections.Generic;
using System.Reflection;
using Portable.Xaml;
using Portable.Xaml.Markup;

namespace System.Windows
{
    /// <summary>The x:Name entries of one loaded XAML file.</summary>
    internal class NameScope : INameScope
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            object found;
            return names.TryGetValue(name, out found) ? found : null;
        }

        public void RegisterName(string name, object scopedElement)
        {
            names[name] = scopedElement;
        }

        public void UnregisterName(string name)
        {
            names.Remove(name);
        }
    }

    internal static class XamlLoader
    {
        private static readonly XamlSchemaContext Context = new XamlSchemaContext();

        /// <summary>Reads "/Assembly;component/Path.xaml", the assembly's resource Path.xaml, into the component.</summary>
        public static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = Assembly.Load(parts[0]);
            var names = new NameScope();
            if (component is FrameworkElement element)
            {
                element.NameScope = names;
            }
            using (var stream = assembly.GetManifestResourceStream(parts[1]))
            {
                var reader = new XamlXmlReader(stream, Context, new XamlXmlReaderSettings { LocalAssembly = assembly });
                var writer = new XamlObjectWriter(Context, new XamlObjectWriterSettings
                {
                    RootObjectInstance = component,
                    ExternalNameScope = names,
                    RegisterNamesOnExternalNamescope = true
                });
                XamlServices.Transform(reader, writer);
            }
        }
    }
}
