// Stand-in for the System.Windows part of the Windows Phone 7 runtime: only the members that
// myChannel9 calls, so that its code runs off the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private UIElement rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        /// <summary>
        /// Showing the tree raises Loaded on every element in it, as the phone does.
        /// </summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                rootVisual = value;
                // Loaded is raised here at once, inside the setter, whereas the phone raises it
                // later, after the tree is laid out.
                RaiseLoaded(value);
            }
        }

        private static void RaiseLoaded(UIElement element)
        {
            if (element is FrameworkElement)
                ((FrameworkElement)element).RaiseLoaded();

            if (element is UserControl)
                RaiseLoaded(((UserControl)element).Content);
            else if (element is Panel)
                foreach (UIElement child in ((Panel)element).Children.ToList())
                    RaiseLoaded(child);
        }

        /// <summary>
        /// Opens the file at the relative path under the app's base directory, or gives null.
        /// </summary>
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            // The path is read from disk here; on the phone it names a resource in the app
            // package.
            string path = Path.Combine(AppContext.BaseDirectory, uriResource.OriginalString);
            if (!File.Exists(path))
                return null;
            return new StreamResourceInfo(File.OpenRead(path));
        }

        /// <summary>
        /// Builds the elements of the XAML embedded in the component's assembly, records their
        /// names for FindName and hooks their event attributes to the component's methods.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string location = resourceLocator.OriginalString;
            string resourceName = location.Substring(location.IndexOf(";component/") + ";component/".Length);
            Assembly assembly = component.GetType().Assembly;
            XDocument xaml;
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                xaml = XDocument.Load(stream);

            FrameworkElement root = (FrameworkElement)component;
            Build(xaml.Root, root, root);
        }

        private static void Build(XElement xaml, object element, FrameworkElement root)
        {
            // Only x:Name and event attributes take effect here. Property attributes such as Text
            // or Margin are ignored, whereas the real XAML loader sets them on the element.
            foreach (XAttribute attribute in xaml.Attributes())
            {
                if (attribute.Name.LocalName == "Name" && attribute.Name.NamespaceName == "http://schemas.microsoft.com/winfx/2006/xaml")
                    root.names[attribute.Value] = element;
                EventInfo eventInfo = attribute.Name.Namespace == XNamespace.None ? element.GetType().GetEvent(attribute.Name.LocalName) : null;
                if (eventInfo != null)
                {
                    MethodInfo handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    eventInfo.AddEventHandler(element, handler.CreateDelegate(eventInfo.EventHandlerType, root));
                }
            }

            foreach (XElement childXaml in xaml.Elements())
            {
                string typeNamespace = childXaml.Name.NamespaceName.StartsWith("clr-namespace:")
                    ? childXaml.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0]
                    : "System.Windows.Controls";
                UIElement child = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(typeNamespace + "." + childXaml.Name.LocalName, true));
                if (element is UserControl)
                    ((UserControl)element).Content = child;
                else
                    ((Panel)element).Children.Add(child);
                Build(childXaml, child, root);
            }
        }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;

        public Thickness Margin { get; set; }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// There is no screen to show a box on: the text goes to standard output.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}
