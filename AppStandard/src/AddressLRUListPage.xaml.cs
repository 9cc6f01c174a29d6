/*
 * Content page whose whole layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AddressLRUListPage : ContentPage
	{
		public AddressLRUListPage ()
		{
			// Builds the XAML controls, so it must run before they are used.
			InitializeComponent ();
		}
	}
}
