using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    public partial class VoucherPage : ContentPage
    {
        public VoucherPage()
        {
            // Builds the XAML layout; VoucherEntry stays null before this call.
            InitializeComponent();
        }
    }
}
