/*
 * Checks VideoObject's display properties. Set single fields are shown as given, behind Date: and
 * Lenght: prefixes; otherwise values come from the lists.
 */
using System;
using System.Collections.Generic;
using myChannel9;
using Xunit;

namespace myChannel9.Tests
{
    public class VideoObjectTests
    {
        [Fact]
        public void DisplayValuesComeFromTheFieldsOrTheLists()
        {
            VideoObject single = new VideoObject { Image = "small.jpg", Video = "clip.wmv", PostedDetails = "05.01.2011", Posted = "Wed, 05 Jan 2011 10:00:00 AM" };
            VideoObject listed = new VideoObject
            {
                imageList = new List<string> { "a.jpg", "b.jpg" },
                videoList = new List<string> { "a.wmv", "b.wmv", "c.mp4" },
                lenghtList = new List<string> { "3725" },
                Posted = "Wed, 05 Jan 2011"
            };

            Assert.Equal("small.jpg", single.getImage);
            Assert.Equal("clip.wmv", single.getVideo);
            Assert.Equal("Date: 05.01.2011", single.getPostedDetails);
            Assert.Equal("Lenght: ", single.getLenght);
            // PublishedDate breaks the text with a line break after the month and drops the
            // seconds and AM; PublishedDate2 drops only AM.
            Assert.Equal("Wed, 05 Jan " + Environment.NewLine + "2011 10:00", single.PublishedDate);
            Assert.Equal("Wed, 05 Jan 2011 10:00:00", single.PublishedDate2);

            Assert.Equal("b.jpg", listed.getImage);
            Assert.Equal("b.wmv", listed.getVideo);
            // 3725 seconds is 1 hour, 2 minutes and 5 seconds, giving 1.02.05. A Posted text
            // without a time stays as it is, and a video list holding only c.mp4 gives an empty
            // string.
            Assert.Equal("Lenght: 1.02.05", listed.getLenght);
            Assert.Equal("Wed, 05 Jan 2011", listed.PublishedDate);
            Assert.Equal("", new VideoObject().getImage);
            Assert.Equal("", new VideoObject { videoList = new List<string> { "c.mp4" } }.getVideo);
        }
    }
}
