/*
 * Tests the static Helper functions: the tag index that getAllTags builds from channel9List into
 * TagList, the URL look-ups, the reshaping of posted dates and removeHtml. The test classes share
 * one settings store and the current directory, which is why the assembly turns off parallel test
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using myChannel9;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace myChannel9.Tests
{
    public class HelperTests
    {
        [Fact]
        public void TagIndexListsEachLettersTagsThenDotAndDigitTags()
        {
            // Tags are split at semicolons and blank parts are dropped. Spaces inside a tag are
            // removed (Windows Phone becomes WindowsPhone), and Count is the number of videos
            // carrying the tag, so wp7 has 2. Every letter gets a header even with no tags (b, y,
            // z), and letters group regardless of case (Xna under x). A last header with an empty
            // BoxChar holds .NET, 0day and 3D in that order.
            IsolatedStorageSettings.ApplicationSettings["channel9List"] = new List<VideoObject>
            {
                new VideoObject { Tags = "wp7;Xna;azure" },
                new VideoObject { Tags = "wp7; ;  ;0day;Windows Phone;" },
                new VideoObject { Tags = ".NET;3D" }
            };

            Helper.getAllTags();

            List<TagObject> tags = (List<TagObject>)IsolatedStorageSettings.ApplicationSettings["TagList"];
            List<string> rows = tags.Select(tag => tag.ToString()).ToList();
            Assert.Equal("abcdefghijklmnopqrstuvwxyz".Select(letter => letter.ToString()).Concat(new[] { "" }),
                tags.Where(tag => tag.BoxSize > 0).Select(tag => tag.BoxChar));
            Assert.Equal(new[] { "a", "azure (1)", "b" }, rows.Take(3));
            Assert.Equal(new[] { "w", "WindowsPhone (1)", "wp7 (2)", "x", "Xna (1)", "y", "z", "", ".NET (1)", "0day (1)", "3D (1)" },
                rows.Skip(rows.IndexOf("w")));
        }

        [Fact]
        public void UrlLookUpsMatchPartsIgnoringCaseNewestFirst()
        {
            List<VideoObject> videos = new List<VideoObject>
            {
                new VideoObject { Url = "http://host/Shows/Intro", PostedDate = "20110105" },
                new VideoObject { Url = "http://host/shows/intro-2", PostedDate = "20110210" },
                new VideoObject { Url = "http://host/blogs/other", PostedDate = "20110301" }
            };

            Assert.True(Helper.isUnique("/shows/intro", null));
            Assert.False(Helper.isUnique("/SHOWS/intro", videos));
            Assert.True(Helper.isUnique("/shows/outro", videos));
            Assert.Empty(Helper.getOriginal("/shows/intro", null));
            Assert.Equal(new[] { videos[1], videos[0] }, Helper.getOriginal("/shows/INTRO", videos));
        }

        [Fact]
        public void PostedDatesAreReshaped()
        {
            Assert.Equal("05.01.2011", Helper.getPostedDetails("Wed, 05 Jan 2011 10:00:00"));
            Assert.Equal("20111205", Helper.getPostedDate("Mon, 05 Dec 2011 10:00:00"));
            Assert.Equal("", Helper.getPostedDetails("Wed, 05 Jan 2011"));
            Assert.Equal("", Helper.getPostedDate("Wed, 05 Jan 2011"));
            Assert.Equal("05.Foo.2011", Helper.getPostedDetails("Wed, 05 Foo 2011 10:00:00"));
            Assert.Equal("2011Foo05", Helper.getPostedDate("Wed, 05 Foo 2011 10:00:00"));
        }

        [Fact]
        public void HtmlIsCleanedUp()
        {
            Assert.Equal("It`s new: see" + Environment.NewLine + "this & that",
                Helper.removeHtml("<p>It's <strong>new</strong>: <a href=\"x\">see</a><br />this &amp; that<img src=\"i.png\"/></p>"));
            Assert.Equal("broken <a href=\"x\"", Helper.removeHtml("<p>broken</p> <a href=\"x\""));
        }
    }
}
