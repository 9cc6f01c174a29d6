/*
 * Backs an order screen. Init takes the logged-in user passed in as navigation data, stores it in
 * App.LoginUser and copies its shipping fields into bindable text properties. Two bool properties
 * act as a radio pair for the payment method, with each setter flipping the other. The upload
 * command turns the selected pair into a method name and passes it as navigation data to
 * UploadDataPageModel. The voucher command opens VoucherPageModel.
 */
using Acr.UserDialogs;
using AppStandard.Model.RestAPI;
using FreshMvvm;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public class OrderPageModel : FreshBasePageModel
    {
        string orderUserName;

        /// <summary>
        /// Each text property raises PropertyChanged on every set, even when the value is
        /// unchanged, so bound entries refresh when Init fills them.
        /// </summary>
        public string OrderUserName
          {
            get { return orderUserName; }
            set { orderUserName = value; RaisePropertyChanged(nameof(OrderUserName)); }
        }

        string orderUserStreet;
        public string OrderUserStreet
          {
            get { return orderUserStreet; }
            set { orderUserStreet = value; RaisePropertyChanged(nameof(OrderUserStreet)); }
        }

        string orderUserPostalCodeCity;
        public string OrderUserPostalCodeCity
        {
            get { return orderUserPostalCodeCity; }
            set { orderUserPostalCodeCity = value; RaisePropertyChanged(nameof(OrderUserPostalCodeCity)); }
        }

        string orderUserCompany;
        public string OrderUserCompany
        {
            get { return orderUserCompany; }
            set { orderUserCompany = value; RaisePropertyChanged(nameof(OrderUserCompany)); }
        }

        string orderUserCountry;
        public string OrderUserCountry
        {
            get { return orderUserCountry; }
            set { orderUserCountry = value; RaisePropertyChanged(nameof(OrderUserCountry)); }
        }
        bool isPaymentMethodPayPal;

        /// <summary>
        /// Set only while the PayPal setter pushes its negation into the card setter, so the card
        /// setter does not call back into the PayPal setter. Without it the two setters would call
        /// each other until the stack overflows.
        /// </summary>
        bool internalPaymentMethodSwitch = false;
        public bool IsPaymentMethodPayPal
        {
            get { return isPaymentMethodPayPal; }
            set
            {
                isPaymentMethodPayPal = value;
                internalPaymentMethodSwitch = true;
                IsPaymentMethodWebCreditCard = !IsPaymentMethodPayPal;
                internalPaymentMethodSwitch = false;
                RaisePropertyChanged(nameof(IsPaymentMethodPayPal));
            }
        }

        bool isPaymentMethodWebCreditCard;
        /// <summary>
        /// Trace when the card is picked: the field becomes true and the guard is off, so
        /// IsPaymentMethodPayPal is set to false. That setter sets the card to !false = true with
        /// the guard on and returns. Both properties then raise change notifications, the card one
        /// twice.
        /// </summary>
        public bool IsPaymentMethodWebCreditCard
        {
            get { return isPaymentMethodWebCreditCard; }
            set
            {
                isPaymentMethodWebCreditCard = value;
                if (!internalPaymentMethodSwitch)
                {
                    IsPaymentMethodPayPal = !IsPaymentMethodWebCreditCard;
                }
                RaisePropertyChanged(nameof(IsPaymentMethodWebCreditCard));
            }
        }


        /// <summary>
        /// A new Command is built on each read of the property, and the voucher page is pushed
        /// modally with no data.
        /// </summary>
        public Command VoucherCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await CoreMethods.PushPageModel<VoucherPageModel>(null, true);
                });
            }
        }

        public Command StartUploadDataCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Because the setters keep the two flags opposite, one of the two names is
                    // picked once Init has run.
                    string strMethod = string.Empty;
                    if (IsPaymentMethodPayPal)
                    {
                        strMethod = "PaypalExpress";
                    }
                    if (IsPaymentMethodWebCreditCard)
                    {
                        strMethod = "WebCreditCard";
                    }
                    // The method name is the navigation data for the upload page, which is pushed
                    // non-modally.
                    await CoreMethods.PushPageModel<UploadDataPageModel>(strMethod, false, true);
                });
            }
        }

        Acr.UserDialogs.IUserDialogs userDialogService;

        public OrderPageModel(IUserDialogs userDialogService)
        {
            this.userDialogService = userDialogService;
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            orderUserName = string.Empty;
            OrderUserStreet = string.Empty;
            OrderUserPostalCodeCity = string.Empty;
            OrderUserCountry = string.Empty;
            // Setting PayPal to true already sets the card flag to false. The next line repeats
            // that through the card setter, which sets PayPal back to true.
            IsPaymentMethodPayPal = true;
            IsPaymentMethodWebCreditCard = false;

            // Only a REST_User passed as navigation data fills the form. Any other value,
            // including null, skips the copying below.
            if (initData is Model.RestAPI.RestUser.REST_User currentUser)
            {
                App.LoginUser = currentUser;
                #region Put user data in textentrys

                // Combined values need both keys and are joined with one space. If only one key is
                // present, the entry is not set here.
                if (currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_Name_First") && currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_Name_Last"))
                {
                    OrderUserName = currentUser.Content["Ecom_ShipTo_Postal_Name_First"] + " " + currentUser.Content["Ecom_ShipTo_Postal_Name_Last"];
                }

                if (currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Line1"))
                {
                    OrderUserStreet = currentUser.Content["Ecom_ShipTo_Postal_Street_Line1"];
                }

                // For example, postal code "10115" and city "Berlin" give "10115 Berlin".
                if (currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_PostalCode") && currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_City"))
                {
                    OrderUserPostalCodeCity = currentUser.Content["Ecom_ShipTo_Postal_PostalCode"] + " " + currentUser.Content["Ecom_ShipTo_Postal_City"];
                }

                if (currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_Street_Company1"))
                {
                    OrderUserCompany = currentUser.Content["Ecom_ShipTo_Postal_Street_Company1"];
                }

                // The entry gets the stored country code as is, not a country name.
                if (currentUser.Content.ContainsKey("Ecom_ShipTo_Postal_CountryCode"))
                {
                    OrderUserCountry = currentUser.Content["Ecom_ShipTo_Postal_CountryCode"];
                }
                #endregion
            }
        }
    }
}
