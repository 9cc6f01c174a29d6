// Stand-in for the order server (the order platform behind GALLAVOServer, its user REST API, the video hosting and the
// payment provider), which cannot be reached here. It does the work in memory, with prices and vouchers
// from pts-data.xml beside the exe, and serves:
//   http://APPSTANDARD_SERVER:APPSTANDARD_PORT/ (defaults 127.0.0.1, 8480)
//     POST /cgi-bin/SOAPpts   SOAP RPC/encoded operations of GALLAVOServer that the app calls (Soap.cs)
//     POST /rest/...          user API of RESTServiceClient: session, session/activate, register, user,
//                             forgotpassword (JSON; the session id travels as the X-Session header)
//     POST /files/?order=ID&name=N (raw body) stores a video, answers {"Id": guid}; GET /files/<guid>
//     GET  /app/?<guid>       landing page of a video QR code
//     GET  /pay/<tx>          payment page (PayPal or card); a billing service, so a payment stays unpaid
//                             and the page links only to the cancel/error result address (and to
//                             itself, to see the state again)
//   https://localhost:APPSTANDARD_UPLOAD_PORT/ (default 8443): the raw setFileDIME upload (POST).
//     Needs the certificate made by make-cert.sh (this copies it to the port it listens on).
// Test-only (never called by the app): POST /test/pay?tx=ID marks a payment paid, after which its page
// links to the success address; GET /test/order?id=ORDER (order id or invoice number) lists the order's
// state and received files as JSON; GET /test/file?order=ID&name=N returns a received file.
// Start: mono PtsServer.exe. It prints its addresses and runs until killed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.InvoiceXml;

namespace PtsServer
{
    public static class Program
    {
        public static void Main()
        {
            string host = Setting("APPSTANDARD_SERVER", "127.0.0.1");
            var server = new Server(host, int.Parse(Setting("APPSTANDARD_PORT", "8480")),
                int.Parse(Setting("APPSTANDARD_UPLOAD_PORT", "8443")), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pts-data.xml"));
            server.Start();
            Console.WriteLine("PtsServer: SOAP " + server.BaseUrl + "cgi-bin/SOAPpts, REST " + server.BaseUrl + "rest/, videos "
                              + server.BaseUrl + "files/, landing page " + server.BaseUrl + "app, upload " + server.UploadUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrWhiteSpace(value) ? fallback : value;
        }
    }

    public partial class Server
    {
        class Product { public string Name; public int Cents; }
        class Voucher { public string Code; public int Cents; public DateTime From, To; public bool SingleUse, Blocked, Redeemed; }
        class User { public Dictionary<string, string> Content; public string Salt, Hash; }
        class RestSession { public DateTime Expires; public bool Active; }
        class Session { public string Id, Login; public DateTime Expires; public Order Order; public int OfferCents = -1; }
        class Order { public string Id, InvoiceNumber, State = "open"; public Session Session; public gallavo_order_xml Xml; public Priced Price; public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(); }
        class Payment { public string Id, Method, OrderId; public int Cents; public bool Paid; }
        class Video { public string Name, Order; public byte[] Data; }
        class Priced { public invoice Invoice; public int Total, Shipping; public List<Voucher> Vouchers; }

        readonly object gate = new object();
        readonly HttpListener listener = new HttpListener();
        readonly string host;
        readonly int port, uploadPort, vatPercent, shippingCents, sessionMinutes;
        readonly string currency, paypalOk, paypalError, cardOk, cardError;
        readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
        readonly Dictionary<string, Voucher> vouchers = new Dictionary<string, Voucher>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, User> users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, RestSession> restSessions = new Dictionary<string, RestSession>();
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        readonly Dictionary<string, Payment> payments = new Dictionary<string, Payment>();
        readonly Dictionary<Guid, Video> videos = new Dictionary<Guid, Video>();
        int nextUser = 1000, nextOrder = 100000, nextInvoice = 0;

        public string BaseUrl => "http://" + host + ":" + port + "/";
        public string UploadUrl => "https://localhost:" + uploadPort + "/";

        public Server(string host, int port, int uploadPort, string dataFile)
        {
            this.host = host;
            this.port = port;
            this.uploadPort = uploadPort;
            var data = XDocument.Load(dataFile).Root;
            currency = (string)data.Attribute("currency");
            vatPercent = (int)data.Attribute("vat");
            shippingCents = Cents((string)data.Attribute("shipping"));
            sessionMinutes = (int)data.Attribute("session-minutes");
            var pay = data.Element("payment");
            paypalOk = (string)pay.Attribute("paypal-ok");
            paypalError = (string)pay.Attribute("paypal-error");
            cardOk = (string)pay.Attribute("card-ok");
            cardError = (string)pay.Attribute("card-error");
            foreach (var p in data.Elements("product"))
            {
                products[(string)p.Attribute("id")] = new Product { Name = (string)p.Attribute("name"), Cents = Cents((string)p.Attribute("price")) };
            }
            foreach (var v in data.Elements("voucher"))
            {
                vouchers[(string)v.Attribute("code")] = new Voucher
                {
                    Code = (string)v.Attribute("code"),
                    Cents = Cents((string)v.Attribute("value")),
                    From = DateTime.Parse((string)v.Attribute("from"), CultureInfo.InvariantCulture),
                    To = DateTime.Parse((string)v.Attribute("to"), CultureInfo.InvariantCulture),
                    SingleUse = (bool?)v.Attribute("single-use") ?? false,
                    Blocked = (bool?)v.Attribute("blocked") ?? false
                };
            }
        }

        static int Cents(string euros)
        {
            return (int)Math.Round(decimal.Parse(euros, CultureInfo.InvariantCulture) * 100);
        }

        public void Start()
        {
            // Mono's HttpListener takes the certificate of an https port from ~/.config/.mono/httplistener/PORT.cer/.pvk;
            // make-cert.sh leaves it there as localhost.cer/.pvk.
            string certs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            foreach (string ext in new[] { ".cer", ".pvk" })
            {
                string source = Path.Combine(certs, "localhost" + ext), target = Path.Combine(certs, uploadPort + ext);
                if (File.Exists(source))
                {
                    File.Copy(source, target, true);
                }
                else if (!File.Exists(target))
                {
                    Console.Error.WriteLine("PtsServer: no certificate " + source + "; run stubs/PtsServer/make-cert.sh");
                }
            }
            listener.Prefixes.Add(BaseUrl);
            listener.Prefixes.Add(UploadUrl);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception) when (!listener.IsListening)
                    {
                        break;
                    }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Stop()
        {
            listener.Close();
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            try
            {
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                bool post = request.HttpMethod == "POST";
                if (request.IsSecureConnection)
                {
                    if (post && path == "/")
                    {
                        SetFile(context, Encoding.UTF8.GetString(body));
                    }
                    else
                    {
                        Send(context, 404, "text/plain", "not found");
                    }
                }
                else if (post && path == "/cgi-bin/SOAPpts")
                {
                    SoapCall(context, Encoding.UTF8.GetString(body));
                }
                else if (post && path.StartsWith("/rest/"))
                {
                    string text = Encoding.UTF8.GetString(body);
                    Rest(context, path.Substring(6).TrimEnd('/'), text.Trim().Length == 0 ? new JObject() : JObject.Parse(text));
                }
                else if (path.StartsWith("/files/"))
                {
                    Files(context, post, path.Substring(7), body);
                }
                else if (path == "/app" || path == "/app/")
                {
                    string id = request.Url.Query.TrimStart('?');
                    Send(context, 200, "text/html; charset=utf-8", "<html><head><meta charset=\"utf-8\"><title>Video</title></head><body>"
                         + "<p><a href=\"" + BaseUrl + "files/" + WebUtility.HtmlEncode(id) + "\">Video ansehen</a></p></body></html>");
                }
                else if (!post && path.StartsWith("/pay/"))
                {
                    PaymentPage(context, path.Substring(5));
                }
                else if (path.StartsWith("/test/"))
                {
                    TestCall(context, post, path.Substring(6));
                }
                else
                {
                    Send(context, 404, "text/plain", "not found");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("PtsServer: " + request.HttpMethod + " " + path + ": " + ex);
                try
                {
                    Send(context, 500, "text/plain", ex.Message);
                }
                catch (Exception)
                {
                    // the client is gone
                }
            }
        }

        static void Send(HttpListenerContext context, int status, string contentType, string text)
        {
            Send(context, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        static void Send(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        static void Json(HttpListenerContext context, int status, object reply)
        {
            Send(context, status, "application/json; charset=utf-8", JsonConvert.SerializeObject(reply));
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        // ---- REST user API ----

        void Rest(HttpListenerContext context, string op, JObject body)
        {
            string sessionId = context.Request.Headers["X-Session"];
            lock (gate)
            {
                if (op == "session")
                {
                    string id = NewId();
                    restSessions[id] = new RestSession { Expires = DateTime.UtcNow.AddMinutes(sessionMinutes) };
                    Json(context, 200, new { session = id, expires = sessionMinutes * 60 });
                    return;
                }
                if (sessionId == null || !restSessions.TryGetValue(sessionId, out RestSession session) || session.Expires < DateTime.UtcNow
                    || (op != "session/activate" && !session.Active))
                {
                    Json(context, 401, new { error = "SESSION_INVALID", message = "Sitzung ungültig oder abgelaufen" });
                    return;
                }
                switch (op)
                {
                    case "session/activate":
                        session.Active = true;
                        Json(context, 200, new { active = true });
                        break;
                    case "register":
                        Register(context, body);
                        break;
                    case "user":
                        User user = FindUser((string)body["Login"], (string)body["Password"]);
                        if (user == null)
                        {
                            Json(context, 404, new { error = "LOGIN_FAILED", message = "Login oder Passwort falsch" });
                        }
                        else
                        {
                            Json(context, 200, new { Content = user.Content });
                        }
                        break;
                    case "forgotpassword":
                        string email = ((string)body["Email"] ?? "").Trim();
                        var owner = users.Values.FirstOrDefault(u => string.Equals(u.Content["Ecom_ShipTo_Online_Email"], email, StringComparison.OrdinalIgnoreCase));
                        if (owner == null)
                        {
                            Json(context, 404, new { error = "UNKNOWN_EMAIL", message = "Keine Anmeldung mit dieser E-Mail-Adresse" });
                        }
                        else
                        {
                            // No mail leaves this machine: the stand-in prints the mail it would send.
                            Console.WriteLine("PtsServer: mail to " + email + ": reset the password of login " + owner.Content["Login"]);
                            Json(context, 200, new { result = "ok" });
                        }
                        break;
                    default:
                        Json(context, 404, new { error = "UNKNOWN_OPERATION", message = op });
                        break;
                }
            }
        }

        static readonly string[] requiredFields =
        {
            "Login", "Password", "Ecom_ShipTo_Postal_Name_First", "Ecom_ShipTo_Postal_Name_Last", "Ecom_ShipTo_Postal_Street_Line1",
            "Ecom_ShipTo_Postal_PostalCode", "Ecom_ShipTo_Postal_City", "Ecom_ShipTo_Postal_CountryCode", "Ecom_ShipTo_Online_Email"
        };

        void Register(HttpListenerContext context, JObject body)
        {
            var fields = body.Properties().Where(p => p.Value.Type == JTokenType.String)
                             .ToDictionary(p => p.Name, p => ((string)p.Value).Trim());
            string missing = requiredFields.FirstOrDefault(f => !fields.ContainsKey(f) || fields[f].Length == 0);
            if (missing != null)
            {
                Json(context, 400, new { error = "MISSING_FIELD", message = "Pflichtangabe fehlt: " + missing });
                return;
            }
            if (users.ContainsKey(fields["Login"]))
            {
                Json(context, 409, new { error = "LOGIN_EXISTS", message = "Login bereits vergeben" });
                return;
            }
            string salt = NewId();
            string password = (string)body["Password"];
            fields.Remove("Password");
            fields["UserID"] = (++nextUser).ToString(CultureInfo.InvariantCulture);
            users[fields["Login"]] = new User { Content = fields, Salt = salt, Hash = Hash(salt, password) };
            Json(context, 200, new { result = "ok" });
        }

        User FindUser(string login, string password)
        {
            return login != null && password != null && users.TryGetValue(login.Trim(), out User user)
                   && user.Hash == Hash(user.Salt, password) ? user : null;
        }

        static string Hash(string salt, string password)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
            }
        }

        // ---- videos ----

        void Files(HttpListenerContext context, bool post, string id, byte[] body)
        {
            lock (gate)
            {
                if (post)
                {
                    // The app passes the order id (the interface speaks of the invoice number): either names the order.
                    string order = context.Request.QueryString["order"] ?? "";
                    if (!orders.Values.Any(o => o.Id == order || o.InvoiceNumber == order) || body.Length == 0)
                    {
                        Json(context, 404, new { error = "UNKNOWN_ORDER", message = "Kein Auftrag " + order + " oder keine Daten" });
                        return;
                    }
                    Guid newId = Guid.NewGuid();
                    videos[newId] = new Video { Name = context.Request.QueryString["name"] ?? "video.mp4", Order = order, Data = body };
                    Json(context, 200, new { Id = newId });
                }
                else if (Guid.TryParse(id, out Guid videoId) && videos.TryGetValue(videoId, out Video video))
                {
                    string ext = Path.GetExtension(video.Name).ToLowerInvariant();
                    Send(context, 200, ext == ".mov" ? "video/quicktime" : ext == ".3gp" ? "video/3gpp" : "video/mp4", video.Data);
                }
                else
                {
                    Send(context, 404, "text/plain", "no such video");
                }
            }
        }

        // ---- payment pages ----

        void PaymentPage(HttpListenerContext context, string tx)
        {
            lock (gate)
            {
                if (!payments.TryGetValue(tx, out Payment payment))
                {
                    Send(context, 404, "text/plain", "no such payment");
                    return;
                }
                bool card = payment.Method == "webcreditcard";
                // Only a paid transaction leads to the success address; PayPal hands its token back there.
                string link = payment.Paid ? (card ? cardOk : paypalOk + "?token=" + Uri.EscapeDataString(payment.Id))
                                           : (card ? cardError : paypalError);
                Send(context, 200, "text/html; charset=utf-8", "<html><head><meta charset=\"utf-8\"><title>"
                     + (card ? "Kreditkarte" : "PayPal") + "</title></head><body><h1>" + (card ? "Kreditkarte" : "PayPal") + "</h1>"
                     + "<p>Betrag: " + (payment.Cents / 100m).ToString("0.00", CultureInfo.InvariantCulture) + " " + currency + "</p>"
                     + "<p>" + (payment.Paid ? "Bezahlt." : "Nicht bezahlt: dieser Zahlungsdienst nimmt keine Zahlung an.") + "</p>"
                     + "<p><a href=\"" + WebUtility.HtmlEncode(link) + "\">" + (payment.Paid ? "Zurück zum Shop" : "Abbrechen") + "</a></p>"
                     + (payment.Paid ? "" : "<p><a href=\"" + BaseUrl + "pay/" + payment.Id + "\">Zahlungsstand prüfen</a></p>")
                     + "</body></html>");
            }
        }

        // ---- test-only calls ----

        void TestCall(HttpListenerContext context, bool post, string op)
        {
            var query = context.Request.QueryString;
            lock (gate)
            {
                Order order = orders.Values.FirstOrDefault(o => o.Id == query["id"] || o.Id == query["order"]
                                                                || (o.InvoiceNumber != null && o.InvoiceNumber == query["id"]));
                if (post && op == "pay" && payments.TryGetValue(query["tx"] ?? "", out Payment payment))
                {
                    payment.Paid = true;
                    Json(context, 200, new { tx = payment.Id, paid = true });
                }
                else if (!post && op == "order" && order != null)
                {
                    Json(context, 200, new
                    {
                        order.Id, order.InvoiceNumber, order.State, Total = order.Price?.Total,
                        Files = order.Files.Select(f => new { Name = f.Key, Bytes = f.Value.Length }),
                        Videos = videos.Where(v => v.Value.Order == order.Id || v.Value.Order == order.InvoiceNumber).Select(v => v.Key)
                    });
                }
                else if (!post && op == "file" && order != null && order.Files.TryGetValue(query["name"] ?? "", out byte[] file))
                {
                    Send(context, 200, "application/octet-stream", file);
                }
                else
                {
                    Send(context, 404, "text/plain", "not found");
                }
            }
        }
    }
}
