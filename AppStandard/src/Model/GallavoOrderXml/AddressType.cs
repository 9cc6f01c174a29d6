/*
 * XmlSerializer types for the parties of an order: a person's address with an optional account,
 * the account's password in one of three element forms, and a mail delivery to a recipient. All of
 * them sit in the order document's namespace.
 */
using System;
using System.Xml.Serialization;

namespace AppStandard.Model.GallavoOrderXml
{
    /// <summary>
    /// A person with account and postal address (buyer, recipient).
    /// </summary>
    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class addressType
    {
        public namedID user;
        public accountType account;
        public string title;
        public string firstname;
        public string lastname;
        public string company1;
        public string street;
        public string zip;
        public string city;
        public string country;
        public string email;
    }

    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class accountType
    {
        public string login;
        public accountTypePassword password;
    }

    /// <summary>The password in one of three forms; ItemElementName says which.</summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class accountTypePassword
    {
        /// <summary>
        /// XmlChoiceIdentifier makes the serializer take the element name from ItemElementName when
        /// writing and set ItemElementName when reading, so the two fields must be set together.
        /// </summary>
        [XmlElement("password_clear", typeof(string))]
        [XmlElement("password_crypt", typeof(string))]
        [XmlElement("password_md5", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// XmlIgnore keeps the choice field from being written as an element of its own.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeDelivery
    {
        /// <summary>
        /// When Item is an orderTypeDeliveryMail, it is written as a &lt;mail&gt; element.
        /// </summary>
        [XmlElement("mail", typeof(orderTypeDeliveryMail))]
        public object Item;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeDeliveryMail
    {
        public addressType recipient;
    }
}
