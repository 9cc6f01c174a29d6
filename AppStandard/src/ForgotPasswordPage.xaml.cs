/*
 * Code-behind for a page that copies an email validator's result onto its bound view model
 * whenever a watched property changes.
 */
using System.ComponentModel;
using Xamarin.Forms;
using FFImageLoading.Forms;
using Acr.UserDialogs;

namespace AppStandard
{
	public partial class ForgotPasswordPage : ContentPage
	{
		public ForgotPasswordPage ()
		{
			InitializeComponent ();
		}

        void Handle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var viewmodel = BindingContext as ForgotPasswordPageModel;
            // If the binding context is missing or of another type, the cast yields null and
            // nothing is updated.
            if (viewmodel != null)
            {
                viewmodel.EMailAddressValid = emailValidator.IsValid;
                // The error flag is always the inverse of validity.
                viewmodel.ShowEMailEntryError = ! viewmodel.EMailAddressValid;
            }
        }
    }
}
