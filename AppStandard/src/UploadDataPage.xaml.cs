/*
 * Declares a Xamarin.Forms page whose layout is loaded from its XAML markup.
 */
using Xamarin.Forms;

namespace AppStandard
{
    public partial class UploadDataPage : ContentPage
    {
        public UploadDataPage()
        {
            // Loads the XAML-declared controls, which must happen before anything uses them.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
