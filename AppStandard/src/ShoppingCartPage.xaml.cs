/*
 * Page that loads its XAML layout and swallows hardware back-button presses.
 */
using Xamarin.Forms;

namespace AppStandard
{
    public partial class ShoppingCartPage : ContentPage
    {
        public ShoppingCartPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page is not popped.
            return true;
        }
    }
}
