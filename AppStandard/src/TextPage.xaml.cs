/*
 * Content page whose editor width is set from the screen width.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
	public partial class TextPage : ContentPage
	{
		public TextPage()
		{
			InitializeComponent();
            // Needs InitializeComponent first; a 400-wide screen gives 270.
            Editor.WidthRequest = App.DisplayScreenWidth - 130;
        }
	}
}
