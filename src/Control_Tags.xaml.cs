/*
 * Shows the tag list in lboTags and passes a chosen tag on to its listeners. On load, loadAllTags
 * takes the list stored under "TagList" in the application settings or, when there is none, builds
 * one from the bundled Resources/Tags.txt and stores it under that key. Picking a real tag saves
 * it under "Tag" and raises goToTags.
 */
using System; 
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls; 
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Resources;

namespace myChannel9
{
    public partial class Control_Tags : UserControl
    {
        public Control_Tags()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with the selected TagObject as the sender argument and empty EventArgs.
        /// </summary>
        public event EventHandler goToTags; 

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            loadAllTags();
        }

        private void lboTags_SelectionChanged(object sender, SelectionChangedEventArgs e)
        { 
            TagObject tag = lboTags.SelectedItem as TagObject;
            // Header entries have a nonzero BoxSize, so only tag entries react. The null check
            // also skips the second call caused by clearing the selection below.
            if (tag != null && tag.BoxSize == 0)
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("Tag")) 
                    IsolatedStorageSettings.ApplicationSettings["Tag"] = tag;
                else
                    IsolatedStorageSettings.ApplicationSettings.Add("Tag", tag);
 
                goToTags(tag, new EventArgs());  
                // Clearing the selection lets the same tag be picked again and fire this handler
                // once more.
                lboTags.SelectedIndex = -1;
            }
        }

        #region functions 
        private void loadAllTags()
        { 
            try
            {
                List<TagObject> lstTags = new List<TagObject>();

                if (IsolatedStorageSettings.ApplicationSettings.Contains("TagList"))
                {
                    // A stored list is reused as is, whether it came from Helper.getAllTags or
                    // from an earlier read of the resource file.
                    lstTags = IsolatedStorageSettings.ApplicationSettings["TagList"] as List<TagObject>; 
                }
                else
                {
                    StreamResourceInfo fileResource = Application.GetResourceStream(new Uri("Resources/Tags.txt", UriKind.Relative));
                    using StreamReader sr = new StreamReader(fileResource.Stream);
                    string currentLine = "";
                    while ((currentLine = sr.ReadLine()) != null)
                    {  
                        // A line starting with "*" becomes a header that shows its second
                        // character and has BoxSize 70, so selecting it does nothing. An empty
                        // line makes Substring throw, and the catch ends the load with a message
                        // box.
                        if(currentLine.Substring(0,1) == "*")
                            lstTags.Add(new TagObject { BoxChar = currentLine.Substring(1, 1), BoxSize = 70 });
                        else
                            lstTags.Add(new TagObject { Tag = currentLine });
                    }

                    IsolatedStorageSettings.ApplicationSettings.Add("TagList", lstTags);
                } 

               lboTags.ItemsSource = lstTags;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            } 
        }
        #endregion 
    }
}
