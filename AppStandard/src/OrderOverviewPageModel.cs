/*
 * Runs the checkout screen for the shopping cart: it shows the offer totals and the ship-to
 * address of the logged-in user, lets the user redeem a voucher, and on PayCommand sends the order
 * to App.GallavoService. PayCommand reads each cart item's stored image and video paths, then
 * StartGallavoCommunication opens the order, sends the order XML, requests an invoice, starts a
 * web credit card or PayPal payment when the price is not zero, uploads front and back images (a
 * back side gets a new QR code when a video exists) and closes the order. Progress is kept in the
 * done* flags and doneShoppingCartItems. A repeated PayCommand, such as the one a payment page's
 * success message triggers, therefore skips the steps that already succeeded. Init must run first,
 * because it supplies the session, order XML, price and payment type that every command uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.Http;
using System.Linq;
using Xamarin.Forms;
using FreshMvvm;
using AppStandard.Services;
using AppStandard.Model;
using AppStandard.Interfaces;
using AppStandard.Model.GallavoService;
using AppStandard.Model.GallavoOrderXml;
using AppStandard.Helper;
using Plugin.Messaging;
using Acr.UserDialogs;
using Newtonsoft.Json;
using AppStandard.Model.RestAPI;
using Microsoft.AppCenter.Crashes;
using AppStandard.Model.InvoiceXml;
using AppStandard.Model.VideoUpload;

namespace AppStandard
{
    /// <summary>
    /// FreshMvvm page model whose state is set in Init and then changed by the voucher and pay
    /// commands. The service calls run on thread-pool tasks and write bound properties from there.
    /// </summary>
    public class OrderOverviewPageModel : FreshBasePageModel
    {

        /// <summary>
        /// Holds the order's original payment block while a zero-price order is switched to invoice
        /// payment. When the price is non-zero again, the block is put back and this field is
        /// cleared.
        /// </summary>
        orderTypePayment saved_orderTypePayment;

        /// <summary>
        /// Session from Init, passed as the first argument to every App.GallavoService call and put
        /// into each upload request.
        /// </summary>
        private string sessionID = string.Empty;
        /// <summary>
        /// Response from Init. Its name is split on spaces, and the third word becomes the host
        /// that the image uploads are posted to.
        /// </summary>
        NamedID openSessionResponse;

        IUserDialogs userDialogService;
        protected IDatabase databaseService;
        public ILocalFileSystem localFileSystem;
        private IVideoUploadService videoUploadService;

        /// <summary>
        /// The getter maps paymentType to a translated title. Any type other than the two handled
        /// here yields an empty string.
        /// </summary>
        public string PaymentMethod
        {
            get
            {
                if (paymentType == "PaypalExpress")
                {
                    return TranslationTables.Translate("OrderPayPalPlusLabelTextTitle");
                } else if (paymentType == "WebCreditCard")
                {
                    return TranslationTables.Translate("OrderWebCreditCardLabelTextTitle");
                }
                return string.Empty;
            }
            set
            {
                paymentMethod = value;
                RaisePropertyChanged("PaymentMethod");
            }
        }

        /// <summary>
        /// Set in Init. "PaypalExpress" and "WebCreditCard" choose the payment branch in
        /// StartGallavoCommunication and the payment page that PayCommand opens.
        /// </summary>
        string paymentType;
        /// <summary>
        /// Token delivered by the PaypalExpress_Success message. On the run that follows, it is
        /// written into the order's PayPal payment details before the XML is sent.
        /// </summary>
        string paypalToken;

        /// <summary>
        /// Order document from Init. It is serialized for getOffer and setGALLAVOOrderXML, and its
        /// vouchers and payment are changed in place by this class.
        /// </summary>
        gallavo_order_xml orderxml;

        /// <summary>
        /// Offer price in cents, from Init or from a redeemed voucher's invoice. Zero selects the
        /// invoice-payment branch and lets PayCommand go straight to confirmation. A non-zero value
        /// is cast to int as the verifyPayment amount.
        /// </summary>
        decimal PTSOfferPriceForPayPal = 0;

        string voucherCode;
        /// <summary>
        /// Voucher text bound to the entry field. The setter calls Trim on the value, so assigning
        /// null throws; Init and DeleteVoucherCommand assign string.Empty.
        /// </summary>
        public string VoucherCode
        {
            get
            {
                return voucherCode;
            }
            set
            {
                voucherCode = value.Trim();
                // The delete button follows the trimmed text: "  AB12 " is stored as "AB12" and
                // enables it, while "   " becomes empty and disables it.
                IsDeleteVoucherEnabled = VoucherCode != String.Empty;
                RaisePropertyChanged("VoucherCode");
            }
        }

        string paymentMethod;

        /// <summary>
        /// Net item total shown on the page, formatted as amount with two decimals followed by the
        /// translated currency text.
        /// </summary>
        public string allItemsEuro;
        public string AllItemsEuro
        {
            get
            {
                return allItemsEuro;
            }
            set
            {
                allItemsEuro = value;
                RaisePropertyChanged("AllItemsEuro");
            }
        }

        /// <summary>
        /// Sum of the negative invoice lines after a voucher is redeemed, so it shows as a negative
        /// amount such as "-5.00" plus the currency.
        /// </summary>
        public string voucherEuro;
        public string VoucherEuro
        {
            get
            {
                return voucherEuro;
            }
            set
            {
                voucherEuro = value;
                RaisePropertyChanged("VoucherEuro");
            }
        }

        /// <summary>
        /// Tax share of the gross offer price, formatted like the other totals.
        /// </summary>
        public string taxEuro;
        public string TaxEuro
        {
            get
            {
                return taxEuro;
            }
            set
            {
                taxEuro = value;
                RaisePropertyChanged("TaxEuro");
            }
        }

        /// <summary>
        /// Gross offer total, formatted like the other totals.
        /// </summary>
        public string sumEuro;
        public string SumEuro
        {
            get
            {
                return sumEuro;
            }
            set
            {
                sumEuro = value;
                RaisePropertyChanged("SumEuro");
            }
        }

        /// <summary>
        /// Label text built in Init from the translated tax label and the configured rate followed
        /// by " %".
        /// </summary>
        public string taxLabelText;
        public string TaxLabelText
        {
            get
            {
                return taxLabelText;
            }
            set
            {
                taxLabelText = value;
                RaisePropertyChanged("TaxLabelText");
            }
        }

        /// <summary>
        /// Upload progress between 0 and 1. StartGallavoCommunication sets it in steps (0, 0.4,
        /// 0.5, 0.6, 0.7, 0.9, 1) and returns it to 0 when a video upload fails.
        /// </summary>
        double currentProgress = 0;
        public double CurrentProgress
        {
            get
            {
                return currentProgress;
            }
            set
            {
                currentProgress = value;
                RaisePropertyChanged("CurrentProgress");
            }
        }

        // orderID returned from the openOrder request Gallavo Service
        private String orderID;

        // true if the payment already successfully passed here
        bool paymentSuccess = false;
        /// <summary>
        /// Set true by the payment success messages and reset to false in Init and ReverseInit.
        /// While true, StartGallavoCommunication skips openOrder and payment verification, and
        /// PayCommand goes to the confirmation page after the uploads.
        /// </summary>
        public bool PaymentSuccess
        {
            get
            {
                return paymentSuccess;
            }
            set
            {
                paymentSuccess = value;
                RaisePropertyChanged("PaymentSuccess");
            }
        }

        /// <summary>
        /// The address properties below are filled in Init from the login user's content. Each one
        /// stays empty when its keys are missing.
        /// </summary>
        string orderName = String.Empty;
        public string OrderName
        {
            get
            {
                return orderName;
            }
            set
            {
                orderName = value;
                RaisePropertyChanged("OrderName");
            }
        }
        string orderUserStreet = String.Empty;
        public string OrderUserStreet
        {
            get
            {
                return orderUserStreet;
            }
            set
            {
                orderUserStreet = value;
                RaisePropertyChanged("OrderUserStreet");
            }
        }
        string orderUserPostalCodeCity = String.Empty;
        public string OrderUserPostalCodeCity
        {
            get
            {
                return orderUserPostalCodeCity;
            }
            set
            {
                orderUserPostalCodeCity = value;
                RaisePropertyChanged("OrderUserPostalCodeCity");
            }
        }
        string orderUserCompany = String.Empty;
        public string OrderUserCompany
        {
            get
            {
                return orderUserCompany;
            }
            set
            {
                orderUserCompany = value;
                RaisePropertyChanged("OrderUserCompany");
            }
        }
        string orderUserCountry = String.Empty;
        public string OrderUserCountry
        {
            get
            {
                return orderUserCountry;
            }
            set
            {
                orderUserCountry = value;
                RaisePropertyChanged("OrderUserCountry");
            }
        }

        /// <summary>
        /// Drives the enabled state of the delete-voucher button. The VoucherCode setter and
        /// DeleteVoucherCommand keep it in step with the text.
        /// </summary>
        bool isDeleteVoucherEnabled = false;
        public bool IsDeleteVoucherEnabled
        {
            get
            {
                return isDeleteVoucherEnabled;
            }
            set
            {
                isDeleteVoucherEnabled = value;
                RaisePropertyChanged("IsDeleteVoucherEnabled");
            }
        }

        /// <summary>
        /// Each read of the property builds a new Command. It loads "agb_" + the language's string
        /// + ".html" through ISystemHelper (a language whose string is "de" reads agb_de.html) and
        /// shows it on WebTextPageModel.
        /// </summary>
        public Command ShowAGBCommand
        {
            get
            {
                return new Command(async () =>
                {
                    WebtextPageModelInitData initData = new WebtextPageModelInitData
                    {
                        Title = TranslationTables.Translate("AGBPageTitle"),
                        HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString("agb_" + App.Language.ToString() +
                            ".html")
                    };
                    await CoreMethods.PushPageModel<WebTextPageModel>(initData);
                });
            }
        }

        /// <summary>
        /// Checked by PayCommand together with DSConfirmed. The setter raises no PropertyChanged,
        /// so a value changed in code is not pushed to the view.
        /// </summary>
        public bool AGBConfirmed
        {
            get
            {
                return agbConfirmed;
            }
            set
            {
                agbConfirmed = value;
            }
        }
        bool agbConfirmed = false;

        /// <summary>
        /// Second confirmation checkbox value that PayCommand requires. Like AGBConfirmed, it
        /// raises no change notification.
        /// </summary>
        public bool DSConfirmed
        {
            get
            {
                return dsConfirmed;
            }
            set
            {
                dsConfirmed = value;
            }
        }
        bool dsConfirmed = false;

        /// <summary>
        /// Result of the last voucher check. It is set optimistically before the service calls and
        /// cleared on any refusal or exception.
        /// </summary>
        public bool IsValidVoucher
        {
            get
            {
                return isValidVoucher;
            }
            set
            {
                isValidVoucher = value;
                RaisePropertyChanged("IsValidVoucher");
            }
        }
        bool isValidVoucher = false;

        /// <summary>
        /// Clears only the entry text and the button state. The order XML's vouchers and the shown
        /// totals keep whatever the last successful redeem left in them.
        /// </summary>
        public Command DeleteVoucherCommand
        {
            get
            {
                return new Command(() =>
                {
                    VoucherCode = string.Empty;
                    IsDeleteVoucherEnabled = false;
                });
            }
        }

        /// <summary>
        /// Checks the voucher and reprices the order. verifyVoucher and getOffer run on a
        /// thread-pool task under a loading dialog. The outcome comes back through
        /// voucherErrorCode, where "0" means success, and xmlInvoice, which is non-null only when
        /// the new offer was parsed. The alert or page update then runs after the task.
        /// </summary>
        public Command RedeemVoucherCommand
        {
            get
            {
                return new Command(async () =>
                {
                    string errorMessage = string.Empty;
                    string voucherErrorCode = string.Empty;
                    invoice xmlInvoice = null;

                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            using (var pageDialog = userDialogService.Loading(TranslationTables.Translate("MsgRedeemVoucher")))
                            {
                                // Starts as valid. Any of the checks below may set it back to
                                // false.
                                IsValidVoucher = true;
                                // A non-zero ID refuses the code. The ID copied below is replaced
                                // later by getOffer's ID, so only IsValidVoucher keeps
                                // verifyVoucher's verdict, and the alert depends on getOffer.
                                NamedID namedId = App.GallavoService.verifyVoucher(sessionID, voucherCode);
                                string localVoucher = voucherCode;
                                // Vouchers of the offer currently shown, kept so a refused code
                                // can be taken out of the order again.
                                string[] offerVouchers = orderxml.order.vouchers;
                                if (!namedId.ID.Equals("0"))
                                {
                                    IsValidVoucher = false;
                                    voucherErrorCode = namedId.ID;
                                }
                                // An empty or whitespace code removes all vouchers, so redeeming
                                // with an empty field asks for the offer without a voucher.
                                if (String.IsNullOrWhiteSpace(localVoucher))
                                {
                                    orderxml.order.vouchers = null;
                                }
                                else
                                {
                                    orderxml.order.vouchers = new string[] { localVoucher };
                                }
                                string xmlInvoiceString;
                                int fullPrice;
                                int priceWithoutShipping;
                                // The XML is turned into UTF-8 bytes, and those bytes are read
                                // back as ISO-8859-1, one character per byte. A UTF-8 "ä" (bytes
                                // C3 A4) therefore reaches the service as the two characters "Ã¤".
                                // The same conversion is used for setGALLAVOOrderXML.
                                NamedID offerNamedId = App.GallavoService.getOffer(sessionID,
                                    Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(orderxml.ToXmlString())), "xml", out xmlInvoiceString, out fullPrice, out priceWithoutShipping);
                                // From here on, the error code shown to the user is getOffer's
                                // result, not verifyVoucher's.
                                voucherErrorCode = offerNamedId.ID;

                                if (!voucherErrorCode.Equals("0"))
                                {
                                    Console.WriteLine("Fehler bei getOffer: " + offerNamedId.ID + " - " + offerNamedId.name);
                                    IsValidVoucher = false;
                                    // A refused code does not stay in the order: it keeps the vouchers of the offer shown.
                                    orderxml.order.vouchers = offerVouchers;
                                }
                                else
                                {
                                    // The accepted offer's invoice is parsed. It feeds the totals
                                    // here and the page's offer view after the task.
                                    xmlInvoice = invoice.FromXmlString(xmlInvoiceString);
                                    // The changed order is sent again, and a payment begun for the old total is not used.
                                    doneSetGALLAVOOrderXml = doneVerifyPayment = false;

                                    // Every line with a negative amount counts as a reduction. For
                                    // example, lines of -5.00 and -2.50 add up to -7.50.
                                    float priceReduction = 0.0f;

                                    foreach (AppStandard.Model.InvoiceXml.invoiceOrder_line orderLine in xmlInvoice.order_lines)
                                    {
                                        if (orderLine.price.amount < 0)
                                        {
                                            priceReduction = priceReduction + orderLine.price.amount;
                                        }
                                    }

                                    VoucherEuro = priceReduction.ToString("0.00") + TranslationTables.Translate("Currency");

                                    // The invoice amount is stored multiplied by 100, which turns
                                    // euros into cents. For example, 19.99 becomes 1999. Zero here
                                    // later skips payment in StartGallavoCommunication.
                                    PTSOfferPriceForPayPal = Convert.ToDecimal(xmlInvoice.price.amount * 100);
                                    // The totals are recomputed the same way as in Init, using the
                                    // new gross price taken from the invoice.
                                    var offerPriceEuro = Math.Round((PTSOfferPriceForPayPal / 100), 2);
                                    var offerTax = Math.Round(offerPriceEuro
                                                              - offerPriceEuro / (100 + Definitions.MwStValue) * 100, 2);
                                    AllItemsEuro = (offerPriceEuro - offerTax).ToString("0.00") + TranslationTables.Translate("Currency");
                                    TaxEuro = offerTax.ToString("0.00") + TranslationTables.Translate("Currency");
                                    SumEuro = offerPriceEuro.ToString("0.00") + TranslationTables.Translate("Currency");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Other exception types are reported, and the general voucher error
                            // is shown below.
                            if (ex is WebException || ex is SocketException || ex is HttpRequestException)
                            {
                                // On a network failure, the code is set to "0" and the invoice is
                                // dropped, so after the connection alert no voucher alert follows
                                // and the offer view is not updated.
                                IsValidVoucher = false;
                                xmlInvoice = null;
                                voucherErrorCode = "0";
                                // Wait blocks the worker thread until the alert is closed, so the
                                // task, and with it the command, only finishes after the user has
                                // dismissed it.
                                userDialogService.AlertAsync(TranslationTables.Translate("ConnectionLostText"), 
                                    TranslationTables.Translate("ConnectionLostTitle")).Wait();
                            }
                            else
                            {
                                // The exception is reported to App Center. The empty code makes
                                // the lookup below use the key with an empty suffix.
                                Crashes.TrackError(ex);
                                IsValidVoucher = false;
                                // An empty code is not "0", so the alert branch after the task
                                // runs.
                                voucherErrorCode = string.Empty;
                            }
                        }
                    });

                    // This runs after the worker task has finished, so the alerts and the page
                    // update happen once the loading dialog is gone.
                    if (!voucherErrorCode.Equals("0"))
                    {
                        // Each error ID has its own translation key, "MsgAlertVoucherError_" + ID.
                        // When that key gives an empty text or "<TranslationNotFound>", the
                        // general voucher message is shown instead.
                        errorMessage = TranslationTables.Translate("MsgAlertVoucherError_" + voucherErrorCode);
                        if (errorMessage != String.Empty && !errorMessage.Equals("<TranslationNotFound>"))
                        {
                            await userDialogService.AlertAsync(errorMessage, TranslationTables.Translate("MsgAlertVoucherGeneralErrorTitle"), "OK");
                        } else
                        {
                            await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertGeneralVoucherError"), 
                                                               TranslationTables.Translate("MsgAlertVoucherGeneralErrorTitle"), "OK");
                        }
                    } else
                    {
                        // A network failure leaves xmlInvoice null, and then the page's offer view
                        // is not updated.
                        if (xmlInvoice != null)
                        {
                            ((OrderOverviewPage)CurrentPage).UpdateOffer(xmlInvoice);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Like ShowAGBCommand, but loads "datenschutz_" + the language's string + ".html" under
        /// the data protection title.
        /// </summary>
        public Command ShowDataprotectionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    WebtextPageModelInitData initData = new WebtextPageModelInitData
                    {
                        Title = TranslationTables.Translate("DataProtectionPageTitle"),
                        HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString("datenschutz_" + App.Language.ToString() +
                            ".html")
                    };
                    await CoreMethods.PushPageModel<WebTextPageModel>(initData);
                });
            }
        }

        /// <summary>
        /// Works only when both confirmations are set. It collects the stored file paths of every
        /// cart item and runs StartGallavoCommunication, which gives true, false or null. Depending
        /// on that result and on PaymentSuccess and the price, it opens the confirmation page or a
        /// payment page, or shows an error.
        /// </summary>
        public Command PayCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (AGBConfirmed && DSConfirmed)
                    {
                        // Holds two entries per cart item, front at index 2i and back at 2i+1.
                        // StartGallavoCommunication reads the list with exactly this layout.
                        List<string> uploadImagePathList = new List<string>();
                        // Holds one entry per cart item at index i. An empty string means no video
                        // was captured for that item.
                        List<string> uploadVideoPathList = new List<string>();

                        // The loop must visit App.ShoppingCartList in the same order as the upload
                        // loop, because both index the path lists by cart position.
                        foreach (ShoppingCartItem shoppingCartItem in App.ShoppingCartList)
                        {

                            // A failing database read stops the order before anything is sent,
                            // so the path lists never lose step with the cart.
                            try
                            {
                                // Key stem shared by the stored properties. An item with Nr 3
                                // gives "TID3#" followed by the item's Date as text.
                                string imageName = "TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date;
                                string propertyFront = imageName + "_FrontSideImage";
                                string pathFront = databaseService.ReadDBValue(propertyFront);
                                uploadImagePathList.Add(pathFront);
                                string propertyBack = imageName + "_BackSideImage";
                                string pathBack = databaseService.ReadDBValue(propertyBack);
                                uploadImagePathList.Add(pathBack);

                                // The video key puts the prefix in front of the stem instead of
                                // adding a suffix after it.
                                string propertyVideo = "TemplateData_Video_" + imageName;
                                string pathVideo = databaseService.ReadDBValue(propertyVideo);
                                uploadVideoPathList.Add(pathVideo);
                            }
                            catch (Exception ex)
                            {
                                Crashes.TrackError(ex);
                                await userDialogService.AlertAsync(TranslationTables.Translate("UploadToGallavoServerError"), TranslationTables.Translate("ErrorUploadOrPayment"), "OK");
                                return;
                            }
                        }

                        // Runs the whole service sequence. Any step already done on an earlier run
                        // is skipped.
                        bool? gallavoCommunication = await StartGallavoCommunication(uploadImagePathList, uploadVideoPathList);
                        // A null result means the connection-lost alert was already shown inside
                        // StartGallavoCommunication, so neither branch here shows a second one; only
                        // an explicit false reaches the error alert below.
                        if (gallavoCommunication.HasValue && gallavoCommunication.GetType() == typeof(bool) && (bool)gallavoCommunication)
                        {
                            // No payment page is needed when the payment has already succeeded or
                            // when the order costs nothing. In both cases
                            // StartGallavoCommunication has already closed the order.
                            if (PaymentSuccess || PTSOfferPriceForPayPal == 0)
                            { 
                                await CoreMethods.PushPageModel<ConfirmationPageModel>();
                            } else
                            {
                                // PaymentURL comes from the verifyPayment call that has just run.
                                // A payment type other than the two handled here opens no page.
                                if (paymentType.Equals("PaypalExpress"))
                                {
                                    await CoreMethods.PushPageModel<PayPalPaymentPageModel>(PaymentURL, true);
                                }
                                else if (paymentType.Equals("WebCreditCard"))
                                {
                                    await CoreMethods.PushPageModel<WebCreditCardPaymentPageModel>(PaymentURL, true);
                                }
                            }
                        }
                        else if (gallavoCommunication.HasValue)
                        {
                            // The message depends only on PaymentSuccess, not on the step that
                            // failed. Before a successful payment, every false result shows the
                            // payment error text, and after it the upload error text.
                            string errorMessage = TranslationTables.Translate("UploadToGallavoServerError");
                            if (!PaymentSuccess)
                            {
                                errorMessage = TranslationTables.Translate("PaymentError");
                            }
                            await userDialogService.AlertAsync(errorMessage, TranslationTables.Translate("ErrorUploadOrPayment"), "OK");
                        }
                    } else
                    {
                        // Shown when either of the two confirmations is missing. Nothing is read
                        // or sent in that case.
                        await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertNoAGBConfirmed"), 
                            TranslationTables.Translate("MsgAlertNoAGBConfirmedTitle"), "OK");
                    }
                });
            }
        }

        /// <summary>
        /// Runs the service sequence on a thread-pool task and gives true when the order is closed
        /// or a payment page must be opened, false when a service step or an upload fails, and null
        /// on a network exception. The inner lambda's return value is discarded, so only NoError
        /// carries the result. Exceptions other than network exceptions are rethrown to the caller.
        /// </summary>
        private async System.Threading.Tasks.Task<bool?> StartGallavoCommunication(List<string> uploadImagePathList,
            List<string> uploadVideoPathList)
        {
            // Captured by the worker lambda. Each exit path sets it before returning, and it is
            // the value this method returns.
            bool? NoError = true;

            await System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // The loading text depends on PaymentSuccess. The dialog is disposed in the
                    // finally block on every exit path, including early returns and exceptions.
                    var pageDialog = userDialogService.Loading(PaymentSuccess ? TranslationTables.Translate("UploadToGallavoServer") : TranslationTables.Translate("DoPayment"));

                    try
                    {
                        // On the run after a payment, the order is already open, so this step and
                        // the progress reset are skipped.
                        if (!PaymentSuccess) // Not After PayPal Payment!
                        {
                            CurrentProgress = 0;

                            Console.WriteLine("Start Gallavo communication...");
                            // OrderOpen
                            if (!doneOpenOrder)
                            {
                                // The order ID comes back through the out parameter and is used by
                                // getOrderInvoice, the uploads and the video upload.
                                NamedID namedId = App.GallavoService.openOrder(sessionID, out orderID);
                                // These service calls report success with the ID "0". Any other ID
                                // stops the sequence with false, and the done flag stays unset so
                                // a later run retries the step.
                                if (!(namedId.ID.Equals("0")))
                                {
                                    Console.WriteLine("Error in openOrder: " + namedId.ID + " - " + namedId.name);
                                    NoError = false;
                                    return false;
                                }
                                else
                                {
                                    Console.WriteLine("Purchase Order opened with Orderid " + orderID);
                                    doneOpenOrder = true;
                                }
                            }
                        }

                        // For a zero price, no payment page is needed. The order is switched to
                        // invoice payment, with the buyer as recipient, before the XML is sent.
                        if (PTSOfferPriceForPayPal == decimal.Zero)
                        {
                            // We do not need a payment, because we can't pay

                            if (saved_orderTypePayment == null)
                            {
                                // The original payment is saved only once. A repeated zero-price
                                // run would otherwise save the invoice payment and lose the
                                // original.
                                saved_orderTypePayment = orderxml.order.payment;
                            }
                            // The payment block is replaced with an invoice payment whose
                            // recipient is the order's buyer.
                            orderxml.order.payment = new orderTypePayment { method = orderTypePaymentMethod.invoice,
                                                                            details = new orderTypePaymentDetails { Item = new orderTypePaymentDetailsInvoice { recipient = orderxml.order.buyer } } };
                            CurrentProgress = 0.4;

                            // SetGallavoOrderXml
                            if (!doneSetGALLAVOOrderXml)
                            {
                                // The same UTF-8 to ISO-8859-1 conversion as in
                                // RedeemVoucherCommand is applied to the order XML.
                                NamedID namedId = App.GallavoService.setGALLAVOOrderXML(sessionID,
                                                                                   Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(orderxml.ToXmlString())));
                                if (!(namedId.ID.Equals("0")))
                                {
                                    Console.WriteLine("Fehler bei setGallavoOrderXML: " + namedId.ID + " - " + namedId.name);
                                    NoError = false;
                                    return false;
                                }
                                else
                                {
                                    Console.WriteLine("GallavoOrderXML transferred....");
                                    doneSetGALLAVOOrderXml = true;
                                }
                            }
                            CurrentProgress = 0.5;

                            // getOrderInvoice
                            if (!doneGetOrderInvoice)
                            {
                                // The invoice text and prices returned through the out parameters
                                // are only used for the log.
                                NamedID namedId = App.GallavoService.getOrderInvoice(sessionID, orderID, "xml",
                                                                                   out string OrderInvoice, out int FullPrice, out int PriceWithoutShipping);
                                if (!(namedId.ID.Equals("0")))
                                {
                                    Console.WriteLine("Error calling getOrderInvoice: " + namedId.ID + " - " + namedId.name);
                                    NoError = false;
                                    return false;

                                }
                                else
                                {
                                    doneGetOrderInvoice = true;
                                    Console.WriteLine("OrderInvoice created, Full Price: " + FullPrice);
                                }
                            }
                            CurrentProgress = 0.6;

                            // CloseOrderEmpty
                            if (!doneCloseOrderEmpty)
                            {
                                // First closeOrder call, with ID and name "empty". It sets
                                // invoiceNumber. The final call after the uploads uses "close"
                                // instead.
                                NamedID namedIdTransfer = new NamedID();
                                namedIdTransfer.ID = "empty";
                                namedIdTransfer.name = "empty";
                                NamedID namedId = App.GallavoService.closeOrder(sessionID, namedIdTransfer, out invoiceNumber);
                                if (!(namedId.ID.Equals("0")))
                                {
                                    Console.WriteLine("Error in CloseOrderEmpty: " + namedId.ID + " - " + namedId.name);
                                    NoError = false;
                                    return false;
                                }
                                else
                                {
                                    Console.WriteLine("Order preliminarily close with invoice Nr: " + invoiceNumber);
                                    doneCloseOrderEmpty = true;
                                }
                            }
                            // This branch ends without returning and continues with the uploads
                            // below.
                            NoError = true;

                        } else
                        {

                            // A non-zero price puts back a payment block that an earlier
                            // zero-price run replaced, so the order carries its real payment
                            // method again.
                            if (saved_orderTypePayment != null)
                            {
                                orderxml.order.payment = saved_orderTypePayment;
                            }
                            saved_orderTypePayment = null;

                            // Not after PayPal payment; but webcreditcard payment
                            if (paymentType.Equals("WebCreditCard") && !PaymentSuccess)
                            {
                                // The web credit card path sends the order and closes it with
                                // "empty" before the payment is verified. The uploads wait for the
                                // run that follows payment.
                                CurrentProgress = 0.4;

                                // SetGallavoOrderXml
                                if (!doneSetGALLAVOOrderXml)
                                {
                                    NamedID namedId = App.GallavoService.setGALLAVOOrderXML(sessionID,
                                                                                       Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(orderxml.ToXmlString())));
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Fehler bei setGallavoOrderXML: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;
                                    }
                                    else
                                    {
                                        Console.WriteLine("GallavoOrderXML transferred....");
                                        doneSetGALLAVOOrderXml = true;
                                    }
                                }
                                CurrentProgress = 0.5;

                                // getOrderInvoice
                                if (!doneGetOrderInvoice)
                                {
                                    NamedID namedId = App.GallavoService.getOrderInvoice(sessionID, orderID, "xml",
                                                                                       out string OrderInvoice, out int FullPrice, out int PriceWithoutShipping);
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Error calling getOrderInvoice: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;

                                    }
                                    else
                                    {
                                        Console.WriteLine("OrderInvoice created, Full Price: " + FullPrice);
                                        doneGetOrderInvoice = true;
                                    }
                                }

                                CurrentProgress = 0.6;

                                // CloseOrderEmpty
                                if (!doneCloseOrderEmpty)
                                {
                                    NamedID namedIdTransfer = new NamedID();
                                    namedIdTransfer.ID = "empty";
                                    namedIdTransfer.name = "empty";
                                    NamedID namedId = App.GallavoService.closeOrder(sessionID, namedIdTransfer, out invoiceNumber);
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Error in CloseOrderEmpty: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;
                                    }
                                    else
                                    {
                                        Console.WriteLine("Order preliminarily close with invoice Nr: " + invoiceNumber);
                                        doneCloseOrderEmpty = true;
                                    }
                                }

                                // VerifyPayment
                                if (!doneVerifyPayment)
                                {
                                    // The request XML fixes the method to webcreditcard with
                                    // failure and success pages. The amount is the price in cents
                                    // as an int, and the out PaymentURL is the page PayCommand
                                    // opens.
                                    NamedID namedId = App.GallavoService.verifyPayment(sessionID,
                                                                                    @"<?xml version=""1.0"" encoding=""UTF-8""?>
                                            <payment>
                                                <method>webcreditcard</method>
                                                <details>
                                                    <webcreditcard>
                                                        <url_failure>https://pts.example/client/ccpayment_error.html</url_failure>
                                                        <url_success>https://pts.example/client/ccpayment_ok.html</url_success>
                                                    </webcreditcard>
                                                </details>
                                            </payment>",
                                          (int)PTSOfferPriceForPayPal, TranslationTables.Translate("PayPalCurrency"), out PaymentURL, out string PaymentResult);
                                    // For this call, only the ID 6024 counts as success. Any other
                                    // ID, including "0", is treated as an error.
                                    if (!namedId.ID.Equals("6024"))
                                    {
                                        Console.WriteLine("Error in verifyPayment: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;
                                    }
                                    else
                                    {
                                        doneVerifyPayment = true;
                                    }
                                }

                                NoError = true;

                                // Returns before the uploads. After the card page posts
                                // WebCreditCard_Success, PaymentSuccess is true, this branch is
                                // skipped, and the next run goes straight to the uploads.
                                return true;

                                // no payment after WEBCreditCard!, returns true
                            }

                            // The PayPal path verifies the payment before the order XML is sent,
                            // because the XML must carry the token returned by PayPal.
                            if (paymentType.Equals("PaypalExpress"))
                            {
                                // VerifyPayment
                                if (!PaymentSuccess)
                                {
                                    // When verification was already done but no payment has
                                    // succeeded, control falls through to the order steps below
                                    // without returning to the payment page.
                                    if (!doneVerifyPayment)
                                    {
                                        // The method element is taken from the order's own payment
                                        // method, and the details give the cancel and return pages
                                        // for PayPal.
                                        NamedID namedId = App.GallavoService.verifyPayment(sessionID,
                                      @"<?xml version=""1.0"" encoding=""UTF-8""?>
                                            <payment>
                                              <method>" + orderxml.order.payment.method.ToString() + @"</method>
                                              <details>
                                                <paypal>
                                                  <cancel_url>https://pts.example/client/payment_error.html</cancel_url>
                                                  <return_url>https://pts.example/client/payment_ok.html</return_url>
                                                </paypal>
                                                <description>Ihr Postkartenauftrag</description>
                                              </details>
                                            </payment>",
                                          (int)PTSOfferPriceForPayPal, TranslationTables.Translate("PayPalCurrency"), out PaymentURL, out string PaymentResult);
                                        // Unlike the card branch, this call reports success with
                                        // "0".
                                        if (!namedId.ID.Equals("0"))
                                        {
                                            Console.WriteLine("Error in verifyPayment: " + namedId.ID + " - " + namedId.name);
                                            NoError = false;
                                            return false;
                                        }
                                        else
                                        {
                                            NoError = true;
                                            // True sends PayCommand to the PayPal page. The
                                            // PaypalExpress_Success message later runs PayCommand
                                            // again with PaymentSuccess set.
                                            return true;
                                            // return to this page model after paypal finish!
                                        }
                                    }
                                }
                                else
                                {
                                    // back after paypal
                                    (orderxml.order.payment.details.Item as orderTypePaymentDetailsPaypal).token = paypalToken;
                                }
                            }

                            // Logs the complete order XML, including the payment details, to the
                            // console.
                            Console.WriteLine(orderxml.ToXmlString());

                            // Reached on the PayPal run after payment, so the XML sent here
                            // already holds the token.
                            if (paymentType.Equals("PaypalExpress"))
                            {
                                CurrentProgress = 0.4;

                                // SetGallavoOrderXml
                                if (!doneSetGALLAVOOrderXml)
                                {
                                    NamedID namedId = App.GallavoService.setGALLAVOOrderXML(sessionID,
                                                                                       Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(orderxml.ToXmlString())));
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Fehler bei setGallavoOrderXML: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;
                                    }
                                    else
                                    {
                                        Console.WriteLine("GallavoOrderXML transferred....");
                                        doneSetGALLAVOOrderXml = true;
                                    }
                                }
                                CurrentProgress = 0.5;

                                // getOrderInvoice
                                if (!doneGetOrderInvoice)
                                {
                                    NamedID namedId = App.GallavoService.getOrderInvoice(sessionID, orderID, "xml",
                                                                                       out string OrderInvoice, out int FullPrice, out int PriceWithoutShipping);
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Error calling getOrderInvoice: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;

                                    }
                                    else
                                    {
                                        Console.WriteLine("OrderInvoice created, Full Price: " + FullPrice);
                                        doneGetOrderInvoice = true;
                                    }
                                }

                                CurrentProgress = 0.6;

                                // CloseOrderEmpty
                                if (!doneCloseOrderEmpty)
                                {
                                    NamedID namedIdTransfer = new NamedID();
                                    namedIdTransfer.ID = "empty";
                                    namedIdTransfer.name = "empty";
                                    NamedID namedId = App.GallavoService.closeOrder(sessionID, namedIdTransfer, out invoiceNumber);
                                    if (!(namedId.ID.Equals("0")))
                                    {
                                        Console.WriteLine("Error in CloseOrderEmpty: " + namedId.ID + " - " + namedId.name);
                                        NoError = false;
                                        return false;
                                    }
                                    else
                                    {
                                        Console.WriteLine("Order preliminarily close with invoice Nr: " + invoiceNumber);
                                        doneCloseOrderEmpty = true;
                                    }
                                }
                            }
                        }

                        // The upload phase is reached after a zero-price order, after a PayPal
                        // payment, or on the card run after a successful payment. Each of these
                        // has already closed the order with "empty".
                        CurrentProgress = 0.7;
                        string serverString = openSessionResponse.name.Split(" ".ToCharArray())[2];
                        string baseUrl = "https://" + serverString + "/";
                        // A new HttpClient is made on every run and used for all uploads of that
                        // run.
                        HttpClient client = new HttpClient();
                        // Reused for every request. It is cleared before and after each front
                        // upload, and before each back request is built it is empty again.
                        StringBuilder sb = new StringBuilder();

                        // Upload Screen_Captures and Videos to Gallavo and VideoService
                        int imageIndex = 0;
                        // Cart items whose front or back key is already in doneShoppingCartItems
                        // skip that upload, so a retry only resends what failed.
                        foreach (ShoppingCartItem shoppingCartItem in App.ShoppingCartList)
                        {
                            // Same key stem as in PayCommand, used here to read the item's
                            // AppAvailable property.
                            string imageName = "TID" + shoppingCartItem.Nr + "#" + shoppingCartItem.Date;

                            // Upload FrontSide
                            if (!doneShoppingCartItems.Contains(shoppingCartItem.ID + "front"))
                            {
                                // Clears anything a previous request left in the builder before
                                // the front request is built.
                                sb.Clear();

                                // start setFile
                                sb.Append(LangeStrings.setFileDimeTemplateStart);

                                // setFile Template for FrontSide Image
                                string setFileSoapFrontSide = LangeStrings.setFileDimeTemplate;
                                // The template placeholders are filled in. The file name counts
                                // from 1 by cart position, so the first item sends front1.jpg.
                                setFileSoapFrontSide = setFileSoapFrontSide.Replace("#SESSION_ID#", sessionID);
                                setFileSoapFrontSide = setFileSoapFrontSide.Replace("#ORDER_ID#", orderID);
                                setFileSoapFrontSide = setFileSoapFrontSide.Replace("#FILENAME#", "front" + (imageIndex + 1) + ".jpg");
                                setFileSoapFrontSide = setFileSoapFrontSide.Replace("#SESSION_ID#", sessionID);

                                // Get the actual full file path
                                string fullFrontSidePath = uploadImagePathList[imageIndex * 2];

                                // filename from full path
                                string filenameFrontSide = Path.GetFileName(fullFrontSidePath);

                                // path with filename removed
                                string pathFrontSide = Path.GetDirectoryName(fullFrontSidePath);

                                // read file into a stream
                                byte[] bytesFrontSide;
                                // The whole image file is read into memory before it is Base64
                                // encoded into the request.
                                using (var memoryStreamFrontSide = new MemoryStream())
                                using (var imageStreamFrontSide = localFileSystem.LoadImage(pathFrontSide, filenameFrontSide))
                                {
                                    imageStreamFrontSide.CopyTo(memoryStreamFrontSide);
                                    bytesFrontSide = memoryStreamFrontSide.ToArray();
                                }

                                // converting to base64data
                                var base64DataStringFrontSide = Convert.ToBase64String(bytesFrontSide);

                                // replace base64data within the right FrontSide position of the template
                                setFileSoapFrontSide = setFileSoapFrontSide.Replace("#BASE64DATA#", base64DataStringFrontSide);

                                sb.Append(setFileSoapFrontSide);

                                // end setFile
                                sb.Append(LangeStrings.setFileDimeTemplateEnd);

                                // send SOAPENVELOP + encoded image to the GALLAVO Server
                                string finalOutputFrontSide = sb.ToString();

                                // The filled template is posted to the base URL as text/xml.
                                var responseFrontSide = await client.PostAsync(baseUrl,
                                    new StringContent(finalOutputFrontSide, Encoding.UTF8, "text/xml"));

                                // Only the HTTP status is checked. The response body is just
                                // logged.
                                if (responseFrontSide.IsSuccessStatusCode)
                                {
                                    string result = await responseFrontSide.Content.ReadAsStringAsync();
                                    Console.WriteLine("Front Image file upload successfull: " + result);
                                }
                                else
                                {
                                    // A failed upload ends the run with false. The item is not
                                    // marked done, so the next PayCommand sends this front side
                                    // again.
                                    string result = await responseFrontSide.Content.ReadAsStringAsync();
                                    Console.WriteLine("Front Image file upload NOT successfull: " + result);
                                    NoError = false;
                                    return false;
                                }

                                sb.Clear();
                                // Marks the front side as sent, so the item is skipped on later
                                // runs.
                                doneShoppingCartItems.Add(shoppingCartItem.ID + "front");
                            }

                            // Upload BackSide
                            if (!doneShoppingCartItems.Contains(shoppingCartItem.ID + "videoandback"))
                            {
                                // Stays null when the QR code could not be read, and then the
                                // request keeps the #BASE64DATA# placeholder.
                                byte[] backDecodedArray = null;

                                // a video has been captured for this motive
                                if (uploadVideoPathList[imageIndex] != String.Empty)
                                {
                                    // Upload Video to video service!
                                    VideoUploadId videoUploadId = await videoUploadService.UploadVideoFile(uploadVideoPathList[imageIndex], orderID);

                                    // An empty ID from the video service counts as failure.
                                    // Progress goes back to 0 and the back side stays unmarked for
                                    // a retry.
                                    if (videoUploadId.Id == Guid.Empty)
                                    {
                                        NoError = false;
                                        CurrentProgress = 0;
                                        return false;
                                    }
                                    // Param AppAvailable is "false": the client doesn't have our app yet, but he will have!
                                    string qrCodeUrl = "";
                                    // Only the exact stored value "false" selects the video server
                                    // link. Any other value leads to the landing page link
                                    // followed by "/?" and the ID.
                                    if (databaseService.ReadDBValue(imageName + "AppAvailable") == "false")
                                    {
                                        // The link is the configured video server address with the
                                        // upload ID appended.
                                        qrCodeUrl = Definitions.VideoUploadServer + videoUploadId.Id;
                                    }
                                    // client has already our app! So show only the Landingpage
                                    else
                                    {
                                        qrCodeUrl = Definitions.AppLandingPageUrl + "/?" + videoUploadId.Id;
                                    }

                                    // A QR code image is made for the link and read into a stream
                                    // through its StreamImageSource.
                                    Stream backQRCodeStream = await
                                                  ImageSourceExtensions.GetStreamFromImageSourceAsync
                                                  (DependencyService.Get<IQRCodeWriter>().CreateQRCode(qrCodeUrl) as StreamImageSource,
                                                  default(System.Threading.CancellationToken));

                                    // The whole QR stream is copied into a byte array.
                                    byte[] backQRCodeArray = ConvertToByteArray(backQRCodeStream);

                                    // Only with QR bytes in hand is the stored back side rebuilt.
                                    if (backQRCodeArray != null)
                                    {
                                        // filename from full path
                                        string filenameBackSideVideo = Path.GetFileName(uploadImagePathList[(imageIndex * 2) + 1]);

                                        // path with filename removed
                                        string pathBackSideVideo = Path.GetDirectoryName(uploadImagePathList[(imageIndex * 2) + 1]);

                                        // The stored back side is read from the path at index
                                        // 2i+1.
                                        byte[] orgBackSideArray;
                                        using (var memoryStreamOrgVideoBackSide = new MemoryStream())
                                        using (var imageStreamOrgVideoBackSide = localFileSystem.LoadImage(pathBackSideVideo, filenameBackSideVideo))
                                        {
                                            imageStreamOrgVideoBackSide.CopyTo(memoryStreamOrgVideoBackSide);
                                            orgBackSideArray = memoryStreamOrgVideoBackSide.ToArray();
                                        }

                                        // Both images are decoded with SkiaSharp, and the back
                                        // side is rebuilt with the new QR code.
                                        SkiaSharp.SKBitmap orgBack = SkiaSharp.SKBitmap.Decode(orgBackSideArray);
                                        SkiaSharp.SKBitmap newQRCode = SkiaSharp.SKBitmap.Decode(backQRCodeArray);

                                        // The rebuilt back side becomes the bytes that are
                                        // uploaded for this item.
                                        backDecodedArray = PreviewGenerator.ReCreateBacksideWithNewQRCode(orgBack, newQRCode);
                                    }
                                }
                                else // no video existing!
                                {
                                    // Without a video, the stored back side at index 2i+1 is read
                                    // and passed through RemoveStamp before the upload.
                                    string filenameBackSide = Path.GetFileName(uploadImagePathList[(imageIndex * 2) + 1]);

                                    // path with filename removed
                                    string pathBackSide = Path.GetDirectoryName(uploadImagePathList[(imageIndex * 2) + 1]);

                                    // The whole file is read into memory first.
                                    byte[] pdfBackSideArray;
                                    using (var memoryStreamBackSide = new MemoryStream())
                                    using (var imageStreamBackSide = localFileSystem.LoadImage(pathBackSide, filenameBackSide))
                                    {
                                        imageStreamBackSide.CopyTo(memoryStreamBackSide);
                                        pdfBackSideArray = memoryStreamBackSide.ToArray();
                                    }

                                    // The bytes are decoded into a SkiaSharp bitmap for
                                    // RemoveStamp.
                                    SkiaSharp.SKBitmap pdfBack = SkiaSharp.SKBitmap.Decode(pdfBackSideArray);
                                    backDecodedArray = PreviewGenerator.RemoveStamp(pdfBack);
                                }

                                // start setFile
                                sb.Append(LangeStrings.setFileDimeTemplateStart);

                                //backsizw sample
                                string setFileSoapBackSideVideo = LangeStrings.setFileDimeTemplate;

                                // BackSide template for BackSide Image
                                setFileSoapBackSideVideo = setFileSoapBackSideVideo.Replace("#SESSION_ID#", sessionID);
                                // The back request is filled like the front one. The first item
                                // sends back1.jpg.
                                setFileSoapBackSideVideo = setFileSoapBackSideVideo.Replace("#ORDER_ID#", orderID);
                                setFileSoapBackSideVideo = setFileSoapBackSideVideo.Replace("#FILENAME#", "back" + (imageIndex + 1) + ".jpg");
                                setFileSoapBackSideVideo = setFileSoapBackSideVideo.Replace("#SESSION_ID#", sessionID);

                                // replace base64data within the right FrontSide position of the template
                                if (backDecodedArray != null)
                                {
                                    // The rebuilt image is encoded and put into the request in
                                    // place of the data placeholder.
                                    string backBase64DataStringBackSideVideo = Convert.ToBase64String(backDecodedArray);
                                    setFileSoapBackSideVideo = setFileSoapBackSideVideo.Replace("#BASE64DATA#", backBase64DataStringBackSideVideo);
                                }
                                // The filled template is added between the start and end parts.
                                sb.Append(setFileSoapBackSideVideo);

                                // end setFile
                                sb.Append(LangeStrings.setFileDimeTemplateEnd);

                                // send SOAPENVELOP + encoded image to the GALLAVO Server
                                string finalOutputBackSideVideo = sb.ToString();

                                // Posted the same way as the front side.
                                var responseBackSideVideo = await client.PostAsync(baseUrl,
                                    new StringContent(finalOutputBackSideVideo, Encoding.UTF8, "text/xml"));

                                // Only the HTTP status decides success here too.
                                if (responseBackSideVideo.IsSuccessStatusCode)
                                {
                                    string result = await responseBackSideVideo.Content.ReadAsStringAsync();
                                    Console.WriteLine("Back Image file upload successfull: " + result);
                                }
                                else
                                {
                                    // Failure leaves the back side unmarked, so a retry rebuilds
                                    // and resends it, and for a video item it also uploads the
                                    // video again.
                                    string result = await responseBackSideVideo.Content.ReadAsStringAsync();
                                    Console.WriteLine("Back Image file upload NOT successfull: " + result);
                                    NoError = false;
                                    return false;
                                }

                                // The key covers both the video upload and the back image, and it
                                // is added only after both have succeeded.
                                doneShoppingCartItems.Add(shoppingCartItem.ID + "videoandback");
                                backDecodedArray = null;
                            }

                            // Incremented for skipped items too, so the index always matches the
                            // item's position in both path lists.
                            imageIndex++;
                        }

                        // CloseOrder
                        if (!doneCloseOrderClose)
                        {
                            // The final close, with ID and name "close", runs only after every
                            // item's front and back sides were sent.
                            NamedID namedIdTransfer = new NamedID();
                            namedIdTransfer.ID = "close";
                            namedIdTransfer.name = "close";
                            CurrentProgress = 0.9;
                            NamedID namedId = App.GallavoService.closeOrder(sessionID, namedIdTransfer, out invoiceNumber);
                            if (!(namedId.ID.Equals("0")))
                            {
                                Console.WriteLine("Error in CloseOrder: " + namedId.ID + " - " + namedId.name);
                                // This failure is also reported to App Center as an error, unlike
                                // the earlier steps.
                                Crashes.TrackError(new Exception("Error in CloseOrder: " + namedId.ID + " - " + namedId.name));
                                NoError = false;
                                return false;
                            }
                            else
                            {
                                Console.WriteLine("Order closed with Invoice Nr: " + invoiceNumber);
                                // On success, the order ID and invoice number are stored on App
                                // for other pages to read.
                                App.PTS_OrderID = orderID;
                                App.PTS_InvoiceNr = invoiceNumber;
                                // Once set, later runs skip the close step.
                                doneCloseOrderClose = true;
                            }
                        }

                        // All steps are done, and the run reports success.
                        CurrentProgress = 1;
                        return true;
                    }
                    finally
                    {
                        // The loading dialog is closed on every exit from the block, including
                        // early returns and exceptions.
                        pageDialog.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Network exceptions show the connection-lost alert from the worker thread and
                    // block until it is closed. Null then tells PayCommand that no further alert
                    // is needed.
                    if (ex is WebException || ex is SocketException || ex is HttpRequestException)
                    {
                        // The alert is awaited with Wait, so the worker thread stays blocked until
                        // the user closes it.
                        userDialogService.AlertAsync(TranslationTables.Translate("ConnectionLostText"), TranslationTables.Translate("ConnectionLostTitle")).Wait();
                        // Null is the value PayCommand reads to skip its own error alert.
                        NoError = null;
                        return false;
                    }
                    // Any other exception passes through the task to PayCommand.
                    throw;
                }
            });
            // After the task, this holds true, false or null as set by the last exit path.
            return NoError;
        }

        // Convert a Stream into a byte[]
        private byte[] ConvertToByteArray(Stream input)
        {
            // Copies from the stream's current position to its end in 16 KB chunks. The input
            // stream is not disposed here.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // A read that returns 0 ends the loop.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                // Returns an empty array for an empty stream and never returns null.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Stores the injected dialog, database, file system and video upload services and sets a
        /// neutral voucher and progress state. The order data only arrives in Init.
        /// </summary>
        public OrderOverviewPageModel(IUserDialogs userDialogs, IDatabase databaseService,
                                              ILocalFileSystem localFileSystem, IVideoUploadService videoUploadService)
        {
            userDialogService = userDialogs;
            this.databaseService = databaseService;
            this.localFileSystem = localFileSystem;
            this.videoUploadService = videoUploadService;

            // Sets a neutral voucher state before the page is first shown.
            VoucherCode = string.Empty;
            IsDeleteVoucherEnabled = false;

            // Progress starts at 0.
            CurrentProgress = 0;
        }

        /// <summary>
        /// Expects a PTSUploadPageParameter. Any other object becomes null, and reading its fields
        /// throws. It resets PaymentSuccess and the voucher, but not the done* flags or
        /// doneShoppingCartItems of this instance.
        /// </summary>
        public override void Init(object initData)
        {
            base.Init(initData);

            // A new checkout starts without a recorded payment.
            PaymentSuccess = false;

            // A new checkout also starts with an empty voucher field.
            VoucherCode = string.Empty;
            IsDeleteVoucherEnabled = false;
            DeleteVoucherCommand.Execute(null);

            // The session, order, price and payment type for this checkout all come from this
            // parameter.
            PTSUploadPageParameter parameter = initData as PTSUploadPageParameter;
            sessionID = parameter.sessionID;
            openSessionResponse = parameter.openSessionResponse;
            orderxml = parameter.orderxml;
            PTSOfferPriceForPayPal = parameter.PTSOfferPriceForPayPal;
            paymentType = parameter.paymentType;


            // The price includes tax at the configured rate. With a rate of 19 and 1999 cents:
            // 19.99 minus 19.99 / 119 * 100 (16.798...) gives a tax of 3.19 and a net amount of
            // 16.80.
            var offerPriceEuro = Math.Round((PTSOfferPriceForPayPal / 100), 2);
            var offerTax = Math.Round(offerPriceEuro
                                      - offerPriceEuro / (100 + Definitions.MwStValue) * 100, 2);
            TaxEuro = offerTax.ToString("0.00") + TranslationTables.Translate("Currency");
            // The label shows the translated text followed by the rate and " %".
            TaxLabelText = TranslationTables.Translate("TaxLabel") + Model.Definitions.MwStValue + " %";
            AllItemsEuro = (offerPriceEuro - offerTax).ToString("0.00") + TranslationTables.Translate("Currency");
            SumEuro = offerPriceEuro.ToString("0.00") + TranslationTables.Translate("Currency");

            ((OrderOverviewPage)CurrentPage).UpdateOffer(parameter.offer);

            // update user specific part of the screen
            AppStandard.Model.RestAPI.RestUser.REST_User loginUser = App.LoginUser;
            // The full name is shown only when both the first and the last name keys exist.
            if (loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Name_First") && loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Name_Last"))
            {
                OrderName = loginUser.Content["Ecom_ShipTo_Postal_Name_First"] + " " + loginUser.Content["Ecom_ShipTo_Postal_Name_Last"];
            }
            // The street is taken from the first street line when that key exists.
            if (loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Line1"))
            {
                OrderUserStreet = loginUser.Content["Ecom_ShipTo_Postal_Street_Line1"];
            }
            // Postal code and city are joined with a space, and only when both keys exist.
            if (loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_PostalCode") && loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_City"))
            {
                OrderUserPostalCodeCity = loginUser.Content["Ecom_ShipTo_Postal_PostalCode"] + " " + loginUser.Content["Ecom_ShipTo_Postal_City"];
            }
            // The company is filled only when its key exists.
            if (loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Company1"))
            {
                OrderUserCompany = loginUser.Content["Ecom_ShipTo_Postal_Street_Company1"];
            }
            // The country code is filled only when its key exists.
            if (loginUser.Content.ContainsKey("Ecom_ShipTo_Postal_CountryCode"))
            {
                OrderUserCountry = loginUser.Content["Ecom_ShipTo_Postal_CountryCode"];
            }

            // Mails an image to the test address. Only for testing.
            MessagingCenter.Unsubscribe<OrderOverviewPageModel, string>(this, "MailImageForTest");
            // Each Subscribe is preceded by an Unsubscribe for this instance, so a repeated Init
            // does not register the handler twice.
            MessagingCenter.Subscribe<OrderOverviewPageModel, string>(this, "MailImageForTest", (sender, values) =>
            {
                // The mail is built and sent on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    var messenger = CrossMessaging.Current.EmailMessenger;
                    // Nothing is sent when the device cannot send mail.
                    if (messenger.CanSendEmail)
                    {
                        // The message value is attached as a JPEG attachment.
                        var emailMessageBuilder = new EmailMessageBuilder()
                                                    .To(Definitions.TestEMailAddress)
                                                    .Subject("Image Test")
                                                    .Body("Sample Image Mail Test")
                                                    .WithAttachment(values, "image/JPEG")
                                                    .Build();
                        messenger.SendEmail(emailMessageBuilder);
                    }
                });
            });

            // If we return here after a PayPalPaymentPageModel we are happy!
            MessagingCenter.Unsubscribe<PayPalPaymentPageModel, string>(this, "PaypalExpress_Success");
            // The PayPal page returns its token here, and running PayCommand again continues
            // StartGallavoCommunication past the verification step.
            MessagingCenter.Subscribe<PayPalPaymentPageModel, string>(this, "PaypalExpress_Success", (sender, value) =>
            {
                // The flag must be set before PayCommand runs, so that StartGallavoCommunication
                // takes the after-payment path and sends the token.
                PaymentSuccess = true;
                paypalToken = value;
                PayCommand.Execute(null);
            });

            // If we return here after a WebCreditCardPaymentPageModel we are happy!
            MessagingCenter.Unsubscribe< WebCreditCardPaymentPageModel>(this, "WebCreditCard_Success");
            // The card page sends no token. Setting the flag alone makes the next run skip the
            // card branch and go to the uploads.
            MessagingCenter.Subscribe<WebCreditCardPaymentPageModel>(this, "WebCreditCard_Success", (sender) =>
            {
                // With this flag set, PayCommand goes to the uploads and then to the confirmation
                // page.
                PaymentSuccess = true;
                PayCommand.Execute(null);
            });
        }

        /// <summary>
        /// Runs when data comes back from a page above this one, and clears the recorded payment.
        /// </summary>
        public override void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);

            // After this, the next PayCommand takes the pre-payment path again, and the done flags
            // decide which steps it repeats.
            PaymentSuccess = false;
        }

        #region Ergebnisdaten des Gallavo Kommunikationsprozesses

        /// <summary>
        /// Filled through the out parameter of verifyPayment, and used by PayCommand as the address
        /// of the payment page.
        /// </summary>
        String PaymentURL = string.Empty;
        /// <summary>
        /// Each done flag records a step that succeeded, and later runs skip it. A successful
        /// redeem clears the XML and payment flags so that the changed order is sent again.
        /// </summary>
        Boolean doneOpenOrder = false;
        Boolean doneSetGALLAVOOrderXml = false;
        Boolean doneGetOrderInvoice = false;
        Boolean doneVerifyPayment = false;
        Boolean doneCloseOrderClose = false;
        Boolean doneCloseOrderEmpty = false;
        /// <summary>
        /// Set by both closeOrder calls and stored on App after the final close.
        /// </summary>
        string invoiceNumber = string.Empty;
        /// <summary>
        /// Holds cart item ID + "front" and ID + "videoandback" for the sides already uploaded.
        /// </summary>
        HashSet<string> doneShoppingCartItems = new HashSet<string>();

        string NewBackSidePath = string.Empty;
        #endregion
    }
}
