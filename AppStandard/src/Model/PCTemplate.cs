using System.Collections.Generic;

namespace AppStandard.Model
{
    /// <summary>
    /// A postcard layout from the template list, and the postcard being edited from it
    /// (App.CurrentTemplate): photos, text, receiver, video and prices.
    /// </summary>
    public class PCTemplate
    {
        /// <summary>Layout number, "1001" to "1005".</summary>
        public string Nr { get; set; }
        public string DisplayName { get; set; }
        public string Logo { get; set; }
        public string Size { get; set; }
        public double Price { get; set; }
        public double VideoPrice { get; set; }
        /// <summary>"TID" + Nr + "#" + creation time; the key of the draft in the database.</summary>
        public string DraftDBKey { get; set; }
        /// <summary>Photo file per image box, keyed by the box's hash code string.</summary>
        public Dictionary<string, string> ImageIDPathDict { get; set; } = new Dictionary<string, string>();
        public LayoutBoundsInfo LayoutBoundsInfo { get; set; }
        /// <summary>Path of the chosen video; empty when there is none.</summary>
        public string VideoPath { get; set; } = string.Empty;
        public string PostcardText { get; set; }
        public string PostcardFont { get; set; }
        public Contact ReceiverAddress { get; set; }
        public string StampImagePath { get; set; }
    }
}
