/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressBookPage : ContentPage
    {
        public AddressBookPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
