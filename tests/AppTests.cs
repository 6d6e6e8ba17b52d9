/*
 * Checks the app end to end on the stubs. Each test builds the App or one control and shows it
 * through a fresh Application, so its Loaded handlers run. It then inspects the element tree, the
 * rows and the process-wide IsolatedStorageSettings store. Every test shares that store and the
 * current directory, so each test first sets or removes the keys it reads (TagList, Tag,
 * channel9List). Console output is captured to see what the app reports through MessageBox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using myChannel9;
using Xunit;

namespace myChannel9.Tests
{
    public class AppTests
    {
        private static readonly IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and undoes a
        /// directory change left by an earlier one.
        /// </summary>
        public AppTests()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        }

        /// <summary>
        /// Assigning RootVisual on a new Application raises Loaded down the whole tree, so whatever
        /// a control does on Loaded is done before Show returns.
        /// </summary>
        private static T Show<T>(T control) where T : UIElement
        {
            new Application().RootVisual = control;
            return control;
        }

        /// <summary>
        /// Standard output is restored in finally, so a throwing action does not leave the console
        /// captured; the stub MessageBox writes its text there.
        /// </summary>
        private static string ShownText(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return shown.ToString();
        }

        [Fact]
        public void StartShowsTheTagsScreenAndTheTagCloud()
        {
            App app = new App();

            StackPanel root = Assert.IsType<StackPanel>(app.RootVisual);
            Control_Tags tags = Assert.IsType<Control_Tags>(root.Children[0]);
            Control_TagCloud cloud = Assert.IsType<Control_TagCloud>(root.Children[1]);
            Assert.Contains("wp7 (3)", ((ListBox)tags.Content).ItemsSource.Cast<TagObject>().Select(row => row.ToString()));
            Assert.Equal(6, ((Panel)((Grid)cloud.Content).Children[0]).Children.Count);
        }

        [Fact]
        public void TagsScreenShowsTheStoredListOrTheResourceFile()
        {
            List<TagObject> stored = new List<TagObject> { new TagObject { Tag = "wp7" } };
            // A stored TagList is shown as the very same list, not rebuilt.
            settings["TagList"] = stored;
            Assert.Same(stored, ((ListBox)Show(new Control_Tags()).Content).ItemsSource);

            settings.Remove("TagList");
            // Without a stored list, rows come from the resource file: a header with BoxSize 70,
            // then a tag whose Count is 0, so its text has no number. The list is stored back
            // under TagList.
            List<TagObject> rows = (List<TagObject>)((ListBox)Show(new Control_Tags()).Content).ItemsSource;
            Assert.Equal(new[] { "a", "Azure", "s" }, rows.Take(3).Select(row => row.ToString()));
            Assert.Equal(70, rows[0].BoxSize);
            Assert.Equal(0, rows[1].BoxSize);
            Assert.Same(rows, settings["TagList"]);
        }

        [Fact]
        public void ChoosingATagStoresItAndRaisesGoToTags()
        {
            TagObject header = new TagObject { BoxChar = "w", BoxSize = 70 };
            TagObject tag = new TagObject { Tag = "wp7" };
            settings["TagList"] = new List<TagObject> { header, tag };
            settings.Remove("Tag");
            Control_Tags control = Show(new Control_Tags());
            ListBox list = (ListBox)control.Content;
            List<object> chosen = new List<object>();
            control.goToTags += (sender, e) => chosen.Add(sender);

            // A header row does nothing. A tag row raises goToTags with the row as sender, stores
            // it under Tag and clears the selection. The ListBox only reports changes, so clearing
            // lets the same row fire again.
            list.SelectedItem = header;
            Assert.Empty(chosen);
            Assert.False(settings.Contains("Tag"));

            list.SelectedItem = tag;
            Assert.Equal(new object[] { tag }, chosen);
            Assert.Same(tag, settings["Tag"]);
            Assert.Null(list.SelectedItem);
        }

        [Fact]
        public void TagCloudShowsSixWords()
        {
            Control_TagCloud cloud = Show(new Control_TagCloud());

            WrapPanel wrapPanel = Assert.IsType<WrapPanel>(((Grid)cloud.Content).Children[0]);
            List<TextBlock> words = wrapPanel.Children.Cast<TextBlock>().ToList();
            Assert.Equal(new[] { "one", "two", "one2", "two2", "one3", "two3" }, words.Select(word => word.Text));
            Assert.Equal(new double[] { 30, 35, 40, 50, 35, 45 }, words.Select(word => word.FontSize));
        }

        [Fact]
        public void ReadXmlLoadsTheBundledVideosOrShowsTheError()
        {
            settings.Remove("channel9List");
            Helper.readXml();
            List<VideoObject> videos = (List<VideoObject>)settings["channel9List"];
            Assert.Equal(3, videos.Count);
            Assert.Equal("A first look at the phone tools.", videos[0].Description);
            Assert.Equal("http://example.com/images/first-look_small.jpg", videos[0].getImage);

            string broken = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(broken, "Resources"));
            File.WriteAllText(Path.Combine(broken, "Resources", "Channel9.xml"), File.ReadAllText("Resources/Channel9.xml").Replace("<Type>Interview</Type>", ""));
            // The copy lacks the Type elements and is found through the current directory. readXml
            // must then print a NullReferenceException and leave the stored list as it was.
            Directory.SetCurrentDirectory(broken);
            string shown = ShownText(() => Helper.readXml());
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Directory.Delete(broken, true);
            Assert.Contains("NullReferenceException", shown);
            Assert.Same(videos, settings["channel9List"]);
        }
    }
}
