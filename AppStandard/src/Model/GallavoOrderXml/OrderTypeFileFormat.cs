using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;

namespace AppStandard.Model.GallavoOrderXml
{
    [GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://pts.weltatec.de/gallavo_order_xml")]
    public enum orderTypeFileFormat
    {
        jpg,
        pbf,
        xml,
        pdf,
        csv
    }
}
