/*
 * Sizes the web view to the app's screen and passes each finished navigation to the bound page
 * model.
 */
using Xamarin.Forms;

namespace AppStandard
{
	public partial class PayPalPaymentPage : ContentPage
	{
		public PayPalPaymentPage()
		{
			InitializeComponent();

			WebView.HeightRequest = App.DisplayScreenHeight;
			WebView.WidthRequest = App.DisplayScreenWidth;

			WebView.Navigated += (sender, e) =>
			{
				// Does nothing while the binding context is null or not a page model.
				if (BindingContext is PayPalPaymentPageModel pageModel)
					pageModel.OnNavigated(e);
			};
		}
	}
}
