/*
 * Turns the shopping cart into a print order and asks the remote print service for a price offer.
 * Init stores the payment type and runs StartUploadDataCommand at once. The command reads each
 * item's front, back and video keys from the database, checks for internet, and then awaits
 * StartGallavoCommunication_GetOffer. On a worker thread, that method opens a session, moves the
 * service endpoint to the host it returns, authorises, builds the order XML with one line per item
 * and per video extra, and requests the offer. The session, order, offer and PayPal price are kept
 * in fields and passed to the order overview page on success; on failure progress is reset and the
 * page is popped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using AppStandard.Helper;
using AppStandard.Interfaces;
using AppStandard.Model;
using AppStandard.Model.InvoiceXml;
using AppStandard.Model.GallavoOrderXml;
using AppStandard.Model.GallavoService;
using Acr.UserDialogs;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Page model that gathers the cart's image and video keys, asks the print service for a price
    /// offer and, on success, passes the session, order XML and offer on to the order overview
    /// page.
    /// </summary>
    public class UploadDataPageModel : FreshBasePageModel
    {
        private IUserDialogs userDialogService;
        protected IDatabase databaseService;
        public ILocalFileSystem localFileSystem;
        private IVideoUploadService videoUploadService;
        /// <summary>
        /// Set to false in the constructor and in the command's general error handler.
        /// </summary>
        bool UploadSuccess;
        /// <summary>
        /// Reply of openSession. Its ID is the status code and its name begins with the platform
        /// host. It is passed on to the order overview page.
        /// </summary>
        private NamedID openSessionResponse;
        /// <summary>
        /// Built inside the worker on every run and handed to the order overview page together with
        /// the offer.
        /// </summary>
        private gallavo_order_xml orderxml;
        /// <summary>
        /// Filled through an out parameter of getOffer, logged as the full price and passed on.
        /// </summary>
        private int PTSOfferPriceForPayPal;
        /// <summary>
        /// Set only in Init. It selects the payment block of the order XML.
        /// </summary>
        private string paymentType;
        /// <summary>
        /// Parsed from the offer XML that getOffer returns.
        /// </summary>
        private invoice offer;
        private double currentProgress;
        public double CurrentProgress
        {
            get { return currentProgress; }
            // Progress moves from 0 to 1 in fixed steps during the worker run and goes back to 0
            // on failure. Each write raises change notification, including writes made from the
            // worker thread.
            set
            {
                currentProgress = value;
                RaisePropertyChanged("CurrentProgress");
            }
        }
        public Command StartUploadDataCommand
        {
            get
            {
                // Each read of this property builds a new Command, so the upload starts only when
                // Init calls Execute on it.
                return new Command(async () =>
                {
                    try
                    {
                        // Filled with one front and one back value per item. Only
                        // uploadVideoPathList is handed to the offer request below.
                        var imageViewDataList = new List<string>();
                        var uploadVideoPathList = new List<string>();
                        // Every cart item adds exactly two image entries and one video entry, even
                        // when the database value is empty. The offer builder indexes the video
                        // list by item position and depends on that.
                        foreach (var shoppingCartItem in App.ShoppingCartList)
                        {
                            // A failed read for one item stops the upload through the handler
                            // below, so no list is left out of step with the cart order.
                            try
                            {
                                //Bilder Upload Liste
                                var cropper_DataKeyFront = "TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date + "_FrontSideImage";
                                // Keys combine item number and date. For example, item 3 with date
                                // value D reads the key "TID3#D_FrontSideImage", and the back side
                                // uses the same key with "_BackSideImage".
                                var cropper_DataFrontString = databaseService.ReadDBValue(cropper_DataKeyFront);
                                imageViewDataList.Add(cropper_DataFrontString);

                                var cropper_DataKeyBack = "TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date + "_BackSideImage";
                                var cropper_DataBackString = databaseService.ReadDBValue(cropper_DataKeyBack);
                                imageViewDataList.Add(cropper_DataBackString);

                                //Video Upload Liste
                                var cropperMovieDataKey = "TemplateData_Video_" + "TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date;
                                // The video key puts a prefix in front of the same TID part, so it
                                // never collides with the image keys.
                                var cropperMovieDataString = databaseService.ReadDBValue(cropperMovieDataKey);
                                uploadVideoPathList.Add(cropperMovieDataString);

                            }
                            catch (Exception exp)
                            {
                                Crashes.TrackError(exp);
                                // The rethrow keeps the original stack. The outer handler then
                                // shows the upload error and pops the page.
                                throw;
                            }
                        }
                        // Connectivity is checked only after all database reads, so a read failure
                        // is reported as an upload error even when the device is offline.
                        if (Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                        {
                            // A null result means the connection was lost, and the user has
                            // already been alerted inside the worker. False means the service
                            // rejected the request or the payment type was unknown.
                            bool? isAllSuccessful = await StartGallavoCommunication_GetOffer(uploadVideoPathList);
                            if (isAllSuccessful != null)
                            {
                                if (isAllSuccessful == true)
                                {
                                    // Every value comes from a field the worker has just filled.
                                    // sessionID is the out value of openSession.
                                    var parameter = new PTSUploadPageParameter
                                    {
                                        sessionID = this.sessionID,
                                        openSessionResponse = this.openSessionResponse,
                                        orderxml = this.orderxml,
                                        PTSOfferPriceForPayPal = this.PTSOfferPriceForPayPal,
                                        paymentType = this.paymentType,
                                        offer = this.offer
                                    };

                                    // Returning here keeps the failure handling below from popping
                                    // this page after the push.
                                    await CoreMethods.PushPageModel<OrderOverviewPageModel>(parameter, false, true);
                                    return;
                                }
                            }
                            // Reached on false or null. The error alert is shown only for false,
                            // so a lost connection does not produce two dialogs before the page is
                            // popped.
                            CurrentProgress = 0;
                            if (isAllSuccessful != null)
                            {
                                CurrentProgress = 0;
                                await userDialogService.AlertAsync(new AlertConfig()
                                {
                                    Message = TranslationTables.Translate("MsgUploadError"),
                                    OkText = TranslationTables.Translate("AddressNotFilledMsgOK")
                                });
                            }
                            // The page is popped for both a false and a null result.
                            await CoreMethods.PopPageModel(false, true);
                        }
                        else
                        {
                            // In the offline case no service call happens, and progress keeps its
                            // current value.
                            await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertInternetError"), TranslationTables.Translate("MsgAlertInternetTitle"), "OK");
                            await CoreMethods.PopPageModel(false, true);
                        }

                    }
                    catch (Exception exp)
                    {
                        // Catches the rethrown database read errors and any non-network exception
                        // that the worker rethrows.
                        Crashes.TrackError(exp);
                        UploadSuccess = false;
                        CurrentProgress = 0;
                        await userDialogService.AlertAsync(new AlertConfig()
                        {
                            Message = TranslationTables.Translate("MsgUploadError"),
                            OkText = TranslationTables.Translate("AddressNotFilledMsgOK")
                        });
                        await CoreMethods.PopPageModel(false, true);
                    }
                });
            }
        }

        public Command ShowConfirmationCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await CoreMethods.PushPageModel<ConfirmationPageModel>(null, false, true);
                });
            }
        }

        /// <summary>
        /// Filled through the out parameter of openSession and reused for authorisation, the order
        /// XML and getOffer. It stays empty until the first session is opened.
        /// </summary>
        string sessionID = String.Empty;

        public UploadDataPageModel(IUserDialogs userDialogs, IDatabase databaseService, ILocalFileSystem localFileSystem, IVideoUploadService videoUploadService)
        {
            userDialogService = userDialogs;
            this.databaseService = databaseService;
            this.localFileSystem = localFileSystem;
            this.videoUploadService = videoUploadService;
            // Start state is no success and zero progress, so a new page shows an empty bar.
            this.UploadSuccess = false;
            CurrentProgress = 0;
        }

        /// <summary>
        /// Runs the blocking service calls on a worker thread behind a loading dialog. The result
        /// is true when an offer was received, false on a service error or an unknown payment type,
        /// and null when the network failed.
        /// </summary>
        private async Task<bool?> StartGallavoCommunication_GetOffer(List<string> uploadVideoPathList)
        {
            // The getOffer call can take a long time, because the service checks the order first
            // and only then returns the offer.
            bool? NoError = true; // von langer Dauer, weil Gallavo erst prüfen muss, dann erst liefert er das Angebot zurück
            // Task.Run receives a Func<bool>, and its return value is ignored. The outcome comes
            // back only through NoError, which the lambda sets before each early return.
            await Task.Run(() =>
            {
                try
                {
                    // The using block disposes the loading dialog as the code leaves it, whether
                    // by return or by exception. This closes the dialog before the catch below
                    // shows a connection-lost alert.
                    using (var ProgressDialog = userDialogService.Loading(TranslationTables.Translate("UploadToGallavoServerGetOffer")))
                    {
                        CurrentProgress = 0;
                        System.Console.WriteLine("Start Gallavo communication for getOffer...");
                        // Identifies the client program and protocol to the service. openSession
                        // takes it by ref, so the call may replace its contents.
                        AppStandard.Model.GallavoService.Program program = new AppStandard.Model.GallavoService.Program { client = new AppStandard.Model.GallavoService.NamedID { ID = Definitions.CLIENT_ID, name = Definitions.CLIENT_NAME }, version = new AppStandard.Model.GallavoService.NamedID { ID = Definitions.program_version_ID, name = "" }, protocol = new AppStandard.Model.GallavoService.NamedID { ID = Definitions.program_protocol_ID, name = "" } };
                        // Besides the status reply, openSession gives back the session ID. The
                        // checksum, checksum method and signature outputs are not used afterwards.
                        // The service ID is fixed to "image", and the customer and key account
                        // come from Definitions.
                        openSessionResponse = App.GallavoService.openSession(ref program, new AppStandard.Model.GallavoService.NamedID { ID = "", name = "" }, new AppStandard.Model.GallavoService.NamedID { ID = "", name = "" }, new AppStandard.Model.GallavoService.NamedID { ID = "image", name = "" }, new AppStandard.Model.GallavoService.NamedID { ID = Definitions.CUSTOMER_ID, name = Definitions.CUSTOMER_NAME }, new AppStandard.Model.GallavoService.NamedID { ID = Definitions.OPENSESSION_KEYACCOUNT_ID, name = Definitions.OPENSESSION_KEYACCOUNT_NAME }, Definitions.vendor_language, Definitions.vendor_country, "", 0, "", 60, false, out sessionID, out string checksum, out string checksumMethod, out string signature);

                        // openSession reports success with the code 5001, while the later calls
                        // use 0. Any other code aborts before the endpoint is changed.
                        if (!openSessionResponse.ID.Equals("5001"))
                        {
                            Console.WriteLine("Fehler bei Gallavo Service openSession: " + openSessionResponse.ID + " - " + openSessionResponse.name);
                            NoError = false;
                            return false;
                        }

                        // The reply's name begins with the platform host, followed by a space. All
                        // later calls in this session go to that host on the same endpoint path.
                        var plattformUrl = openSessionResponse.name.Split(' ')[0];
                        var oldHost = new Uri(App.GallavoService.GetEndpointUrl()).Host;
                        var newURL = App.GallavoService.GetEndpointUrl().Replace(oldHost, plattformUrl);
                        // The endpoint is updated on the app-wide App.GallavoService object, which
                        // every following call in this method uses.
                        App.GallavoService.UpdateEndpointUrl(newURL);

                        Console.WriteLine("Gallavo Session created...");
                        CurrentProgress = .1;

                        // Authorisation must come after the endpoint switch, so that it reaches
                        // the platform host that owns the session.
                        AppStandard.Model.GallavoService.NamedID response = App.GallavoService.authorizeSession(this.sessionID, App.LoginUser.Content["Login"], App.LoginUserPwd);
                        // For this call and for getOffer, status "0" means success.
                        if (!response.ID.Equals("0"))
                        {
                            Console.WriteLine("Fehler bei Gallavo Service AuthorizeSession: " + response.ID + " - " + response.name);
                            NoError = false;
                            return false;
                        }
                        Console.WriteLine("Gallavo Service login successfull...");
                        CurrentProgress = .2;

                        // OrderXML vorbereiten
                        orderxml = new gallavo_order_xml();

                        // A new order object is built on every run, so a later attempt never
                        // carries over lines from an earlier one.
                        orderxml.protocol_version = new namedID { ID = Definitions.protocol_versionID, name = "manual" };

                        // Exactly one received node, at position 1, describes the sending program,
                        // device, vendor and session.
                        orderxml.received = new nodeType[1];
                        orderxml.received[0] = new nodeType { position = 1 };
                        // Device fields are cut to at most 20 characters. For example, a platform
                        // string of 25 characters keeps only its first 20.
                        orderxml.received[0].program = new nodeTypeProgram { client = new namedID { ID = Definitions.program_client_ID, name = Definitions.program_name }, version = new namedID { ID = AppInfo.VersionString, name = "" }, platform = new namedID { ID = LimitStringLength(DeviceInfo.Platform + " " + DeviceInfo.VersionString, 20), name = "" }, distribution = new namedID { ID = LimitStringLength(DeviceInfo.Manufacturer, 20), name = "" }, sub_distribution = new namedID { ID = LimitStringLength(DeviceInfo.Model, 20), name = "" }, protocol_version = new namedID { ID = Definitions.protocol_versionID, name = "" } };
                        orderxml.received[0].transfer_type = new namedID { ID = "soap", name = "SOAP" };
                        orderxml.received[0].vendor = new vendorType { customer = new namedID { ID = Definitions.vendor_customer_ID, name = "" }, keyaccount = new namedID { ID = Definitions.vendor_keyaccount_ID, name = "" }, language = Definitions.vendor_language, country = Definitions.vendor_country };
                        // Local time is written as 14 digits with no time zone.
                        orderxml.received[0].received_timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        orderxml.received[0].computer = new namedID { ID = "", name = "" };
                        // The IP address comes from a platform service registered with
                        // DependencyService.
                        orderxml.received[0].ip = new namedID { ID = DependencyService.Get<AppStandard.Interfaces.IIpAddressManager>().GetIpAddress(), name = "" };
                        // Ties the order to the session opened above.
                        orderxml.received[0].session_id = this.sessionID;

                        // The order is sent with type test and service image. The buyer and the
                        // single mail delivery both take the login's shipping address. Only the
                        // company field is checked with ContainsKey, so a missing key for any
                        // other field fails while indexing and reaches the command's error
                        // handler. The country code is upper-cased before "GER" is replaced, so
                        // "ger" becomes "DEU".
                        orderxml.order = new orderType
                        {
                            properties = new orderTypeProperties
                            {
                                type = orderTypePropertiesType.test,
                                service = orderTypePropertiesService.image,
                                created_timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmss"),
                                priority = 5,        //Default
                                prioritySpecified = true,
                                quality = 5,         //Default
                                qualitySpecified = true,
                                inputchannel = Definitions.properties_inputchannel
                            },
                            vendor = new vendorType()
                            {
                                customer = new namedID { ID = Definitions.vendor_customer_ID, name = "" },
                                keyaccount = new namedID { ID = Definitions.vendor_keyaccount_ID, name = "" },
                                language = Definitions.vendor_language,
                                country = Definitions.vendor_country
                            },
                            attributes = new orderTypeAttributes()
                            {
                                optimize = true,
                                optimizeSpecified = true
                            },
                            buyer = new addressType()
                            {
                                user = new namedID
                                {
                                    ID = App.LoginUser.Content["UserID"],
                                    name = App.LoginUser.Content["Login"],
                                },
                                account = new accountType()
                                {
                                    login = App.LoginUser.Content["Login"],
                                    password = new accountTypePassword()
                                    {
                                        ItemElementName = ItemChoiceType.password_clear,
                                        Item = "XXXXXXX"
                                    }
                                },
                                title = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_Prefix"],
                                firstname = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_First"],
                                lastname = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_Last"],
                                company1 = App.LoginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Company1") ? App.LoginUser.Content["Ecom_ShipTo_Postal_Street_Company1"] : "",
                                street = App.LoginUser.Content["Ecom_ShipTo_Postal_Street_Line1"],
                                zip = App.LoginUser.Content["Ecom_ShipTo_Postal_PostalCode"],
                                city = App.LoginUser.Content["Ecom_ShipTo_Postal_City"],
                                country = App.LoginUser.Content["Ecom_ShipTo_Postal_CountryCode"].ToUpper().Replace("GER", "DEU"),
                                email = App.LoginUser.Content["Ecom_ShipTo_Online_Email"]
                            },
                            deliveries = new orderTypeDelivery[1]
                            {
                        new orderTypeDelivery {
                            // The mail recipient repeats the buyer's postal address without user,
                            // account or email.
                            Item = new orderTypeDeliveryMail()
                            {
                                recipient = new addressType {
                                    title = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_Prefix"],
                                    firstname = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_First"],
                                    lastname = App.LoginUser.Content["Ecom_ShipTo_Postal_Name_Last"],
                                    company1 = App.LoginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Company1") ? App.LoginUser.Content["Ecom_ShipTo_Postal_Street_Company1"] : "",
                                    street = App.LoginUser.Content["Ecom_ShipTo_Postal_Street_Line1"],
                                    zip = App.LoginUser.Content["Ecom_ShipTo_Postal_PostalCode"],
                                    city = App.LoginUser.Content["Ecom_ShipTo_Postal_City"],
                                    country = App.LoginUser.Content["Ecom_ShipTo_Postal_CountryCode"].ToUpper().Replace("GER", "DEU")
                                }
                            }
                        }
                            }
                        };
                        CurrentProgress = .3;

                        // ichGestalte PTS- Werte
                        List<orderTypeOrder_line> orderLineList = new List<orderTypeOrder_line>();
                        List<orderTypeFile> fileList = new List<orderTypeFile>();
                        // positionCounter starts at 1 and counts order lines. itemCounter starts
                        // at 0 and numbers the files.
                        int positionCounter = 1;
                        int itemCounter = 0;
                        int videoCounter = 0;
                        // Line positions and file positions are numbered separately. File
                        // positions are always 2n+1 for the front and 2n+2 for the back of item n,
                        // counted from 0. Line positions go up by one for every line, including
                        // video lines.
                        foreach (var shoppingCartItem in App.ShoppingCartList)
                        {
                            double vatAmount = 0;
                            double sumWithVat = 0;

                            // The gross item sum is rounded to cents before the VAT share is
                            // derived from it.
                            sumWithVat = Math.Round(shoppingCartItem.ItemSumEuroValue, 2);
                            // The VAT share is taken out of a gross price. For example, with a
                            // rate of 19 and a gross of 11.90, the net is 10.00 and the result is
                            // 1.90, sent as 190 cents.
                            vatAmount = Math.Round(sumWithVat - sumWithVat / (100 + Definitions.MwStValue) * 100.0, 2);

                            orderLineList.Add(new orderTypeOrder_line
                            {
                                product_id = new namedID { ID = Definitions.orderTypeOrder_line_product_id, name = Definitions.orderTypeOrder_line_product_name },
                                type = orderTypeOrder_lineType.onlyweb,
                                is_purchasable = true,
                                quantity = 1,
                                quality = 5,
                                qualitySpecified = true,
                                files = new namedID[2] { new namedID { ID = ((itemCounter * 2) + 1).ToString(), name = "front" }, new namedID { ID = ((itemCounter * 2) + 2).ToString(), name = "back" } },
                                price = new priceType
                                {
                                    amount = (int)Math.Round(sumWithVat * 100),
                                    amountSpecified = true,
                                    vatpercent = Definitions.MwStValue * 100,
                                    vatpercentSpecified = true,
                                    vatamount = (int)Math.Round(vatAmount * 100),
                                    vatamountSpecified = true,
                                    currency = TranslationTables.Translate("PayPalCurrency")
                                },
                                position = positionCounter
                            }
                            );

                            // ichGestalte PTS-Dateien hinzufügen
                            fileList.Add(new orderTypeFile
                            {
                                position = itemCounter * 2 + 1,
                                filename = "front" + (itemCounter + 1) + ".jpg",
                                type = orderTypeFileType.image,
                                format = orderTypeFileFormat.jpg,
                                original_name = "front" + (itemCounter + 1) + ".jpg",
                                bytes = 0,
                                bytesSpecified = true,
                                original_bytes = 0,
                                height = 0,
                                heightSpecified = true,
                                width = 0,
                                widthSpecified = true
                            });

                            // The back file takes the position right after the front file and uses
                            // the same 1-based number in its name. For example, item index 1 gives
                            // front2.jpg at position 3 and back2.jpg at position 4. Sizes are sent
                            // as 0.
                            fileList.Add(new orderTypeFile
                            {
                                position = itemCounter * 2 + 2,
                                filename = "back" + (itemCounter + 1) + ".jpg",
                                type = orderTypeFileType.image,
                                format = orderTypeFileFormat.jpg,
                                original_name = "back" + (itemCounter + 1) + ".jpg",
                                bytes = 0,
                                bytesSpecified = true,
                                original_bytes = 0,
                                height = 0,
                                heightSpecified = true,
                                width = 0,
                                widthSpecified = true
                            });


                            // videoCounter runs in step with itemCounter, so it requires one video
                            // entry per cart item, which StartUploadDataCommand always gives.
                            if (uploadVideoPathList[videoCounter++] != string.Empty)
                            {
                                vatAmount = 0;
                                sumWithVat = 0;

                                // The video extra uses ExtraSumEuroValue with the same VAT formula
                                // as the item line. Unlike item lines, it lists no files and has
                                // the type upload.
                                sumWithVat = Math.Round(shoppingCartItem.ExtraSumEuroValue, 2);
                                vatAmount = Math.Round(sumWithVat - sumWithVat / (100 + Definitions.MwStValue) * 100.0, 2);


                                // The video extra becomes its own line, placed right after the
                                // item's line. That is why positionCounter is advanced here as
                                // well as at the end of the loop.
                                orderLineList.Add(new orderTypeOrder_line
                                {
                                    position = ++positionCounter,
                                    product_id = new namedID { ID = Definitions.orderTypeOrder_line_product_id_video, name = Definitions.orderTypeOrder_line_product_name_video },
                                    type = orderTypeOrder_lineType.upload,
                                    is_purchasable = true,
                                    quantity = 1,
                                    quality = 5,
                                    qualitySpecified = true,
                                    price = new priceType
                                    {
                                        amount = (int)Math.Round(sumWithVat * 100),
                                        amountSpecified = true,
                                        vatpercent = Definitions.MwStValue * 100,
                                        vatpercentSpecified = true,
                                        vatamount = (int)Math.Round(vatAmount * 100),
                                        vatamountSpecified = true,
                                        currency = TranslationTables.Translate("PayPalCurrency")
                                    }
                                });
                            }
                            // Both counters advance once per item, after any video line, so the
                            // next item's line follows straight after.
                            ++itemCounter;
                            ++positionCounter;
                        }
                        CurrentProgress = .4;


                        // The progress values are fixed milestones and do not measure the work
                        // done.
                        CurrentProgress = .5;

                        // The lists become the arrays that ToXmlString serialises.
                        orderxml.order.order_lines = orderLineList.ToArray();
                        orderxml.order.files = fileList.ToArray();
                        CurrentProgress = .6;

                        // The order total adds up the item sums and their video extras, as the
                        // order lines do.
                        double vat = 0.0;
                        double sum = 0.0;
                        foreach (var shoppingCartItem in App.ShoppingCartList)
                        {
                            sum += shoppingCartItem.ItemSumEuroValue + shoppingCartItem.ExtraSumEuroValue;
                        }
                        // Rounded to cents before VAT is derived. For example, 11.90 plus 5.95
                        // gives 17.85 gross, 15.00 net and 2.85 VAT at a rate of 19, sent as 1785
                        // and 285.
                        sum = Math.Round(sum, 2);
                        vat = Math.Round(sum - sum / (100 + Definitions.MwStValue) * 100.0, 2);
                        orderxml.order.price = new priceType()
                        {
                            amount = (int)Math.Round(sum * 100),
                            amountSpecified = true,
                            currency = TranslationTables.Translate("PayPalCurrency"),
                            vatamountSpecified = true,
                            vatamount = (int)Math.Round(vat * 100),
                            vatpercentSpecified = true,
                            vatpercent = Definitions.MwStValue * 100
                        };

                        // paymentType comes from Init. Any value other than these two aborts with
                        // false before getOffer is called.
                        switch (paymentType)
                        {
                            // The PayPal method depends on the rounded gross total: 8.06 or more
                            // selects paypalexpressregular, and anything lower selects
                            // paypalexpress.
                            case "PaypalExpress":
                                orderxml.order.payment = new orderTypePayment
                                {
                                    method =
                                        sum >= 8.06
                                            ? orderTypePaymentMethod.paypalexpressregular
                                            : orderTypePaymentMethod.paypalexpress,
                                    details = new orderTypePaymentDetails
                                    {
                                        Item = new orderTypePaymentDetailsPaypal
                                        {
                                            token = "***preorder***"
                                        }
                                    }
                                };
                                break;
                            // Card payment carries no payment details in the order.
                            case "WebCreditCard":
                                orderxml.order.payment = new orderTypePayment
                                {
                                    method = orderTypePaymentMethod.webcreditcard
                                };
                                break;
                            default:
                                NoError = false;
                                return false;
                        }

                        // Finalize XML
                        Console.Out.WriteLine(orderxml.ToXmlString());

                        // Bestellung bei Gallavo einreichen
                        AppStandard.Model.GallavoService.NamedID getOfferResult = App.GallavoService.getOffer(sessionID, System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(System.Text.Encoding.UTF8.GetBytes(orderxml.ToXmlString())), "xml", out string offerXml, out PTSOfferPriceForPayPal, out int priceWithoutShipping);

                        // Before sending, the XML is re-encoded: its UTF-8 bytes are read back as
                        // ISO-8859-1, which gives one character per UTF-8 byte. getOffer returns
                        // the offer XML, the PayPal price and a price without shipping, and that
                        // last value is not used.
                        if (!getOfferResult.ID.Equals("0"))
                        {
                            Console.WriteLine("Error calling getOffer: " + getOfferResult.ID + " - " + getOfferResult.name);
                            NoError = false;
                            return false;
                        }

                        // get offer
                        offer = AppStandard.Model.InvoiceXml.invoice.FromXmlString(offerXml);
                        // The offer is parsed before this log line, so offer XML that fails to
                        // parse throws and reaches the command's error handler instead of
                        // returning.
                        Console.WriteLine("Get offer for full price " + PTSOfferPriceForPayPal);

                        CurrentProgress = 1;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Only network exceptions are turned into the null result. Every other
                    // exception is rethrown and reaches the command's general error handler.
                    if (
                        ex is WebException || ex is SocketException || ex is HttpRequestException //plattform unabhängig
                        )
                    {
                        // Blocking here is possible only because this runs inside Task.Run, off
                        // the UI thread.
                        userDialogService.AlertAsync(TranslationTables.Translate("ConnectionLostText"), TranslationTables.Translate("ConnectionLostTitle"), null).Wait();
                        // null is the network-failure marker that the command checks. The false
                        // returned by the lambda is ignored.
                        NoError = null;
                        return false;
                    }
                    else
                        throw ex;
                }
            });
            // The Task.Run has been awaited, so every value the lambda wrote is visible here.
            return NoError;
        }

        [Obsolete("Byte ausleser sehr langsam")]
        private byte[] ConvertToByteArray(Stream input)
        {
            // Copies the stream into memory 16 KiB at a time until Read returns 0, then returns
            // all bytes. The input stream is left open.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Read may return fewer bytes than requested, so only the count actually read is
                // written.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Throws if s is null. Strings shorter than maxlength are returned whole.
        /// </summary>
        public string LimitStringLength(string s, int maxlength)
        {
            // A negative maxlength throws from Substring. For example, a maxlength of -1 gives
            // Math.Min of -1.
            return s.Substring(0, Math.Min(maxlength, s.Length));
        }

        /// <summary>
        /// initData is expected to be the payment type string. The upload starts as soon as the
        /// page model is initialised.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);
            // A non-string initData leaves paymentType null. The worker's switch treats null as
            // unknown and returns false.
            paymentType = initData as string;
            // Execute does not wait for the async lambda, so Init returns while the upload is
            // still running.
            StartUploadDataCommand.Execute(null);

        }


    }
}
