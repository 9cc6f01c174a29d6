/*
 * Login page that moves the button group to the top of its layout while the user name or password
 * entry has focus, and back to the bottom when that entry loses focus.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		public LoginPage()
		{
			InitializeComponent();
			UserName.Focused += Entry_Focused;
			Password.Focused += Entry_Focused;
			UserName.Unfocused += Entry_Unfocused;
			Password.Unfocused += Entry_Unfocused;
		}

		void Entry_Unfocused(object sender, FocusEventArgs e)
		{
			// EndAndExpand lets the button group take up the spare space and sit at the bottom.
			ButtonGroup.VerticalOptions = LayoutOptions.EndAndExpand;
		}

		void Entry_Focused(object sender, FocusEventArgs e)
		{
			ButtonGroup.VerticalOptions = LayoutOptions.Start;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();
		}
	}
}
