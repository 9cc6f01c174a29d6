namespace AppStandard.Model
{
    /// <summary>
    /// A postcard in the shopping cart; Nr and Date rebuild its draft key "TID" + Nr + "#" + Date.
    /// </summary>
    public class ShoppingCartItem
    {
        public string ID { get; set; }
        public string Nr { get; set; }
        public string Date { get; set; }
        public string DisplayName { get; set; }
        public string ItemText { get; set; }
        public string ExtraText { get; set; }
        public string ItemLogo { get; set; }
        public string ItemSumEuro { get; set; }
        public string ExtraSumEuro { get; set; }
        /// <summary>Gross price of the card in euros.</summary>
        public double ItemSumEuroValue { get; set; }
        /// <summary>Gross price of the video in euros; 0 without a video.</summary>
        public double ExtraSumEuroValue { get; set; }
    }
}
