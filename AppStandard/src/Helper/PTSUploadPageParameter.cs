/*
 * Groups the values for an upload step in one object: session ID and open-session response,
 * payment type, order XML object, invoice offer and a decimal price.
 */
using AppStandard.Model;
using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.GallavoService;
using AppStandard.Model.InvoiceXml;

namespace AppStandard.Helper
{
    public class PTSUploadPageParameter
    {
        public string sessionID { get; set; }

        public string paymentType { get; set; }

        public NamedID openSessionResponse { get; set; }

        public gallavo_order_xml orderxml { get; set; }

        public decimal PTSOfferPriceForPayPal { get; set; }

        public AppStandard.Model.InvoiceXml.invoice offer { get; set; }
    }
}
