// Stand-in for the order server's SOAP interface (part of PtsServer, see Program.cs): the RPC/encoded
// operations of GALLAVOServer that the app calls, as Mono's SoapHttpClientProtocol sends them (parameters
// as unqualified elements of the operation element, objects as href'd multi-reference elements), and the
// raw setFileDIME upload. Return codes: 0 done, 5001 session opened, 6024 card payment page ready;
// refusals: 5002 unknown or expired session, 4030 login or password wrong / session not authorized,
// 4020-4024 and 4060 voucher (blocked, expired, used up, unknown, not yet valid, no code),
// 4050 order carries a voucher that cannot be redeemed, 3001 order XML unreadable or empty,
// 3002 unknown product, 3003 no such open order, 3004 order not paid, 3005 files missing,
// 3006 format not supported, 6010 payment amount or currency differs from the offer, 6011 unknown method.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.InvoiceXml;

namespace PtsServer
{
    public partial class Server
    {
        static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tns = "http://pts.example/GALLAVOServer";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        static readonly Encoding StrictUtf8 = new UTF8Encoding(false, true);
        static readonly XmlSerializer OrderXml = new XmlSerializer(typeof(gallavo_order_xml));
        static readonly XmlSerializer InvoiceXml = new XmlSerializer(typeof(invoice));

        /// <summary>The parameters of one call, href'd multi-reference values resolved.</summary>
        class Call
        {
            public readonly XElement Body, Op;
            public Call(XElement body, XElement op) { Body = body; Op = op; }
            public string Name => Op.Name.LocalName;
            /// <summary>The element at the path of parameter and member names (e.g. "program", "client", "ID").</summary>
            public XElement Find(params string[] path)
            {
                XElement e = Op;
                foreach (string name in path)
                {
                    e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
                    string href = (string)e?.Attribute("href");
                    e = href == null ? e : Body.Elements().FirstOrDefault(x => (string)x.Attribute("id") == href.TrimStart('#'));
                }
                return e;
            }
            public string this[params string[] path] => Find(path)?.Value ?? "";
        }

        static XElement Str(string name, string value) => new XElement(name, new XAttribute(Xsi + "type", "xsd:string"), value ?? "");

        static XElement Int(string name, int value) => new XElement(name, new XAttribute(Xsi + "type", "xsd:int"), value);

        static XElement Named(string name, string id, string text) => new XElement(name, new XAttribute(Xsi + "type", "tns:NamedID"), Str("ID", id), Str("name", text));

        /// <summary>The invoice document as the XML text of a reply.</summary>
        static string InvoiceText(invoice document)
        {
            using (var text = new StringWriter(CultureInfo.InvariantCulture))
            {
                InvoiceXml.Serialize(text, document);
                return text.ToString();
            }
        }

        static XElement Reply(Call call, string code, string text, params XElement[] outs)
        {
            return new XElement(Tns + (call.Name + "Response"), Named("returnCode", code, text), outs);
        }

        static string Envelope(XElement content)
        {
            var envelope = new XElement(Env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Env), new XAttribute(XNamespace.Xmlns + "tns", Tns),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XElement(Env + "Body", new XAttribute(Env + "encodingStyle", "http://schemas.xmlsoap.org/soap/encoding/"), content));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting);
        }

        static void Fault(HttpListenerContext context, string text)
        {
            Send(context, 500, "text/xml; charset=utf-8", Envelope(new XElement(Env + "Fault",
                new XElement("faultcode", "soap:Client"), new XElement("faultstring", text))));
        }

        static Call Parse(string soap)
        {
            var body = XDocument.Parse(soap).Root?.Element(Env + "Body");
            var op = body?.Elements().FirstOrDefault(e => e.Attribute("id") == null);
            return op == null ? null : new Call(body, op);
        }

        void SoapCall(HttpListenerContext context, string soap)
        {
            Call call = Parse(soap);
            if (call == null)
            {
                Fault(context, "no SOAP body");
                return;
            }
            XElement reply;
            lock (gate)
            {
                reply = Operate(call);
            }
            if (reply == null)
            {
                Fault(context, "operation not supported: " + call.Name);
            }
            else
            {
                Send(context, 200, "text/xml; charset=utf-8", Envelope(reply));
            }
        }

        static readonly string[] operations =
        {
            "openSession", "authorizeSession", "verifyVoucher", "getOffer", "openOrder", "setGALLAVOOrderXML", "getOrderInvoice", "closeOrder", "verifyPayment"
        };

        /// <summary>The reply of one call, or null for an operation the stand-in does not offer.</summary>
        XElement Operate(Call call)
        {
            if (!operations.Contains(call.Name))
            {
                return null;
            }
            if (call.Name == "openSession")
            {
                var session = new Session { Id = NewId(), Expires = DateTime.UtcNow.AddMinutes(int.TryParse(call["timeout"], out int minutes) && minutes > 0 ? minutes : sessionMinutes) };
                sessions[session.Id] = session;
                var program = new XElement("program", new XAttribute(Xsi + "type", "tns:Program"),
                    new[] { "client", "version", "protocol" }.Select(f => Named(f, call["program", f, "ID"], call["program", f, "name"])));
                // name: platform host, platform address, upload host (the app reads tokens 0 and 2).
                return Reply(call, "5001", host + " " + host + ":" + port + " localhost:" + uploadPort, program, Str("sessionID", session.Id),
                    Str("expires", session.Expires.ToString("yyyyMMddHHmmss")), Str("timestamp", DateTime.UtcNow.ToString("yyyyMMddHHmmss")), Str("challenge", ""));
            }
            if (!sessions.TryGetValue(call["sessionID"], out Session s) || s.Expires < DateTime.UtcNow)
            {
                return Reply(call, "5002", "Sitzung unbekannt oder abgelaufen");
            }
            if (call.Name == "authorizeSession")
            {
                bool known = FindUser(call["login"], call["password"]) != null;
                s.Login = known ? call["login"].Trim() : null;
                return known ? Reply(call, "0", "Sitzung autorisiert") : Reply(call, "4030", "Login oder Passwort falsch");
            }
            if (s.Login == null)
            {
                return Reply(call, "4030", "Sitzung nicht autorisiert");
            }
            Order order = s.Order;
            switch (call.Name)
            {
                case "verifyVoucher":
                {
                    string code = CheckVoucher(call["voucher"], out Voucher voucher);
                    return Reply(call, code, code == "0" ? "Gutschein über " + Euros(voucher.Cents) + " " + currency : VoucherText(code));
                }
                case "getOffer":
                {
                    string code = PriceOrder(call, out gallavo_order_xml xml, out Priced priced);
                    if (code != "0")
                    {
                        return Reply(call, code, VoucherText(code), Str("invoice", ""), Int("priceTotal", 0), Int("priceWithoutShipping", 0));
                    }
                    s.OfferCents = priced.Total;
                    return Reply(call, "0", "Angebot", Str("invoice", InvoiceText(priced.Invoice)), Int("priceTotal", priced.Total),
                        Int("priceWithoutShipping", Math.Max(0, priced.Total - priced.Shipping)));
                }
                case "openOrder":
                    s.Order = new Order { Id = (++nextOrder).ToString(CultureInfo.InvariantCulture), Session = s };
                    orders[s.Order.Id] = s.Order;
                    return Reply(call, "0", "Auftrag eröffnet", Str("orderID", s.Order.Id));
                case "setGALLAVOOrderXML":
                {
                    if (order == null || order.State == "closed")
                    {
                        return Reply(call, "3003", "Kein offener Auftrag");
                    }
                    string code = PriceOrder(call, out gallavo_order_xml xml, out Priced priced);
                    if (code.StartsWith("40"))
                    {
                        code = "4050";
                    }
                    if (code == "0")
                    {
                        order.Xml = xml;
                        order.Price = priced;
                    }
                    return Reply(call, code, code == "0" ? "Auftragsdaten übernommen" : VoucherText(code));
                }
                case "getOrderInvoice":
                    if (order == null || order.Id != call["orderID"] || order.Price == null)
                    {
                        return Reply(call, "3003", "Kein Auftrag mit Auftragsdaten", Str("invoice", ""), Int("priceTotal", 0), Int("priceWithoutShipping", 0));
                    }
                    if (call["format"] != "xml")
                    {
                        return Reply(call, "3006", "Format nicht unterstützt", Str("invoice", ""), Int("priceTotal", 0), Int("priceWithoutShipping", 0));
                    }
                    return Reply(call, "0", "Rechnung", Str("invoice", InvoiceText(order.Price.Invoice)), Int("priceTotal", order.Price.Total),
                        Int("priceWithoutShipping", Math.Max(0, order.Price.Total - order.Price.Shipping)));
                case "closeOrder":
                    return CloseOrder(call, order, call["mode", "ID"]);
                default:
                    return VerifyPayment(call, s);
            }
        }

        XElement CloseOrder(Call call, Order order, string mode)
        {
            if (order == null || order.Price == null)
            {
                return Reply(call, "3003", "Kein Auftrag mit Auftragsdaten", Str("invoiceNumber", ""));
            }
            if (order.InvoiceNumber == null)
            {
                order.InvoiceNumber = "R" + DateTime.Now.Year + (++nextInvoice).ToString("00000", CultureInfo.InvariantCulture);
            }
            if (mode == "empty")
            {
                if (order.State == "open")
                {
                    order.State = "empty";
                }
                return Reply(call, "0", "Auftrag vorläufig geschlossen", Str("invoiceNumber", order.InvoiceNumber));
            }
            if (mode != "close")
            {
                return Reply(call, "3006", "Modus nicht unterstützt", Str("invoiceNumber", order.InvoiceNumber));
            }
            if (order.State != "closed")
            {
                string missing = (order.Xml.order.files ?? new orderTypeFile[0]).Select(f => f.filename).FirstOrDefault(f => !order.Files.ContainsKey(f));
                if (missing != null)
                {
                    return Reply(call, "3005", "Datei fehlt: " + missing, Str("invoiceNumber", order.InvoiceNumber));
                }
                if (order.Price.Vouchers.Any(v => v.Redeemed))
                {
                    return Reply(call, "4050", VoucherText("4050"), Str("invoiceNumber", order.InvoiceNumber));
                }
                if (!Paid(order))
                {
                    return Reply(call, "3004", "Auftrag nicht bezahlt", Str("invoiceNumber", order.InvoiceNumber));
                }
                order.State = "closed";
                foreach (var voucher in order.Price.Vouchers.Where(v => v.SingleUse))
                {
                    voucher.Redeemed = true;
                }
            }
            return Reply(call, "0", "Auftrag geschlossen", Str("invoiceNumber", order.InvoiceNumber));
        }

        bool Paid(Order order)
        {
            int total = order.Price.Total;
            if (total == 0)
            {
                return true;
            }
            var payment = order.Xml.order.payment;
            switch (payment?.method)
            {
                case orderTypePaymentMethod.paypalexpress:
                case orderTypePaymentMethod.paypalexpressregular:
                    string token = (payment.details?.Item as orderTypePaymentDetailsPaypal)?.token ?? "";
                    return payments.TryGetValue(token, out Payment paypal) && paypal.Paid && paypal.Cents == total;
                case orderTypePaymentMethod.webcreditcard:
                    return payments.Values.Any(p => p.OrderId == order.Id && p.Method == "webcreditcard" && p.Paid && p.Cents == total);
                default:
                    return false;
            }
        }

        XElement VerifyPayment(Call call, Session s)
        {
            var none = new[] { Str("URL", ""), Str("transactionID", "") };
            string method;
            try
            {
                method = XDocument.Parse(call["PaymentXML"].Trim()).Root.Element("method")?.Value.Trim();
            }
            catch (System.Xml.XmlException)
            {
                return Reply(call, "6011", "Zahlungsdaten unlesbar", none);
            }
            if (method != "webcreditcard" && method != "paypalexpress" && method != "paypalexpressregular")
            {
                return Reply(call, "6011", "Zahlungsart unbekannt", none);
            }
            int.TryParse(call["priceTotal"], out int cents);
            int due = s.Order?.Price?.Total ?? s.OfferCents;
            if (cents <= 0 || cents != due || call["currency"] != currency)
            {
                return Reply(call, "6010", "Betrag oder Währung weicht vom Angebot ab (" + Euros(due) + " " + currency + ")", none);
            }
            var payment = new Payment { Id = NewId(), Method = method, OrderId = s.Order?.Id, Cents = cents };
            payments[payment.Id] = payment;
            bool card = method == "webcreditcard";
            return Reply(call, card ? "6024" : "0", "Zahlungsseite bereit", Str("URL", BaseUrl + "pay/" + payment.Id), Str("transactionID", payment.Id));
        }

        static string Euros(int cents)
        {
            return (cents / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string VoucherText(string code)
        {
            switch (code)
            {
                case "4020": return "Gutschein gesperrt";
                case "4021": return "Gutschein abgelaufen";
                case "4022": return "Gutschein bereits eingelöst";
                case "4023": return "Gutscheincode unbekannt";
                case "4024": return "Gutschein noch nicht gültig";
                case "4050": return "Gutschein des Auftrags nicht einlösbar";
                case "4060": return "Kein Gutscheincode";
                case "3001": return "Auftragsdaten unlesbar oder ohne Positionen";
                case "3002": return "Unbekanntes Produkt";
                case "3006": return "Format nicht unterstützt";
                default: return code;
            }
        }

        string CheckVoucher(string code, out Voucher voucher)
        {
            voucher = null;
            if (string.IsNullOrWhiteSpace(code))
            {
                return "4060";
            }
            if (!vouchers.TryGetValue(code.Trim(), out voucher))
            {
                return "4023";
            }
            return voucher.Blocked ? "4020" : voucher.Redeemed ? "4022" : DateTime.Today < voucher.From ? "4024" : DateTime.Today > voucher.To ? "4021" : "0";
        }

        /// <summary>
        /// Prices the order XML of the call (GALLAVOOrderXML; format "xml" if given): each line at the price
        /// list's price times its quantity, shipping, then each voucher as a negative line up to what is
        /// left; VAT is the share contained in the gross total.
        /// </summary>
        string PriceOrder(Call call, out gallavo_order_xml xml, out Priced priced)
        {
            xml = null;
            priced = null;
            if (call.Find("format") != null && call["format"] != "xml")
            {
                return "3006";
            }
            try
            {
                string text = call["GALLAVOOrderXML"];
                // The app sends the UTF-8 bytes of the document as ISO-8859-1 characters: undo that when it fits.
                if (text.All(c => c <= '\u00ff'))
                {
                    try
                    {
                        text = StrictUtf8.GetString(Latin1.GetBytes(text));
                    }
                    catch (DecoderFallbackException)
                    {
                        // it was sent as it is
                    }
                }
                xml = (gallavo_order_xml)OrderXml.Deserialize(new StringReader(text.Trim()));
            }
            catch (InvalidOperationException)
            {
                return "3001";
            }
            var lines = new List<invoiceOrder_line>();
            int total = 0;
            foreach (var line in xml?.order?.order_lines ?? new orderTypeOrder_line[0])
            {
                int quantity = Convert.ToInt32(line.quantity);
                if (line.product_id == null || !products.TryGetValue(line.product_id.ID ?? "", out Product product) || quantity < 1)
                {
                    return "3002";
                }
                lines.Add(Line(quantity, product.Name, quantity * product.Cents));
                total += quantity * product.Cents;
            }
            if (lines.Count == 0)
            {
                return "3001";
            }
            if (shippingCents > 0)
            {
                lines.Add(Line(1, "Versand", shippingCents));
                total += shippingCents;
            }
            var used = new List<Voucher>();
            foreach (string code in (xml.order.vouchers ?? new string[0]).Where(c => !string.IsNullOrWhiteSpace(c)))
            {
                string result = CheckVoucher(code, out Voucher voucher);
                if (result != "0")
                {
                    return result;
                }
                if (!used.Contains(voucher))
                {
                    int off = Math.Min(voucher.Cents, total);
                    lines.Add(Line(1, "Gutschein " + voucher.Code, -off));
                    total -= off;
                    used.Add(voucher);
                }
            }
            int vat = (int)Math.Round(total * vatPercent / (100.0 + vatPercent), MidpointRounding.AwayFromZero);
            priced = new Priced
            {
                Total = total,
                Shipping = shippingCents,
                Vouchers = used,
                Invoice = new invoice
                {
                    order_lines = lines.ToArray(),
                    vats = new[] { new invoiceVat { vatpercent = vatPercent, vatamount = vat / 100f } },
                    price = new invoicePrice { amount = total / 100f }
                }
            };
            return "0";
        }

        static invoiceOrder_line Line(int quantity, string text, int cents)
        {
            return new invoiceOrder_line { quantity = quantity, text = text, price = new invoicePrice { amount = cents / 100f } };
        }

        /// <summary>
        /// The raw setFileDIME request (LangeStrings' envelope): sessionID, orderID, filename and the file as
        /// base64 (the data element, or else the longest base64 text of the call).
        /// </summary>
        void SetFile(HttpListenerContext context, string soap)
        {
            Call call;
            try
            {
                call = Parse(soap);
            }
            catch (System.Xml.XmlException ex)
            {
                Fault(context, "unreadable request: " + ex.Message);
                return;
            }
            if (call == null || call.Name != "setFileDIME")
            {
                Fault(context, "setFileDIME expected");
                return;
            }
            // The file is the base64 text in the data parameter, else the longest base64 text among the other values.
            string[] named = { "sessionID", "orderID", "filename" };
            var data = call.Find("data");
            var candidates = (data != null ? data.DescendantsAndSelf() : call.Body.Descendants().Where(e => !named.Contains(e.Name.LocalName)))
                .Where(e => !e.HasElements && e.Value.Trim().Length > 0).OrderByDescending(e => e.Value.Length);
            byte[] file = null;
            foreach (var candidate in candidates)
            {
                try
                {
                    file = Convert.FromBase64String(candidate.Value.Trim());
                    break;
                }
                catch (FormatException)
                {
                    // not the file
                }
            }
            string filename = call["filename"].Trim();
            lock (gate)
            {
                if (!sessions.TryGetValue(call["sessionID"].Trim(), out Session s) || s.Login == null)
                {
                    Fault(context, "session unknown or not authorized");
                }
                else if (!orders.TryGetValue(call["orderID"].Trim(), out Order order) || order.Session != s || order.State == "closed")
                {
                    Fault(context, "no open order " + call["orderID"] + " in this session");
                }
                else if (file == null || file.Length == 0 || filename.Length == 0)
                {
                    Fault(context, "no file name or no base64 file data");
                }
                else
                {
                    order.Files[filename] = file;
                    Send(context, 200, "text/xml; charset=utf-8", Envelope(Reply(call, "0", filename + ": " + file.Length + " bytes")));
                }
            }
        }
    }
}
