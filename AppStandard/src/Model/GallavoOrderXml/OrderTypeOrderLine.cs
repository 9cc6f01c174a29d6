using System;
using System.Xml.Serialization;

namespace AppStandard.Model.GallavoOrderXml
{
    /// <summary>
    /// An order line: a product with quantity, price and the positions of its files.
    /// </summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeOrder_line
    {
        [XmlAttribute]
        public int position;
        public namedID product_id;
        public orderTypeOrder_lineType type;
        public bool is_purchasable;
        public int quantity;
        public int quality;
        [XmlIgnore]
        public bool qualitySpecified;
        /// <summary>ID = file position, name = "front" or "back".</summary>
        [XmlArrayItem("file", IsNullable = false)]
        public namedID[] files;
        public priceType price;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public enum orderTypeOrder_lineType
    {
        onlyweb,
        upload
    }

    /// <summary>A file of the order; the data follows by setFileDIME under filename.</summary>
    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public class orderTypeFile
    {
        [XmlAttribute]
        public int position;
        public string filename;
        public orderTypeFileType type;
        public orderTypeFileFormat format;
        public string original_name;
        public int bytes;
        [XmlIgnore]
        public bool bytesSpecified;
        public int original_bytes;
        public int height;
        [XmlIgnore]
        public bool heightSpecified;
        public int width;
        [XmlIgnore]
        public bool widthSpecified;
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = gallavo_order_xml.Ns)]
    public enum orderTypeFileType
    {
        image
    }
}
