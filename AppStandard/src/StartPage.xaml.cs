/*
 * A start page that the hardware back button cannot leave, because the override reports every
 * press as already handled.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        public StartPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
