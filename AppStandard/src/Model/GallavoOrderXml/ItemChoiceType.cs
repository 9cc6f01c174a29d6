using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;

namespace AppStandard.Model.GallavoOrderXml
{
    [GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://pts.weltatec.de/gallavo_order_xml", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        password_clear,
        password_crypt,
        password_md5
    }
}
