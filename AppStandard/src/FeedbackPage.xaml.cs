/*
 * Feedback page with build-time compiled XAML; its constructor only loads the XAML-declared
 * layout.
 */
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FeedbackPage : ContentPage
	{
		public FeedbackPage ()
		{
			InitializeComponent ();
		}
	}
}
