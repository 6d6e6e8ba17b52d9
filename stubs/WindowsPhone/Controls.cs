// Stand-in for the controls of the Windows Phone 7 runtime and of its toolkit, and for its
// isolated storage settings: only the members that myChannel9 calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        private readonly List<UIElement> children = new List<UIElement>();

        public List<UIElement> Children
        {
            get { return children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public double FontSize { get; set; }
    }

    public class ListBox : FrameworkElement
    {
        private object selectedItem;

        public event SelectionChangedEventHandler SelectionChanged;

        public IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// A change of the selection, also to none, raises SelectionChanged.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value))
                    return;
                selectedItem = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public int SelectedIndex
        {
            set { SelectedItem = value < 0 ? null : ItemsSource.Cast<object>().ElementAt(value); }
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace Microsoft.Phone.Controls
{
    public class WrapPanel : Panel
    {
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Kept in memory for the run, one store for the whole process.
    /// </summary>
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        private static readonly IsolatedStorageSettings applicationSettings = new IsolatedStorageSettings();

        private IsolatedStorageSettings()
        {
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings; }
        }

        public bool Contains(string key)
        {
            return ContainsKey(key);
        }
    }
}
