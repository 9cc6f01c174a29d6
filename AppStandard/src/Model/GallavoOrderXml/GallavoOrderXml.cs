/*
 * Root of the order document: XmlSerializer types for the protocol version, the list of nodes the
 * order passed and the order itself. ToXmlString hands the shared serializer and this document to
 * XmlText.Write, which returns indented UTF-8 text.
 */
using System;
using System.Xml.Serialization;

namespace AppStandard.Model.GallavoOrderXml
{
    /// <summary>
    /// The order document sent to the order server (getOffer, setGALLAVOOrderXML).
    /// </summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = Ns), XmlRoot(Namespace = Ns, IsNullable = false)]
    public class gallavo_order_xml
    {
        /// <summary>
        /// Every type of the order XML uses this namespace, so changing it changes the namespace of
        /// every element the server receives.
        /// </summary>
        internal const string Ns = "http://pts.weltatec.de/gallavo_order_xml";
        /// <summary>
        /// The serializer is built once per type and reused, because constructing an XmlSerializer
        /// is costly.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(gallavo_order_xml));

        public namedID protocol_version;
        /// <summary>
        /// This is written as a &lt;received&gt; element with one &lt;node&gt; child per array
        /// entry.
        /// </summary>
        [XmlArrayItem("node", IsNullable = false)]
        public nodeType[] received;
        public orderType order;

        /// <summary>The document as UTF-8 XML text.</summary>
        public string ToXmlString()
        {
            return XmlText.Write(serializer, this);
        }
    }

    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class namedID
    {
        /// <summary>
        /// ID and name are attributes, so a namedID comes out as an element such as &lt;client
        /// ID="..." name="..."/&gt;.
        /// </summary>
        [XmlAttribute]
        public string ID;
        [XmlAttribute]
        public string name;
    }

    /// <summary>A station the order passed: program, transfer, vendor, time, computer, session.</summary>
    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class nodeType
    {
        /// <summary>
        /// The position is written as an attribute of the &lt;node&gt; element.
        /// </summary>
        [XmlAttribute]
        public int position;
        public nodeTypeProgram program;
        public namedID transfer_type;
        public vendorType vendor;
        public string received_timestamp;
        public namedID computer;
        public namedID ip;
        public string session_id;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class nodeTypeProgram
    {
        public namedID client;
        public namedID version;
        public namedID platform;
        public namedID distribution;
        public namedID sub_distribution;
        public namedID protocol_version;
    }

    [Serializable, XmlType(Namespace = gallavo_order_xml.Ns)]
    public class vendorType
    {
        public namedID customer;
        public namedID keyaccount;
        public string language;
        public string country;
    }
}
