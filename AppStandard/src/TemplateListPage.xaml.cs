/*
 * A XAML-compiled Xamarin.Forms page that builds its markup on construction and keeps the hardware
 * back button from leaving it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateListPage : ContentPage
    {
        public TemplateListPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the default back navigation never
            // runs.
            return true;
        }
    }
}
