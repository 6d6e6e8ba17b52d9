using System;
using System.Collections.Generic;
using myChannel9;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace myChannel9.Tests
{
    public class HelperTests
    {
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
