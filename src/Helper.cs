/*
 * Turns the bundled Channel9.xml into VideoObject records and derives the data the pages show from
 * them. readXml parses the file and stores the list under "channel9List" in the application
 * settings. getAllTags works only after that key exists and writes a lettered, counted tag index
 * under "TagList". isUnique and getOriginal look videos up by a URL fragment. The remaining
 * helpers turn text into display form: getPostedDetails and getPostedDate reorder a posted date
 * string, and removeHtml strips markup from descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;

namespace myChannel9
{ 
    public static class Helper
    {
      /// <summary>
      /// The returned flag starts as false and is never set, so the caller always gets false
      /// whether or not parsing worked.
      /// </summary>
      public static bool readXml()
        {
            bool isConnected = false; 

            try
            {
                XDocument xDoc = XDocument.Load("Resources/Channel9.xml");

                // Each Element(...).Value throws when a child element is missing. Because the
                // query is deferred, that happens at ToList below, inside the try, and then
                // nothing is stored.
                var val = from channel9 in xDoc.Descendants("Channel9")
                          select new VideoObject
                          {
                              Url = channel9.Element("Url").Value, 
                              Heading = channel9.Element("Heading").Value,
                              Type = channel9.Element("Type").Value, 
                              Posted = channel9.Element("Posted").Value,
                              PostedDetails = channel9.Element("PostedDetails").Value,
                              PostedDate = channel9.Element("PostedDate").Value,
                              Image = channel9.Element("Image_small").Value,
                              Image_large = channel9.Element("Image_large").Value, 
                              Lenght = channel9.Element("Lenght").Value,
                              LenghtDetails = channel9.Element("LenghtDetails").Value,
                              Video = channel9.Element("Video").Value,
                              Description = removeHtml(channel9.Element("Description").Value), 
                              Tags = channel9.Element("Tags").Value
                          };

                // Running the query here builds every record at once, and each description goes
                // through removeHtml.
                List<VideoObject> lstVideos = val.ToList();

                // A new parse replaces any earlier list instead of merging with it.
                if (IsolatedStorageSettings.ApplicationSettings.Contains("channel9List"))
                    IsolatedStorageSettings.ApplicationSettings["channel9List"] = lstVideos;
                else
                    IsolatedStorageSettings.ApplicationSettings.Add("channel9List", lstVideos);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return isConnected;
        }


        /// <summary>
        /// Builds "TagList": for each letter a header entry with BoxSize 80, followed by that
        /// letter's tags with their video counts and BoxSize 0, then one header with an empty
        /// BoxChar for tags that start with '.' or a digit.
        /// </summary>
        public static void getAllTags()
        { 
            // Without "channel9List", for example before readXml has run, the method returns and
            // leaves "TagList" as it was.
            if(IsolatedStorageSettings.ApplicationSettings.Contains("channel9List"))
            {
                List<string> lstTags = new List<string>();
                List<VideoObject> listChannel9 = IsolatedStorageSettings.ApplicationSettings["channel9List"] as List<VideoObject>;

                if (listChannel9 != null)
                {
                    foreach (VideoObject channel9 in listChannel9)
                    {
                        // Tags is a ';'-separated string. A null value throws here, and the
                        // exception is not caught in this method.
                        string[] tags = channel9.Tags.Split(';');

                        foreach (string tag in tags)
                        {
                            // Skips pieces that are empty or only spaces; otherwise every space
                            // is removed, so "Windows Phone" and "WindowsPhone" are counted as
                            // the same tag.
                            string newTag = tag.Replace(" ", "");
                            if (newTag != "")
                            {
                                lstTags.Add(newTag);
                            }
                        }
                    } 

                       // Groups equal tags after space removal. For example, "Azure;WP7" and
                       // "Azure" give Azure with Count 2 and WP7 with Count 1. The grouping is
                       // case-sensitive, so "azure" would count apart from "Azure".
                       var val = from tag in lstTags.OrderBy(tag => tag)
                                 group tag by tag into g
                                 select new { Key = g.Key, Count = g.Count() };


                       List<TagObject> lstFullTags = new List<TagObject>();

                       foreach (var item in val)
                       {
                           // BoxSize 0 marks an entry that Control_Tags treats as selectable.
                           lstFullTags.Add(new TagObject() { Tag = item.Key, Count = item.Count, BoxSize = 0 });
                       }


                       List<TagObject> lstFinalTags = new List<TagObject>();
                       string stringWords = "a;b;c;d;e;f;g;h;i;j;k;l;m;n;o;p;q;r;s;t;u;v;w;x;y;z";
                       string[] arWords = stringWords.Split(';');

                        foreach (string word in arWords)
                        {
                            // Tags are compared by their first character lowered, so "Azure" and
                            // "azure" both fall under "a". Tags starting with '.' or a digit get
                            // the last section; any other, such as '#', appears in no section.
                            var tagsQuery = from tag in lstFullTags.OrderBy(tag => tag.Tag)
                                        where tag.Tag.Substring(0, 1).ToLower().Equals(word)
                                        select tag;

                            // A header is added for every letter, even when no tag falls under it.
                            lstFinalTags.Add(new TagObject { BoxSize = 80, BoxChar = word });
                            lstFinalTags.AddRange(tagsQuery.ToList());
                        } 
                            // Picks the tags whose first character is '.' or a digit, sorted by
                            // tag text.
                            var tagsQuery2 = from tag in lstFullTags.OrderBy(tag => tag.Tag)
                                        where tag.Tag.Substring(0, 1).ToLower().Equals(".") || tag.Tag.Substring(0, 1).ToLower().Equals("0") ||
                                            tag.Tag.Substring(0, 1).ToLower().Equals("1") || tag.Tag.Substring(0, 1).ToLower().Equals("2") || tag.Tag.Substring(0, 1).ToLower().Equals("3") || tag.Tag.Substring(0, 1).ToLower().Equals("4") || tag.Tag.Substring(0, 1).ToLower().Equals("5") ||
                                            tag.Tag.Substring(0, 1).ToLower().Equals("6") || tag.Tag.Substring(0, 1).ToLower().Equals("7") || tag.Tag.Substring(0, 1).ToLower().Equals("8") || tag.Tag.Substring(0, 1).ToLower().Equals("9")
                                        select tag;

                            // The header with an empty BoxChar starts the last section, for '.'
                            // and digit tags.
                            lstFinalTags.Add(new TagObject { BoxSize = 80, BoxChar = "" });
                            lstFinalTags.AddRange(tagsQuery2.ToList());
 
                        // The finished list overwrites any earlier "TagList", including one loaded
                        // from Tags.txt.
                        if (IsolatedStorageSettings.ApplicationSettings.Contains("TagList")) 
                            IsolatedStorageSettings.ApplicationSettings["TagList"] = lstFinalTags;
                        else
                            IsolatedStorageSettings.ApplicationSettings.Add("TagList", lstFinalTags);

                }
            }
        }

        public static bool isUnique(string url, List<VideoObject> channel9List)
        {
            bool isUnique = true;  

            if (channel9List != null)
            {

                var posts = from channel9 in channel9List.OrderByDescending(channel9 => channel9.PostedDate) 
                            where channel9.Url.ToLower().Contains(url.ToLower()) select channel9;

                List<VideoObject> lstPosts = posts.ToList();

                if(lstPosts.Count > 0)
                    isUnique = false;
            }

            return isUnique;
        }

        /// <summary>
        /// Returns every video whose Url contains url, ignoring case, newest first. A null list
        /// gives an empty list.
        /// </summary>
        public static List<VideoObject> getOriginal(string url, List<VideoObject> channel9List)
        {
            List<VideoObject> lst = new List<VideoObject>();  

            if (channel9List != null)
            {

                // PostedDate is sorted as a string. That order matches dates only when the value
                // has a fixed-width year-month-day form, such as the one getPostedDate returns.
                var posts = from channel9 in channel9List.OrderByDescending(channel9 => channel9.PostedDate) 
                            where channel9.Url.ToLower().Contains(url.ToLower()) select channel9;

                lst = posts.ToList();
            }

            return lst;
        }

        /// <summary>
        /// Turns a posted string into day.month.year. For "Wed, 05 Jan 2011 10:00:00", the text up
        /// to the last ':' is "Wed, 05 Jan 2011 10". The part after the comma is " 05 Jan 2011 10".
        /// That gives day " 05", month " Jan" and year " 2011", so the result is "05.01.2011".
        /// </summary>
        public static string getPostedDetails(string posted)
        {
            string date = ""; 
            string year="";
            string month="";
            string day="";

            try
            {
                // Without a ':', LastIndexOf returns -1 and Substring throws, so the method
                // returns "". A failure after this line returns the date text cut so far.
                date = posted.Substring(0, posted.LastIndexOf(":"));
                date = date.Substring(date.IndexOf(",")+1);
                // The fixed offsets expect a space after the comma, a two-digit day and a
                // three-letter month name.
                day = date.Substring(0, 3);
                month = date.Substring(3, 4);
                year = date.Substring(7, 5);

                month = month.Replace(" ", "");
                // A month name not listed stays as written, so it appears unchanged in the result.
                switch (month)
                { 

                    case "Jan":
                        month = "01";
                        break;

                    case "Feb":
                        month = "02";
                        break;

                    case "Mar":
                        month = "03";
                        break;

                    case "Apr":
                        month = "04";
                        break;

                    case "May":
                        month = "05";
                        break;

                    case "Jun":
                        month = "06";
                        break;

                    case "Jul":
                        month = "07";
                        break;

                    case "Aug":
                        month = "08";
                        break;

                    case "Sep":
                        month = "09";
                        break;

                    case "Oct":
                        month = "10";
                        break;

                    case "Nov":
                        month = "11";
                        break;

                    case "Dec":
                        month = "12";
                        break;
                }
                date = day +"." + month + "." + year;
                date = date.Replace(" ", "");
            }
            catch
            {
            } 
            return date;
        }

        /// <summary>
        /// Same parsing as getPostedDetails but joins year, month and day with no separator. "Wed,
        /// 05 Jan 2011 10:00:00" gives " 2011" + "01" + " 05", and after the spaces are removed the
        /// result is "20110105".
        /// </summary>
        public static string getPostedDate(string posted)
        {
            string date = "";
            string year = "";
            string month = "";
            string day = "";

            try
            {
                date = posted.Substring(0, posted.LastIndexOf(":"));
                date = date.Substring(date.IndexOf(",")+1);
                day = date.Substring(0, 3);
                month = date.Substring(3, 4);
                year = date.Substring(7, 5);


                month = month.Replace(" ", "");
                switch (month)
                { 

                    case "Jan":
                        month = "01";
                        break;

                    case "Feb":
                        month = "02";
                        break;

                    case "Mar":
                        month = "03";
                        break;

                    case "Apr":
                        month = "04";
                        break;

                    case "May":
                        month = "05";
                        break;

                    case "Jun":
                        month = "06";
                        break;

                    case "Jul":
                        month = "07";
                        break;

                    case "Aug":
                        month = "08";
                        break;

                    case "Sep":
                        month = "09";
                        break;

                    case "Oct":
                        month = "10";
                        break;

                    case "Nov":
                        month = "11";
                        break;

                    case "Dec":
                        month = "12";
                        break;
                }
                date =  year +  month + day;
                // Removes the spaces that the fixed-width cuts kept from the input.
                date = date.Replace(" ", "");
            }
            catch
            {
            }

            return date;
        }
         
        /// <summary>
        /// Takes markup out of a description through plain text replacements, and any failure
        /// returns the text as it was at that point. The order matters. For example, "&amp;amp;" is
        /// replaced last, so "&amp;amp;quot;" ends as "&amp;quot;" and not as a quote mark.
        /// </summary>
        public static string removeHtml(string temp)
        {
            try
            {
                // Apostrophes become backticks.
                temp = temp.Replace("'", "`");
                temp = temp.Replace("â€“", "–");
                temp = temp.Replace("â€™", "`");
                temp = temp.Replace("</a>","");
                temp = temp.Replace("<strong>", "");
                temp = temp.Replace("</strong>", "");
                temp = temp.Replace("<p>", "");
                temp = temp.Replace("</p>", "");
                // Source line breaks and tabs are dropped first, so the only line breaks left are
                // the ones added for <br>, list tags and <br />.
                temp = temp.Replace("\r", "");
                temp = temp.Replace("\n", "");
                temp = temp.Replace("<b>","");
                temp = temp.Replace("</b>","");
                temp = temp.Replace("<em>","");
                temp = temp.Replace("</em>","");
                temp = temp.Replace("\t","");
                temp = temp.Replace("<br>", Environment.NewLine);
                temp = temp.Replace("Ã¤","ä");
                temp = temp.Replace("&nbsp;"," ");
                temp = temp.Replace("&quot;", "\"");
                temp = temp.Replace("&#160;", " ");
                temp = temp.Replace("&#8230;","");
                temp = temp.Replace("<ul>", System.Environment.NewLine);
                temp = temp.Replace("</ul>", System.Environment.NewLine);
                temp = temp.Replace("<li>", System.Environment.NewLine);
                temp = temp.Replace("</li>", System.Environment.NewLine);
                temp = temp.Replace("<br />", System.Environment.NewLine);
                // Bare <span> and <div> tags become spaces here. Forms with attributes are removed
                // by the loops below.
                temp = temp.Replace("<span>"," ");
                temp = temp.Replace("</span>", " ");
                temp = temp.Replace("<div>", " ");
                temp = temp.Replace("</div>", " ");
                temp = temp.Replace("&amp;","&");
                temp = temp.Replace("&#43;", "+");

                // Each pass cuts from the first "<a" to the next '>' and removes every copy of
                // that exact text. Any tag starting with "<a", such as "<abbr>", goes too. With no
                // '>' after it, the cut is empty, Replace throws, and the catch ends the cleanup.
                while (temp.Contains("<a"))
                {
                    string removeString = temp.Substring(temp.IndexOf("<a"));
                    removeString = removeString.Substring(0, removeString.IndexOf(">") + 1);
                    temp = temp.Replace(removeString, "");
                }
                while (temp.Contains("<img"))
                {
                    string removeString = temp.Substring(temp.IndexOf("<img"));
                    removeString = removeString.Substring(0, removeString.IndexOf(">") + 1);
                    temp = temp.Replace(removeString, "");
                }
                while (temp.Contains("<span"))
                {
                    string removeString = temp.Substring(temp.IndexOf("<span"));
                    removeString = removeString.Substring(0, removeString.IndexOf(">") + 1);
                    temp = temp.Replace(removeString, "");
                }

                while (temp.Contains("<div"))
                {
                    string removeString = temp.Substring(temp.IndexOf("<div"));
                    removeString = removeString.Substring(0, removeString.IndexOf(">") + 1);
                    temp = temp.Replace(removeString, "");
                }
            }
            catch
            {
            }

            return temp; 
        }
    }
}
