namespace myChannel9
{
    /// <summary>
    /// One row of the tags screen: a header (BoxSize above 0) showing BoxChar, or a tag with the
    /// number of videos that carry it.
    /// </summary>
    public class TagObject
    {
        public string Tag { get; set; }
        public int Count { get; set; }
        public int BoxSize { get; set; }
        public string BoxChar { get; set; }

        /// <summary>
        /// What a ListBox with no item template shows for the row.
        /// </summary>
        public override string ToString()
        {
            string text = BoxSize > 0 ? BoxChar : Tag;
            if (Count > 0)
                text += " (" + Count + ")";
            return text;
        }
    }
}
