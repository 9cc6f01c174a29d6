// SOAP-encoded data types of the GALLAVO service that GALLAVOServer.cs names, as the service description
// generator makes them beside it. The app reads none of their members (only NamedID and Program, in
// AppStandard.Model.GallavoService, carry data), so they are empty; elements of a reply that no member
// takes are skipped by the serializer.
using System.Xml.Serialization;

namespace AppStandard.Droid.Services
{
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class CreditCard { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class OrderDeliveryHistory { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class OrderHistory { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class File { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class CarrierInfo { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class ShipmentInfo { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class GroupSet { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class ProductID { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Address { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Product { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Price { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class ProductGroup { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class ProductProperty { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class RelatedProduct { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class RelatedDeliveryMethod { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class CropFilter { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class PluginProperty { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class PaymentMethod { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Country { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Outlet { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class Server { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class DeliveryMethod { }
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public partial class base64Data { }
}
