/*
 * Holds one video's data as strings and builds display text from it. readXml fills the
 * single-value fields from the XML. The get-style properties choose between those fields and the
 * list fields (imageList, videoList, lenghtList) and format dates and durations for display.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;


namespace myChannel9
{
    public class VideoObject
    {
        #region properties
        public string Url { get; set; }
        public string Heading { get; set; }
        public string Type { get; set; }
        public string Posted { get; set; }
        public string PostedDetails { get; set; }
        public string PostedDate { get; set; }
        public string Image { get; set; }
        public string Image_large { get; set; }
        public string Lenght { get; set; }
        public string LenghtDetails { get; set; }
        public string Video { get; set; }
        public string Description { get; set; }
        public string Tags { get; set; }
        public bool Favorite { get; set; }
        public List<string> imageList { get; set; }
        public List<string> videoList { get; set; }
        public List<string> lenghtList { get; set; }
        #endregion

        #region graphical properties
        /// <summary>
        /// Prefers Image, then the last imageList entry, otherwise "".
        /// </summary>
        public string getImage
        {
            get
            {
                string img = "";
                if(Image != null)
                    img = Image;
                else if (imageList != null && imageList.Count > 0) 
                        img = imageList[imageList.Count - 1]; 
                return img;
            }
        }
        public string getVideo
        {
            get
            {
                string vid = "";
                // Video wins whenever it is set. Otherwise the ".wmv" entries of videoList are
                // searched.
                if (Video != null) 
                    vid = Video;
                else if (videoList != null)
                {
                    var video = from v in videoList
                                    where v.Contains(".wmv")
                                    select v;
                    // Takes the last ".wmv" entry, or leaves "" when videoList has none.
                    vid = video.LastOrDefault() ?? "";
                }
                return vid;
            }
        }
        public string getPostedDetails
        {
            get 
            {
                return "Date: " + PostedDetails;
            }
        }
        /// <summary>
        /// Reads the first lenghtList entry as a number of seconds. For example, "3725" gives
        /// "1.02.05" and "75" gives "01.15". The hours part is left out below one hour. A
        /// non-numeric entry throws here.
        /// </summary>
        public string getLenght
        {
            get
            {
                string lenght = "";
                if (lenghtList != null && lenghtList.Count > 0)
                {
                    lenght = lenghtList[0];
                    TimeSpan t = TimeSpan.FromSeconds(Convert.ToDouble(lenght));
                    lenght = "";


                     if (t.Hours > 0)
                         lenght = t.Hours + ".";

                    if (t.Minutes>9 )
                         lenght += t.Minutes + ".";
                    else
                        lenght += "0" + t.Minutes + ".";

                    if (t.Seconds > 9)
                        lenght += t.Seconds;
                    else
                        lenght += "0" + t.Seconds;

                }
                return "Lenght: " + lenght;
            }
        }
        public string PublishedDate
        {
            get
                {
                    string postedDate = Posted;

                    // For a string like "Wed, 05 Jan 2011 10:00:00", drops the seconds and puts
                    // the last 10 characters, "2011 10:00", on a second line. Throws when Posted
                    // is null.
                    if (Posted.Contains(":"))
                    {
                        postedDate = postedDate.Substring(0, postedDate.LastIndexOf(":"));
                        string postedDate2 = postedDate.Substring(postedDate.Length - 10);
                        postedDate = postedDate.Substring(0, postedDate.Length - 10);
                        postedDate = postedDate + System.Environment.NewLine + postedDate2;
                    }

                return postedDate;
                }
        }
        public string PublishedDate2
        {
            get
            {
                // Removes " AM" and " PM". For example, "1/5/2011 10:00:00 AM" gives "1/5/2011
                // 10:00:00". A null Posted throws.
                string postedDate = Posted;

                postedDate = postedDate.Replace(" AM", "");
                postedDate = postedDate.Replace(" PM", ""); 
                
                return postedDate;
            }
        }
        #endregion
    }
}
