/*
 * Builds a page that sizes its web view to the app's stored screen dimensions.
 */
using Xamarin.Forms;

namespace AppStandard
{
	public partial class WebCreditCardPaymentPage : ContentPage
	{
		public WebCreditCardPaymentPage()
		{
			InitializeComponent();
			// Sizing follows InitializeComponent, which loads the page's XAML controls.
			this.WebView.HeightRequest = App.DisplayScreenHeight;
			this.WebView.WidthRequest = App.DisplayScreenWidth;
		}
	}
}
