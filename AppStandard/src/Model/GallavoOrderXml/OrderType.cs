/*
 * XmlSerializer types for the order body, its properties, attributes and price. Each bool field
 * named ...Specified and marked XmlIgnore decides whether the value member beside it is written.
 * When the flag is false, the serializer leaves out priority, quality, optimize, amount, vatamount
 * or vatpercent, so a caller must set both the value and its flag.
 */
using System;
using System.Xml.Serialization;

namespace AppStandard.Model.GallavoOrderXml
{
    /// <summary>
    /// The order itself: properties, vendor, buyer, deliveries, lines, files, total, payment and
    /// voucher codes.
    /// </summary>
    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class orderType
    {
        public orderTypeProperties properties;
        public vendorType vendor;
        public orderTypeAttributes attributes;
        public addressType buyer;
        /// <summary>
        /// Each delivery is wrapped in its own &lt;delivery&gt; element inside &lt;deliveries&gt;.
        /// </summary>
        [XmlArrayItem("delivery", IsNullable = false)]
        public orderTypeDelivery[] deliveries;
        [XmlArrayItem("order_line", IsNullable = false)]
        public orderTypeOrder_line[] order_lines;
        [XmlArrayItem("file", IsNullable = false)]
        public orderTypeFile[] files;
        public priceType price;
        public orderTypePayment payment;
        [XmlArrayItem("voucher", IsNullable = false)]
        public string[] vouchers;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeProperties
    {
        public orderTypePropertiesType type;
        public orderTypePropertiesService service;
        public string created_timestamp;
        public int priority;
        /// <summary>
        /// While this stays false, &lt;priority&gt; is omitted even when priority holds a value.
        /// </summary>
        [XmlIgnore]
        public bool prioritySpecified;
        public int quality;
        [XmlIgnore]
        public bool qualitySpecified;
        public string inputchannel;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public enum orderTypePropertiesType
    {
        /// <summary>
        /// Enum members are written by name, so the order type goes out as the text "test", the
        /// only value offered.
        /// </summary>
        test
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public enum orderTypePropertiesService
    {
        /// <summary>
        /// The service goes out as the text "image", the only value offered.
        /// </summary>
        image
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeAttributes
    {
        public bool optimize;
        [XmlIgnore]
        public bool optimizeSpecified;
    }

    /// <summary>Amounts in cents; vatpercent in hundredths of a percent (1900 = 19 %).</summary>
    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class priceType
    {
        /// <summary>
        /// A gross price of 1.99 euros is sent as 199, with vatpercent 1900 for 19 %.
        /// </summary>
        public int amount;
        [XmlIgnore]
        public bool amountSpecified;
        public string currency;
        public int vatamount;
        [XmlIgnore]
        public bool vatamountSpecified;
        public int vatpercent;
        [XmlIgnore]
        public bool vatpercentSpecified;
    }
}
