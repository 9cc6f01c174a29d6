using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AppStandard.Host;
using AppStandard.Interfaces;
using AppStandard.Model;
using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.RestAPI;
using AppStandard.Services;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using ZXing;

namespace AppStandard.Tests
{
    // Issue: checkout end to end (J11-J15) with the stand-in order server: the order overview and its
    // voucher, the PayPal and card payment pages, the free (invoice) order with its upload, the
    // confirmation. Each server is fresh, so the first order it opens is 100001, the next 100002.
    public class CheckoutTests
    {
        /// <summary>
        /// From a fresh phone: a card with a gallery video (clip.mp4) and one without in the cart, a
        /// new user registered and logged in, the offer fetched for PayPal: the order overview.
        /// </summary>
        static string ToOrderOverview(Phone phone)
        {
            // The clip is only a text file named clip.mp4 next to the photo in the Pictures
            // folder, so the gallery can list it under Videos. Its content "video" is compared
            // after the upload.
            var photo = PostcardTests.MakePhoto(phone, "video-card.jpg", SKColors.Navy);
            File.WriteAllText(Clip(phone), "video");
            // A fresh phone can open on the intro carousel, which has to be skipped first.
            if (phone.Run("show").Contains("[IntroCaruselPage]"))
            {
                Do(phone, "tap", "ÜBERSPRINGEN");
            }
            Do(phone, "tap", "Neue Foto Postkarte");
            Do(phone, "tap", "1er Foto");
            // Taps the first empty photo box. "Fotos" then the file name pick the photo from the
            // gallery.
            Do(phone, "tap", "ImageBoxEmpty.png");
            phone.Run("Fotos");
            phone.Run(photo);
            // Turning the first off switch on comes before the video is picked: "Videos" then
            // "clip.mp4" choose the gallery clip, and "ok" answers the prompt that follows.
            Do(phone, "toggle", "switch: off");
            phone.Run("Videos");
            phone.Run("clip.mp4");
            phone.Run("ok");
            Do(phone, "tap", "toolbar: done.png");
            Do(phone, "type", "editor:", "Mit Video");
            Do(phone, "tap", "toolbar: done.png");
            // The receiver's address, typed into each entry found by its placeholder.
            foreach (var field in new[] { "(Name)|Max Muster", "(Straße)|Weg 2", "(PLZ)|80331", "(Stadt)|München" })
            {
                Do(phone, "type", field.Split('|')[0], field.Split('|')[1]);
            }
            Do(phone, "tap", "toolbar: done.png");
            // Done on the preview puts the card in the cart. Every alert after it is answered with
            // "ok" until a screen without one shows.
            for (var screen = Do(phone, "tap", "toolbar: done.png"); screen.Contains("-- any line answers");)
            {
                screen = phone.Run("ok");
            }
            // A second card, without a video, is added. The cart then holds 1.99 + 0.99 + 1.99 =
            // 4.97 €, the total the tests expect.
            PostcardTests.MakeCardInCart(phone);
            AccountTests.RegisterAndLogin(phone);
            var overview = Do(phone, "tap", "DATEN ÜBERTRAGEN");
            Assert.Contains("[OrderOverviewPage]", overview);
            return overview;
        }

        /// <summary>The command on the first element whose line holds the text; returns what is shown.</summary>
        static string Do(Phone phone, string command, string text, string rest = null)
        {
            phone.Run("show");
            // Builds commands such as "type 7 Mit Video". The element number comes from the screen
            // just shown, and rest follows it.
            return phone.Run(command + " " + phone.Number(text) + (rest == null ? "" : " " + rest));
        }

        static string Clip(Phone phone)
        {
            return Path.Combine(phone.DataFolder, "Pictures", "clip.mp4");
        }

        static string Redeem(Phone phone, string code)
        {
            Do(phone, "type", "(Gutscheincode)", code);
            return Do(phone, "tap", "GUTSCHEIN EINLÖSEN");
        }

        /// <summary>Confirms terms and privacy and taps Pay.</summary>
        static string Pay(Phone phone)
        {
            // As on the register page, each toggle of the first off switch turns on the next
            // consent switch, so both are on.
            Do(phone, "toggle", "switch: off");
            Do(phone, "toggle", "switch: off");
            return Do(phone, "tap", "JETZT KAUFEN");
        }

        static string Total(string screen)
        {
            // The total is the first label ending in "€*"; "label: 4.97  €*" gives "4.97". A
            // screen without such a label gives an empty string.
            return Regex.Match(screen, @"label: (\S+) +€\*").Groups[1].Value;
        }

        static string Text(Phone phone, string key)
        {
            // The expected message is looked up in the app's own tables on the UI thread, so the
            // assertions follow its texts rather than fixed wording.
            return phone.OnUi(() => TranslationTables.Translate(key));
        }

        static JObject Order(ServerProcess server, string id)
        {
            // The server's test endpoint returns the stored order as JSON, with State,
            // InvoiceNumber, Total, Files and Videos.
            return JObject.Parse(server.Call("GET", "test/order?id=" + id));
        }

        [Fact]
        public void TheOverviewNeedsTermsAndPrivacyAndShowsARedeemedVoucherAsANegativeLineUntilRemoved()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                var screen = ToOrderOverview(phone);
                Assert.Contains("label: 1 Video-Hosting", screen);
                Assert.Equal("4.97", Total(screen));

                // With the consent switches still off, the order is not paid and the terms alert
                // shows.
                Assert.Contains(Text(phone, "MsgAlertNoAGBConfirmed"), Do(phone, "tap", "JETZT KAUFEN"));
                phone.Run("ok");
                screen = Redeem(phone, "EINEURO");
                // EINEURO adds a −1.00 € line: 4.97 − 1.00 = 3.97.
                Assert.Contains("label: 1 Gutschein EINEURO", screen);
                Assert.Contains("label: -1.00 ", screen);
                Assert.Equal("3.97", Total(screen));

                Assert.Contains(Text(phone, "MsgAlertVoucherError_4023"), Redeem(phone, "UNBEKANNT"));
                // A refused code leaves the total as it was.
                Assert.Equal("3.97", Total(phone.Run("ok")));

                // X removes the redeemed voucher. Redeeming again with nothing new brings back the
                // full 4.97.
                Do(phone, "tap", "button: X");
                screen = Do(phone, "tap", "GUTSCHEIN EINLÖSEN");
                Assert.DoesNotContain("Gutschein EINEURO", screen);
                Assert.Equal("4.97", Total(screen));
            }
        }

        [Fact]
        public void PayPalAndCardPagesEndUnpaidWithThePaymentErrorAndTheOrderStaysOpen()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                ToOrderOverview(phone);
                var screen = Pay(phone);
                Assert.Contains("[PayPalPaymentPage] (modal)", screen);
                // The PayPal page loads the server's pay/ address in the web view, and cancelling
                // there gives the PayPal error.
                Assert.Contains("web: " + server.BaseUrl + "pay/", screen);
                Assert.Contains(Text(phone, "MsgPayPalDisplayErrorText"), Do(phone, "tap", "link: Abbrechen"));
                Assert.Contains("[OrderOverviewPage]", phone.Run("ok"));
                // The first order this fresh server opened is 100001, and it stays open after the
                // cancelled payment.
                Assert.Equal("open", (string)Order(server, "100001")["State"]);

                phone.Run("back");
                phone.Run("back");
                Do(phone, "toggle", "switch: off");
                // Sending the data again opens a second order, 100002. Turning the switch on
                // before it leads the next payment to the card page.
                Do(phone, "tap", "DATEN ÜBERTRAGEN");
                // A refused code does not stay in the order (else the server refuses the order XML).
                Redeem(phone, "UNBEKANNT");
                phone.Run("ok");
                Assert.Contains("[WebCreditCardPaymentPage] (modal)", Pay(phone));
                Assert.Contains(Text(phone, "MsgWebCreditCardDisplayErrorText"), Do(phone, "tap", "link: Abbrechen"));
                phone.Run("ok");
                var order = Order(server, "100002");
                Assert.NotEqual("closed", (string)order["State"]);
                // No file is uploaded to an order that was not paid.
                Assert.Empty(order["Files"]);

                // The open order takes a voucher that covers it: the changed order XML is sent again.
                Redeem(phone, "FREIKARTE");
                // Once the voucher covers the total, "JETZT KAUFEN" goes straight to the
                // confirmation and the server closes the order.
                Assert.Contains("[ConfirmationPage]", Do(phone, "tap", "JETZT KAUFEN"));
                Assert.Equal("closed", (string)Order(server, "100002")["State"]);
            }
        }

        [Fact]
        public void AnOrderAVoucherCoversIsUploadedWithItsVideoQrCodeClosedConfirmedAndEmptiesCartAndDrafts()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                ToOrderOverview(phone);
                // FREIKARTE is worth more than 4.97, so the total falls to 0.00.
                Assert.Equal("0.00", Total(Redeem(phone, "FREIKARTE")));
                Assert.Contains("[ConfirmationPage]", Pay(phone));

                var order = Order(server, "100001");
                Assert.Equal("closed", (string)order["State"]);
                Assert.StartsWith("R", (string)order["InvoiceNumber"]);
                // Front and back of each card are uploaded in cart order: the video card first,
                // then the plain one.
                Assert.Equal(new[] { "front1.jpg", "back1.jpg", "front2.jpg", "back2.jpg" }, order["Files"].Select(f => (string)f["Name"]));
                var video = (string)Assert.Single(order["Videos"]);
                using (var web = new WebClient())
                {
                    Assert.Equal("video", web.DownloadString(server.BaseUrl + "files/" + video));
                    // The back of the video card carries a QR code of the landing page address
                    // followed by "/?" and the video's name on the server.
                    Assert.Equal(Definitions.AppLandingPageUrl + "/?" + video, QrCode(web.DownloadData(server.BaseUrl + "test/file?order=100001&name=back1.jpg")));
                }

                var screen = Do(phone, "tap", "button: WEITERE POSTKARTEN");
                Assert.Contains("[StartPage]", screen);
                Assert.Contains("tab: POSTKARTE (selected)", screen);
                // After the order, both the cart and the drafts are empty.
                Assert.Contains("Dein Warenkorb ist noch leer.", Do(phone, "tap", "tab: WARENKORB"));
                Assert.Contains("Du hast noch keine Foto Postkarte gestaltet.", Do(phone, "tap", "tab: ENTWÜRFE"));
                Assert.True(File.Exists(Clip(phone)), "the gallery original stays");
                // The app's copies in Movies and its rendered side images in Documents are
                // removed, while the gallery clip stays.
                Assert.Empty(Directory.GetFiles(Path.Combine(phone.DataFolder, "Movies")));
                Assert.Empty(Directory.GetFiles(Path.Combine(phone.DataFolder, "Documents"), "*SideImage.jpg"));
            }
        }

        [Fact]
        public void APayPalPaymentTheServerMarksPaidCompletesTheOrderWithTheTokenOfTheResultAddress()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                ToOrderOverview(phone);
                // The transaction id is the last segment of the pay/ address shown in the web
                // view. test/pay marks it paid on the server.
                var tx = Regex.Match(Pay(phone), @"web: \S+/pay/(\w+)").Groups[1].Value;
                server.Call("POST", "test/pay?tx=" + tx);
                Assert.Contains("Bezahlt.", Do(phone, "tap", "link: Zahlungsstand prüfen"));
                Assert.Contains("[ConfirmationPage]", Do(phone, "tap", "link: Zurück zum Shop"));

                var order = Order(server, "100001");
                Assert.Equal("closed", (string)order["State"]);
                // The server keeps the total in cents: 4.97 € is 497.
                Assert.Equal(497, (int)order["Total"]);
                Assert.Equal(4, order["Files"].Count());
            }
        }

        [Fact]
        public async Task TheOrderXmlHasALinePerCardAndVideoFilesPerSideTheWholeTotalAndThePaymentMethodByTotal()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                await LogIn(phone);
                // Two cards, the first with a video. The order XML therefore has card 1, a video
                // hosting line and card 2 at position 3, and the file positions run 1 to 4 over
                // front and back of each card.
                var order = OrderXml(Offer(phone, "PaypalExpress", true, false)).order;

                Assert.Equal(new[] { "1 postcard_148x105 onlyweb 199 1front 2back", "2 video_hosting upload 99", "3 postcard_148x105 onlyweb 199 3front 4back" },
                    order.order_lines.Select(l => string.Join(" ", new object[] { l.position, l.product_id.ID, l.type, l.price.amount }
                        .Concat((l.files ?? new namedID[0]).Select(f => f.ID + f.name)))));
                Assert.Equal(new[] { "1 front1.jpg", "2 back1.jpg", "3 front2.jpg", "4 back2.jpg" }, order.files.Select(f => f.position + " " + f.filename));
                Assert.Equal(497, order.price.amount);
                Assert.Equal(orderTypePaymentMethod.paypalexpress, order.payment.method);
                // Before payment the PayPal token in the order XML is the fixed "***preorder***".
                Assert.Equal("***preorder***", Assert.IsType<orderTypePaymentDetailsPaypal>(order.payment.details.Item).token);
                // 8.06 and more is a regular PayPal payment: three cards with videos make 8.94.
                Assert.Equal(orderTypePaymentMethod.paypalexpressregular, OrderXml(Offer(phone, "PaypalExpress", true, true, true)).order.payment.method);
                Assert.Equal(orderTypePaymentMethod.webcreditcard, OrderXml(Offer(phone, "WebCreditCard", false)).order.payment.method);
                // Five cards make 9.95 €, sent as 995 cents, not cut to 994.
                Assert.Equal(995, OrderXml(Offer(phone, "PaypalExpress", false, false, false, false, false)).order.price.amount);
            }
        }

        [Fact]
        public async Task AVoucherIsTheSumOfTheNegativeLinesSetsTotalAndTaxAndOnlyAnAcceptedCodeStaysInTheOrder()
        {
            using (var server = new ServerProcess())
            using (var phone = TestFolders.StartPhone(server.Port))
            {
                await LogIn(phone);
                var model = Offer(phone, "PaypalExpress", true, false);

                // The four values are voucher, total, tax and net. 3.97 / 1.19 = 3.336 gives 3.34
                // net, and the tax is 3.97 − 3.34 = 0.63.
                Assert.Equal(new[] { "-1.00 €", "3.97 €", "0.63 €", "3.34 €" }, Redeem(phone, model, "EINEURO"));
                // GESPERRT is refused. The earlier voucher and the amounts stay, and only EINEURO
                // remains in the order XML.
                Assert.Equal(new[] { "-1.00 €", "3.97 €", "0.63 €", "3.34 €" }, Redeem(phone, model, "GESPERRT"));
                Assert.Equal(new[] { "EINEURO" }, OrderXml(model).order.vouchers);
                // A voucher worth more than the order takes the whole total.
                Assert.Equal(new[] { "-4.97 €", "0.00 €", "0.00 €", "0.00 €" }, Redeem(phone, model, "FREIKARTE"));
            }
        }

        /// <summary>Registers a user through the REST API and logs it in, as the login page does.</summary>
        static async Task LogIn(Phone phone)
        {
            // Skips the intro. The REST client must get and activate a session before it can
            // register.
            Do(phone, "tap", "ÜBERSPRINGEN");
            var rest = new RESTServiceClient();
            Assert.True(await rest.GetSession() && await rest.ActivateSession());
            Assert.Equal("ok", await rest.Register(new REST_RegisterUser
            {
                Login = "erika.muster", Password = "geheim1", Ecom_ShipTo_Postal_Name_Prefix = "Frau", Ecom_ShipTo_Postal_Name_First = "Erika",
                Ecom_ShipTo_Postal_Name_Last = "Muster", Ecom_ShipTo_Postal_Street_Line1 = "Hauptstr. 1", Ecom_ShipTo_Postal_PostalCode = "10115",
                Ecom_ShipTo_Postal_City = "Berlin", Ecom_ShipTo_Postal_CountryCode = "DEU", Ecom_ShipTo_Online_Email = "erika@example.org", Birthday = "01.02.1990"
            }));
            // The app's static login is set directly, as the login page would set it, so the
            // upload page can build the order for this user.
            App.LoginUser = await rest.GetUser("erika.muster", "geheim1");
            App.LoginUserPwd = "geheim1";
        }

        /// <summary>
        /// Puts 1.99 € cards in the cart (true: with a 0.99 € video) and starts the upload page as the
        /// order page does; returns the model of the order overview that follows.
        /// </summary>
        static OrderOverviewPageModel Offer(Phone phone, string paymentType, params bool[] videos)
        {
            phone.OnUi(() =>
            {
                var db = FreshIOC.Container.Resolve<IDatabase>();
                // Replaces the cart with one 1.99 € item per argument. Each item's Date is a fresh
                // GUID and serves as the key suffix under which its video ("clip.mp4", or "" for
                // none) is saved for template 1001.
                App.ShoppingCartList = videos.Select(video =>
                {
                    var item = new ShoppingCartItem { ID = Guid.NewGuid().ToString(), Nr = "1001", Date = Guid.NewGuid().ToString("N"), ItemSumEuroValue = 1.99, ExtraSumEuroValue = video ? 0.99 : 0 };
                    db.SaveDBValue("TemplateData_Video_TID1001#" + item.Date, video ? "clip.mp4" : "");
                    return item;
                }).ToList();
                ((FreshBasePageModel)Top().BindingContext).CoreMethods.PushPageModel<UploadDataPageModel>(paymentType, false, true);
            });
            phone.Run("show");
            // Expects the order overview on top once the screen has been shown. The cast throws if
            // another page is there.
            return phone.OnUi(() => (OrderOverviewPageModel)Top().BindingContext);
        }

        static Page Top()
        {
            // The main page is a TabbedPage whose current tab is a NavigationPage; its current
            // page is the top of that tab's stack. Any other structure throws an
            // InvalidCastException.
            return ((NavigationPage)((TabbedPage)Application.Current.MainPage).CurrentPage).CurrentPage;
        }

        /// <summary>Redeems the code on the overview's model; returns voucher, total, tax and net.</summary>
        static string[] Redeem(Phone phone, OrderOverviewPageModel model, string code)
        {
            phone.OnUi(() =>
            {
                // Sets the code and runs the redeem command on the UI thread, as typing the code
                // and tapping the button would.
                model.VoucherCode = code;
                model.RedeemVoucherCommand.Execute(null);
            });
            // A refused code shows an alert, answered here, so the values read next are the ones
            // after it.
            if (phone.Run("show").Contains("-- any line answers"))
            {
                phone.Run("ok");
            }
            return phone.OnUi(() => new[] { model.VoucherEuro, model.SumEuro, model.TaxEuro, model.AllItemsEuro });
        }

        /// <summary>The order XML that the upload page built and handed to the overview.</summary>
        static gallavo_order_xml OrderXml(OrderOverviewPageModel model)
        {
            // Reads the model's private orderxml field by reflection. If the field is renamed,
            // GetField gives null and this throws.
            return (gallavo_order_xml)typeof(OrderOverviewPageModel).GetField("orderxml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
        }

        static string QrCode(byte[] jpeg)
        {
            using (var bitmap = SKBitmap.Decode(jpeg).Copy(SKColorType.Bgra8888))
            {
                var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                // Null when no code is found in the picture.
                return new BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode(source)?.Text;
            }
        }
    }
}
