// Stands in for the phone: it starts the app, prints what the app shows, and taps the tag rows
// named on the command line.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using myChannel9;

namespace example
{
    public static class Program
    {
        private static ListBox tagList;

        public static void Main(string[] args)
        {
            // The app package's root, where the phone resolves relative paths.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            App app = new App();
            Print(app.RootVisual, "");

            foreach (string tag in args)
            {
                Console.WriteLine("tap " + tag);
                tagList.SelectedItem = tagList.ItemsSource.OfType<TagObject>().FirstOrDefault(row => row.Tag == tag);
            }
        }

        private static void Print(UIElement element, string indent)
        {
            TextBlock textBlock = element as TextBlock;
            ListBox listBox = element as ListBox;
            Console.WriteLine(indent + element.GetType().Name + (textBlock != null ? ": " + textBlock.Text + " (" + textBlock.FontSize + ")" : ""));

            if (listBox != null && listBox.ItemsSource != null)
            {
                tagList = listBox;
                foreach (object row in listBox.ItemsSource)
                    Console.WriteLine(indent + "  " + row);
            }
            else if (element is UserControl)
                Print(((UserControl)element).Content, indent + "  ");
            else if (element is Panel)
                foreach (UIElement child in ((Panel)element).Children)
                    Print(child, indent + "  ");
        }
    }
}
