/*
 * Xamarin.Forms page whose constructor only builds its layout from the paired XAML markup.
 */
using Xamarin.Forms;

namespace AppStandard
{
    public partial class OrderPage : ContentPage
    {
        public OrderPage()
        {
            InitializeComponent();
        }
    }
}
