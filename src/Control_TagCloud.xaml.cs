/*
 * Fills a panel with a fixed tag cloud each time the control loads. The constructor builds the
 * XAML tree, which supplies wrapPanel, and the Loaded handler then adds six hard-coded words to
 * it. The words differ only in text and font size, which range from 30 to 50.
 */
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;

namespace myChannel9
{
    public partial class Control_TagCloud : UserControl
    {
        public Control_TagCloud()
        {
            // Must run first: it creates the XAML-named wrapPanel that the Loaded handler uses.
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every Loaded raise and clears wrapPanel first, so the cloud shows six blocks.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            wrapPanel.Children.Clear();
            // Code to execute when the loaded event is raised by an element in your visual tree.
            var TextBlock1 = new TextBlock();
            TextBlock1.Text = "one";
            // Font size is the only thing that sets a word's visual weight, so "two2" at 50 stands
            // out most.
            TextBlock1.FontSize = 30;
            // A uniform 20-unit gap on every side keeps neighbouring words from touching.
            TextBlock1.Margin = new Thickness(20, 20, 20, 20);

            var TextBlock2 = new TextBlock();
            TextBlock2.Text = "two";
            TextBlock2.FontSize = 35;
            TextBlock2.Margin = new Thickness(20, 20, 20, 20);

            var TextBlock3 = new TextBlock();
            TextBlock3.Text = "one2";
            TextBlock3.FontSize = 40;
            TextBlock3.Margin = new Thickness(20, 20, 20, 20);

            var TextBlock4 = new TextBlock();
            TextBlock4.Text = "two2";
            TextBlock4.FontSize = 50;
            TextBlock4.Margin = new Thickness(20, 20, 20, 20);

            var TextBlock5 = new TextBlock();
            TextBlock5.Text = "one3";
            TextBlock5.FontSize = 35;
            TextBlock5.Margin = new Thickness(20, 20, 20, 20);

            var TextBlock6 = new TextBlock();
            TextBlock6.Text = "two3";
            TextBlock6.FontSize = 45;
            TextBlock6.Margin = new Thickness(20, 20, 20, 20);

           // The order of adding sets the on-screen sequence: one, two, one2, two2, one3, two3.
           wrapPanel.Children.Add(TextBlock1);
           wrapPanel.Children.Add(TextBlock2);
           wrapPanel.Children.Add(TextBlock3);
           wrapPanel.Children.Add(TextBlock4);

           wrapPanel.Children.Add(TextBlock5);
           wrapPanel.Children.Add(TextBlock6);

        }

    }
}
