using System.ComponentModel.Design;
using Xamarin.Forms;

namespace AppStandard
{
	public partial class SettingsPage : ContentPage
	{
		public SettingsPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returning true marks the press as handled, so the page never pops.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			// Disable the back button on this screen
			return true;
		}
	}
}
