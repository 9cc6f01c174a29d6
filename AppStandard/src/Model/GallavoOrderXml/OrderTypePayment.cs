/*
 * XmlSerializer types for the payment part of an order: a method and optional details. The
 * details' Item holds either PayPal data or an invoice recipient, and its runtime type decides the
 * element name.
 */
using System;
using System.Xml.Serialization;

namespace AppStandard.Model.GallavoOrderXml
{
    /// <summary>
    /// How the order is paid; details are absent for webcreditcard.
    /// </summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypePayment
    {
        public orderTypePaymentMethod method;
        public orderTypePaymentDetails details;
    }

    /// <summary>The member names are the method names on the wire.</summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public enum orderTypePaymentMethod
    {
        invoice,
        paypalexpress,
        paypalexpressregular,
        webcreditcard
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypePaymentDetails
    {
        /// <summary>
        /// Writing emits &lt;paypal&gt; or &lt;invoice&gt; according to the type of Item, and
        /// reading creates the matching type.
        /// </summary>
        [XmlElement("paypal", typeof(orderTypePaymentDetailsPaypal))]
        [XmlElement("invoice", typeof(orderTypePaymentDetailsInvoice))]
        public object Item;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypePaymentDetailsPaypal
    {
        public string token;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypePaymentDetailsInvoice
    {
        /// <summary>
        /// The invoice recipient reuses the address type of buyer and delivery.
        /// </summary>
        public addressType recipient;
    }
}
