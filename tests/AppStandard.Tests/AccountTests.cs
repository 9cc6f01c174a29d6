using System;
using System.Linq;
using AppStandard.Droid.Services;
using AppStandard.Host;
using AppStandard.Model;
using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.GallavoService;
using AppStandard.Model.InvoiceXml;
using AppStandard.Model.RestAPI;
using AppStandard.Services;
using Xunit;

namespace AppStandard.Tests
{
    // Issue: register, log in, forgot password, the order page and the offer (J10, J11, J12) against
    // the stand-in order server.
    public class AccountTests
    {
        /// <summary>
        /// From the cart's checkout ("ZUR KASSE"; a card in the cart, no user logged in) to the order
        /// page: registers the login with every field of the register page (e-mail login@example.org,
        /// Frau Erika Muster, Muster GmbH, Hauptstr. 1, 10115 Berlin), then logs in. Returns the order page.
        /// </summary>
        public static string RegisterAndLogin(Phone phone, string login = "erika.muster", string password = "geheim1")
        {
            Assert.Contains("[LoginPage]", Register(phone, login, password).Item2);
            return LogIn(phone, login, password);
        }

        /// <summary>Cart tab, checkout, register page filled and sent: (alert shown, screen after it).</summary>
        static (string, string) Register(Phone phone, string login, string password, string email = null, string city = "Berlin")
        {
            PostcardTests.Tap(phone, "tab: WARENKORB");
            if (!phone.Run("show").Contains("[LoginPage]"))
            {
                Assert.Contains("[LoginPage]", PostcardTests.Tap(phone, "ZUR KASSE"));
            }
            Assert.Contains("[RegisterPage]", PostcardTests.Tap(phone, "JETZT REGISTRIEREN"));
            Type(phone, "(Benutzername)|" + login, "(Firma)|Muster GmbH", "(Vorname)|Erika", "(Nachname)|Muster",
                "(E-Mail)|" + (email ?? login + "@example.org"), "(Straße)|Hauptstr.", "(Nr)|1", "(Adresszusatz)|Hinterhaus",
                "(PLZ)|10115", "(Stadt)|" + city, "(Passwort)|" + password, "(Passwort wiederholen)|" + password);
            phone.Run("pick " + phone.Number("picker: Herr") + " Frau");
            phone.Run("type " + phone.Number("date:") + " 01.02.1990");
            phone.Run("toggle " + phone.Number("switch: off"));
            phone.Run("toggle " + phone.Number("switch: off"));
            var alert = PostcardTests.Tap(phone, "button: REGISTRIEREN");
            return (alert, alert.Contains("-- any line answers") ? phone.Run("ok") : alert);
        }

        static string LogIn(Phone phone, string login, string password)
        {
            Type(phone, "(Benutzername)|" + login, "(Passwort)|" + password);
            return PostcardTests.Tap(phone, "button: ANMELDEN");
        }

        /// <summary>Types each "placeholder|text" into the entry showing that placeholder.</summary>
        static void Type(Phone phone, params string[] fields)
        {
            phone.Run("show");
            foreach (var parts in fields.Select(f => f.Split('|')))
            {
                phone.Run("type " + phone.Number(parts[0]) + " " + parts[1]);
            }
        }

        [Fact]
        public void RegisterRefusesMissingOrBadFieldsAMinorOrNoConsentWithoutSendingThenATakenLogin()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                var (shown, screen) = Register(phone, "erika.muster", "geheim1", "erika@example", "");
                Assert.Contains("(toast: ", shown);
                Assert.Contains("[RegisterPage]", screen);
                Assert.Contains("\"erika@example\" (E-Mail) (background LightPink)", screen);
                Assert.Contains("\"\" (Stadt) (background LightPink)", screen);
                Assert.DoesNotContain("(Vorname) (background", screen);

                Type(phone, "(E-Mail)|erika@example.org", "(Stadt)|Berlin");
                phone.Run("type " + phone.Number("date:") + " 01.01." + (DateTime.Now.Year - 17));
                Assert.Contains("mindestens 18 Jahre alt", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                phone.Run("ok");
                phone.Run("type " + phone.Number("date:") + " 01.02.1990");
                phone.Run("toggle " + phone.Number("switch: on"));
                Assert.Contains("Bitte die AGB und Datenschutzbestimmungen bestätigen", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                phone.Run("ok");
                phone.Run("toggle " + phone.Number("switch: off"));
                Assert.Contains("Die Registrierung war erfolgreich", PostcardTests.Tap(phone, "button: REGISTRIEREN"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));

                (shown, screen) = Register(phone, "erika.muster", "anderes1");
                Assert.Contains("Registrierung: Der Nutzername ist bereits vergeben.", shown);
                Assert.Contains("[RegisterPage]", screen);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndForgotPasswordAnswersForTheRegisteredAddressOnly()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                Register(phone, "erika.muster", "geheim1");
                Assert.Contains("Die Anmeldung ist fehlgeschlagen.: Bitte überprüfe deine Anmeldedaten.", LogIn(phone, "erika.muster", "geheim2"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));

                PostcardTests.Tap(phone, "Passwort vergessen?");
                Type(phone, "(E-Mail)|max@example.org");
                Assert.Contains("Es ist ein Fehler beim Zurücksetzen aufgetreten", PostcardTests.Tap(phone, "NEUES PASSWORT ANFORDERN"));
                phone.Run("ok");
                Type(phone, "(E-Mail)|erika@example");
                Assert.Contains("NEUES PASSWORT ANFORDERN (disabled)", phone.Run("show"));
                Type(phone, "(E-Mail)|erika.muster@example.org");
                Assert.Contains("Sie bekommen an die angegebene eMail Adresse eine Nachricht", PostcardTests.Tap(phone, "NEUES PASSWORT ANFORDERN"));
                Assert.Contains("[LoginPage]", phone.Run("ok"));
            }
        }

        [Fact]
        public void AfterLoginTheOrderPageShowsTheAddressAndTransferDataShowsTheServersInvoice()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                PostcardTests.MakeCardInCart(phone);
                var screen = RegisterAndLogin(phone);
                Assert.Contains("[OrderPage]", screen);
                foreach (var line in new[] { "label: Erika Muster", "label: Hauptstr. 1", "label: 10115 Berlin", "label: Muster GmbH", "label: DEU" })
                {
                    Assert.Contains(line, screen);
                }

                screen = PostcardTests.Tap(phone, "DATEN ÜBERTRAGEN");

                Assert.Contains("[OrderOverviewPage]", screen);
                foreach (var line in new[] { "label: 1 Foto-Postkarte", "label: 1.99  €", "label: enth. MwSt.  19%", "label: 0.32  €", "label: 1.99  €*", "label: Erika Muster", "label: PayPal" })
                {
                    Assert.Contains(line, screen);
                }
            }
        }

        /// <summary>A session of the app's SOAP client, authorized for a user registered through the REST API.</summary>
        static GALLAVOServer Session(ServerProcess server, out string sessionId)
        {
            Definitions.RestBaseUrl = server.BaseUrl + "rest/";
            var rest = new RESTServiceClient();
            Assert.True(rest.GetSession().Result && rest.ActivateSession().Result);
            Assert.Equal("ok", rest.Register(new REST_RegisterUser
            {
                Login = "max", Password = "geheim1", Ecom_ShipTo_Postal_Name_First = "Max", Ecom_ShipTo_Postal_Name_Last = "Muster",
                Ecom_ShipTo_Postal_Street_Line1 = "Weg 2", Ecom_ShipTo_Postal_PostalCode = "10115", Ecom_ShipTo_Postal_City = "Berlin",
                Ecom_ShipTo_Postal_CountryCode = "DEU", Ecom_ShipTo_Online_Email = "max@example.org"
            }).Result);
            var client = new GALLAVOServer(server.BaseUrl + "cgi-bin/SOAPpts");
            var none = new NamedID { ID = "", name = "" };
            var program = new AppStandard.Model.GallavoService.Program { client = none, version = none, protocol = none };
            Assert.Equal("5001", client.openSession(ref program, none, none, new NamedID { ID = "image", name = "" }, none, none, "de", "DEU", "", 0, "", 60, false,
                out sessionId, out _, out _, out _).ID);
            Assert.Equal("4030", client.authorizeSession(sessionId, "max", "geheim2").ID);
            Assert.Equal("4030", client.verifyVoucher(sessionId, "EINEURO").ID);
            Assert.Equal("0", client.authorizeSession(sessionId, "max", "geheim1").ID);
            return client;
        }

        /// <summary>getOffer for a postcard (with a video line if asked) and the vouchers: (code, cents, invoice).</summary>
        static (string, int, invoice) Offer(GALLAVOServer client, string sessionId, bool video, params string[] vouchers)
        {
            var lines = new[] { Definitions.orderTypeOrder_line_product_id, video ? Definitions.orderTypeOrder_line_product_id_video : null }
                .Where(id => id != null)
                .Select(id => new orderTypeOrder_line { product_id = new namedID { ID = id, name = "" }, quantity = 1, price = new priceType { amount = 1, amountSpecified = true } });
            var order = new gallavo_order_xml { order = new orderType { order_lines = lines.ToArray(), vouchers = vouchers.Length == 0 ? null : vouchers } };
            var code = client.getOffer(sessionId, order.ToXmlString(), "xml", out var text, out var cents, out _).ID;
            return (code, cents, code == "0" ? invoice.FromXmlString(text) : null);
        }

        [Fact]
        public void OfferPricesEachLineFromThePriceListAndTakesVouchersOffUpToTheTotal()
        {
            using (var server = new ServerProcess())
            {
                var client = Session(server, out var session);

                // The server prices the lines from its list, whatever price the order XML gives them.
                var (code, cents, offer) = Offer(client, session, false);
                Assert.Equal(("0", 199), (code, cents));
                Assert.Equal((1, "Foto-Postkarte", 1.99f), (offer.order_lines.Single().quantity, offer.order_lines.Single().text, offer.order_lines.Single().price.amount));
                Assert.Equal((19f, 0.32f), (offer.vats.Single().vatpercent, offer.vats.Single().vatamount));

                (code, cents, offer) = Offer(client, session, true);
                Assert.Equal((298, 2.98f, 0.48f), (cents, offer.price.amount, offer.vats.Single().vatamount));

                (code, cents, offer) = Offer(client, session, true, "EINEURO");
                Assert.Equal((198, -1f), (cents, offer.order_lines.Last().price.amount));

                (code, cents, offer) = Offer(client, session, true, "FREIKARTE");
                Assert.Equal((0, -2.98f, 0f), (cents, offer.order_lines.Last().price.amount, offer.vats.Single().vatamount));
            }
        }

        [Fact]
        public void AVoucherThatIsBlockedExpiredNotYetValidOrUnknownIsRefusedByVerifyAndByTheOffer()
        {
            using (var server = new ServerProcess())
            {
                var client = Session(server, out var session);
                foreach (var (voucher, error) in new[] { ("GESPERRT", "4020"), ("ABGELAUFEN", "4021"), ("ZUKUNFT", "4024"), ("NIXDA", "4023") })
                {
                    Assert.Equal(error, client.verifyVoucher(session, voucher).ID);
                    var (code, cents, _) = Offer(client, session, false, voucher);
                    Assert.Equal((error, 0), (code, cents));
                }
                Assert.Equal("4060", client.verifyVoucher(session, "").ID);
                Assert.Equal("0", client.verifyVoucher(session, "einmal").ID);
            }
        }
    }
}
