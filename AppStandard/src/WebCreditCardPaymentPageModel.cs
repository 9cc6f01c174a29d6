/*
 * Hosts a web credit-card payment page whose starting address arrives as the navigation init data.
 * A web view bound to NavigatingCommand reports each navigation. An address starting with the
 * success prefix pops the page and then sends a WebCreditCard_Success message. An address starting
 * with the error prefix shows a translated alert before popping, and any other address is left to
 * load. Cancel simply pops.
 */
using System;
using Acr.UserDialogs;
using FreshMvvm;
using Xamarin.Forms;
using static System.String;

namespace AppStandard
{
    public class WebCreditCardPaymentPageModel : FreshBasePageModel
    {
        private IUserDialogs userDialogService;
        private string internalurl;
        public string url
        {
            get
            {
                return internalurl;
            }
            set
            {
                internalurl = value;
                RaisePropertyChanged();
            }
        }

        public Command CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await CoreMethods.PopPageModel(null, true, true);
                });
            }
        }

        public Command<WebNavigatingEventArgs> NavigatingCommand
        {
            get
            {
                return new Command<WebNavigatingEventArgs>(async args =>
                {
                    // This is a prefix test, so a query string or fragment after the page name
                    // still counts as a match.
                    if (args.Url.StartsWith("https://payment.example/client/ccpayment_ok.html", StringComparison.CurrentCulture))
                    {
                        await CoreMethods.PopPageModel(null, true, true);
                        // The pop is awaited first, so subscribers get the message only after this
                        // page has left the navigation stack.
                        MessagingCenter.Send<WebCreditCardPaymentPageModel>(this, "WebCreditCard_Success");

                    }
                    else if (args.Url.StartsWith("https://payment.example/client/ccpayment_error.html", StringComparison.CurrentCulture))
                    {
                        await userDialogService.AlertAsync(TranslationTables.Translate("MsgWebCreditCardDisplayErrorText"), TranslationTables.Translate("MsgWebCreditCardDisplayErrorTitle"), "OK");
                        await CoreMethods.PopPageModel(null, true, true);
                    }
                });
            }
        }

        public WebCreditCardPaymentPageModel(IUserDialogs userDialogService)
        {
            this.userDialogService = userDialogService;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // An init value that is not a string becomes a null url through the as cast.
            url = initData as string;
        }
    }
}
