/*
 * Sizes the entry fields from the screen width and sets section heights per platform when the page
 * is built, then copies the email validator's result into the page model whenever a
 * property-changed event arrives.
 */
using System.ComponentModel;
using FreshMvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlFilePath("View/Payment/RegisterPage.xaml")]
    public partial class RegisterPage : ContentPage
    {
        public RegisterPage()
        {
            // Must run first so the named XAML elements exist before their sizes are set.
            InitializeComponent();

            //StreetEntry
            StreetEntry.WidthRequest = App.DisplayScreenWidth - 50d - 10d - 10d - 10d - 40d;
            // Leaves a fixed 140 units beside the city field, so a 400-wide screen gives it 260.
            CityEntry.WidthRequest = App.DisplayScreenWidth - 40d - 70d - 30d;

            //section height due to different platform row height
            if (Device.RuntimePlatform == Device.iOS)
            {
                TableSectionViewCell_PersonalData.Height = 400d;
                TableSectionViewCell_InvoiceAddress.Height = 190d;
                TableSectionViewCell_Password.Height = 160d;
            }
            // On any platform other than iOS or Android, the section heights are left unchanged
            // here.
            if (Device.RuntimePlatform == Device.Android)
            {
                TableSectionViewCell_PersonalData.Height = 540d;
                TableSectionViewCell_InvoiceAddress.Height = 250d;
                TableSectionViewCell_Password.Height = 200d;
            }
        }

        const int PlattformRowHeight_IOS = 50;
        const int PlattformRowHeight_Android = 70;

        /// <summary>
        /// Copies the validator state for every event it receives, whichever property changed.
        /// </summary>
        void Handle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Gives null if the binding context is unset or is another type, and the check below
            // then skips the copy.
            var vm = BindingContext as RegisterPageModel;

            if (vm != null)
                vm.EMailAddressValid = emailValidator.IsValid;
        }
    }
}
