namespace AppStandard.Model
{
    /// <summary>
    /// A saved draft in the draft list; ID + "#" + DraftDate is its draft key.
    /// </summary>
    public class DraftItem
    {
        public string DraftLogo { get; set; }
        public string DraftName { get; set; }
        public string DraftDate { get; set; }
        public string ID { get; set; }
    }
}
