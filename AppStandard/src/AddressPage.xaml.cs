/*
 * Builds an address form page where finishing each text entry moves focus to the next field,
 * ending at the country picker.
 */
using FreshMvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressPage : ContentPage
    {
        public AddressPage()
        {
            // This must run before the subscriptions below, because it creates the named entries
            // they attach to.
            InitializeComponent();

            NameEntry.Completed += (s, e) => StreetEntry.Focus();
            StreetEntry.Completed += (s, e) => PostalCodeEntry.Focus();
            PostalCodeEntry.Completed += (s, e) => CityEntry.Focus();
            CityEntry.Completed += (s, e) => CountryPicker.Focus();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
