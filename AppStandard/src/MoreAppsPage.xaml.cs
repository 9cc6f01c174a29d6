/*
 * Shows a page whose web view is sized to the screen dimensions held on App.
 */
using Xamarin.Forms;

namespace AppStandard
{
	public partial class MoreAppsPage : ContentPage
	{
		public MoreAppsPage ()
		{
			InitializeComponent ();

            WebView.HeightRequest = App.DisplayScreenHeight;
            WebView.WidthRequest = App.DisplayScreenWidth;
		}
	}
}
