using System;
using System.Xml.Serialization;

namespace AppStandard.Model.InvoiceXml
{
    /// <summary>
    /// The invoice document that getOffer and getOrderInvoice return in format "xml". Amounts are
    /// in euros (gross); voucher lines have negative amounts.
    /// </summary>
    [Serializable, XmlRoot(IsNullable = false)]
    public class invoice
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(invoice));

        [XmlArrayItem("order_line", IsNullable = false)]
        public invoiceOrder_line[] order_lines;
        [XmlArrayItem("vat", IsNullable = false)]
        public invoiceVat[] vats;
        /// <summary>Total to pay.</summary>
        public invoicePrice price;

        public static invoice FromXmlString(string xml)
        {
            return XmlText.Read<invoice>(serializer, xml);
        }
    }

    [Serializable]
    public class invoiceOrder_line
    {
        public int quantity;
        public string text;
        public invoicePrice price;
    }

    /// <summary>VAT contained in the total, per rate (percent, e.g. 19).</summary>
    [Serializable]
    public class invoiceVat
    {
        public float vatpercent;
        public float vatamount;
    }

    [Serializable]
    public class invoicePrice
    {
        public float amount;
    }
}
