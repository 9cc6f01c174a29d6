/*
 * Shows a payment web page whose URL arrives as navigation data and watches where the web view
 * navigates. Init shows a loading dialog and disables cancel, and the first OnNavigated call hides
 * the dialog and re-enables cancel. When navigation reaches the success page, the page is popped
 * and the token from its query string is broadcast through MessagingCenter as
 * "PaypalExpress_Success". Reaching the error page shows an alert and pops. Any other URL just
 * stays displayed.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using Acr.UserDialogs;
using PortableRazor.Web;
using System.Threading.Tasks;


namespace AppStandard
{
    public class PayPalPaymentPageModel : FreshBasePageModel
    {

        Acr.UserDialogs.IUserDialogs userDialogService;

        public PayPalPaymentPageModel(Acr.UserDialogs.IUserDialogs userDialogService)
        {
            this.userDialogService = userDialogService;
            IsCancelButtonEnabled = true;
        }

        bool isLoading;
        string internalurl;
        public string url { get { return internalurl; } set { internalurl = value; RaisePropertyChanged(nameof(url)); } }

        bool isCancelButtonEnabled;
        public bool IsCancelButtonEnabled { get { return isCancelButtonEnabled; } set { isCancelButtonEnabled = value; RaisePropertyChanged(nameof(IsCancelButtonEnabled)); } }


        public override void Init(object initData)
        {
            base.Init(initData);
            // A non-string initData leaves url null.
            url = initData as string;
            IsCancelButtonEnabled = false;

            // The loading dialog is shown before the page can load, so the first completed
            // navigation always finds it to hide.
            userDialogService.ShowLoading(TranslationTables.Translate("MsgShowPayPalWebPage"));
            isLoading = true;
        }


        public Command CancelCommand { get => new Command(async () => await CoreMethods.PopPageModel(null, true)); }

        /// <summary>
        /// Called for each completed navigation of the web view. It is async void, so the caller
        /// does not wait for the pop or the alert.
        /// </summary>
        public async void OnNavigated(WebNavigatedEventArgs args)
        {
            // Webpage nach Ladevorgang anzeigen

            if (isLoading)
            {
                await Task.Run(() =>
                {
                    IsCancelButtonEnabled = true;
                    userDialogService.HideLoading();
                    isLoading = false;
                });
            }

            // Matched by prefix so that the query string appended to the success page is still
            // accepted; the comparison uses the current culture.
            if (args.Url.StartsWith("https://pay.shop-service.example/client/payment_ok.html", System.StringComparison.CurrentCulture))
            {
                // PayPal Prozess erfolgreich

                var query = new Uri(args.Url).Query;
                var queryValues = HttpUtility.ParseQueryString(query);

                // WebView schließen und die orginal orderpageseite anzeigen
                await CoreMethods.PopPageModel(null, true);
                IsCancelButtonEnabled = true;
                // Sent after the pop, so subscribers receive the value of the query's token
                // parameter once this page is gone.
                MessagingCenter.Send<PayPalPaymentPageModel, string>(this, "PaypalExpress_Success", queryValues["token"]);
            }
            else if (args.Url.StartsWith("https://pay.shop-service.example/client/payment_error.html", System.StringComparison.CurrentCulture))
            {
                // PayPal Prozess fehlerhaft
                IsCancelButtonEnabled = true;
                await userDialogService.AlertAsync(
                             TranslationTables.Translate("MsgPayPalDisplayErrorText"),
                             TranslationTables.Translate("MsgPayPalDisplayErrorTitle"),
                             "OK");

                // The alert is awaited first, so the page closes only after the user taps OK.
                await CoreMethods.PopPageModel(null, true);
            }
        }
    }
}
