using System;
using System.Windows;
using System.Windows.Controls;

namespace myChannel9
{
    /// <summary>
    /// The class the phone creates: it loads the bundled videos, builds the tag index and shows
    /// the tags screen and the tag cloud.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            Helper.readXml();
            Helper.getAllTags();

            Control_Tags controlTags = new Control_Tags();
            controlTags.goToTags += new EventHandler(controlTags_goToTags);

            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(controlTags);
            stackPanel.Children.Add(new Control_TagCloud());
            RootVisual = stackPanel;
        }

        private void controlTags_goToTags(object sender, EventArgs e)
        {
            MessageBox.Show(((TagObject)sender).Tag);
        }
    }
}
