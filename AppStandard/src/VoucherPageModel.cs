/*
 * Collects a voucher code through VoucherCode; redeeming stores it in the static App.VoucherCode
 * and pops the page, while cancel pops without storing anything.
 */
using FreshMvvm;
using Xamarin.Forms;

namespace AppStandard
{
    public class VoucherPageModel : FreshBasePageModel
    {
        private string voucherCode = null;
        public string VoucherCode
        {
            get
            {
                return voucherCode;
            }
            set
            {
                voucherCode = value;
                // The literal must match the property name for bindings to refresh.
                RaisePropertyChanged("VoucherCode");
            }
        }

        public Command CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await CoreMethods.PopPageModel(null ,true, true);  
                });
            }
        }

        public Command RedeemVoucherCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // If no code was ever entered the field is still null, and that null
                    // overwrites App.VoucherCode.
                    App.VoucherCode = voucherCode;
                    await CoreMethods.PopPageModel(null , true, true);  
                });
            }
        }
    }
}
