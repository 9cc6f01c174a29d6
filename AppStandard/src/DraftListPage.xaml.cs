/*
 * A Xamarin.Forms page built from compiled XAML that stops the back button from leaving it.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DraftListPage : ContentPage
	{
		public DraftListPage ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Returning true marks the press as handled, so the platform does not pop this page.
		/// </summary>
		protected override bool OnBackButtonPressed ()
		{
			// Cancel the Back Button
			return true;
		}
	}
}
