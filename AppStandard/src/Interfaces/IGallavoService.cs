/*
 * Declares the remote order service. Each of its nine calls returns a NamedID and passes further
 * results back through out parameters. Every call after openSession takes the sessionID it hands
 * out. The orderID from openOrder feeds getOrderInvoice, and closeOrder yields an invoice number.
 * Prices come back as int values.
 */
using AppStandard.Model.GallavoService;

namespace AppStandard.Interfaces
{
    public interface IGallavoService
    {
        //Web service Descriptions

        //openSession
        NamedID openSession(ref Program program, NamedID outlet, NamedID computer, NamedID service, NamedID customer, NamedID keyaccount, string language, string country, string redirectedFrom, int redirectedCount, string lastUpdateTimestamp, int timeout, bool isCompressed, out string sessionID, out string expires, out string timestamp, out string challenge);

        //authorizeSession
        NamedID authorizeSession(string sessionID, string login, string password);

        //getOffer
        NamedID getOffer(string sessionID, string GALLAVOOrderXML, string format, out string invoice, out int priceTotal, out int priceWithoutShipping);

        //openOrder
        NamedID openOrder(string sessionID, out string orderID);

        //setGallavoOrderXML
        NamedID setGALLAVOOrderXML(string sessionID, string GALLAVOOrderXML);  // Über getOffer gecheckt

        //getOrderInvoice
        NamedID getOrderInvoice(string sessionID, string orderID, string format, out string invoice, out int priceTotal, out int priceWithoutShipping);

        //closeOrder
        NamedID closeOrder(string sessionID, NamedID mode, out string invoiceNumber);   // mode wie getOffer

        //verifyPayment
        NamedID verifyPayment(string sessionID, string PaymentXML, int priceTotal, string currency, out string URL, out string transactionID);

        //verifyVoucher
        NamedID verifyVoucher(string sessionID, string voucher);

        /// <summary>
        /// Points later calls at another endpoint URL; GetEndpointUrl reads the current one.
        /// </summary>
        void UpdateEndpointUrl(string endpointUrl);
        string GetEndpointUrl();
    }
}
