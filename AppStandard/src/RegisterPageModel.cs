/*
 * View model for the sign-up page. The form binds to its text, date and consent properties, and
 * each text field has a matching highlight color that CheckMandatoryFields turns pink and the
 * field's setter turns white again. RegisterCommand reads all of this state. Once its checks pass,
 * it copies the fields into a REST_RegisterUser and hands that to the REST service after a session
 * has been fetched and activated. The outcome is shown in an alert, and only a successful
 * registration pops the page. The constructor fills every text field with an empty string before
 * use because the checks call Trim on them, and two commands open the terms and data protection
 * texts from local HTML files.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model.RestAPI;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// Sign-up form. Register runs the consent, connectivity, age, required-field and password
    /// confirmation checks in that order and shows one alert for the first check that fails.
    /// </summary>
    public class RegisterPageModel : FreshBasePageModel
    {
        /// <summary>
        /// Shows the alerts and the loading dialog of RegisterCommand. The missing-field toast in
        /// CheckMandatoryFields goes through the static UserDialogs.Instance instead.
        /// </summary>
        protected Acr.UserDialogs.IUserDialogs userDialogService;
        /// <summary>
        /// RegisterCommand makes three awaited calls on it in a fixed order: GetSession, then
        /// ActivateSession, then Register.
        /// </summary>
        IRestService restService;

        string userName;
        string companyName;
        string additionalAddressInfo;
        string street;
        string streetNr;
        string firstName;
        string lastName;
        /// <summary>
        /// RegisterCommand compares it with the current time in the age check and sends it as a
        /// short date string.
        /// </summary>
        DateTime birthdayDate;
        /// <summary>
        /// Nothing in this class sets this flag. It starts false, so CheckMandatoryFields marks the
        /// e-mail field and fails until the flag is set to true through its setter, which raises no
        /// change notification.
        /// </summary>
        bool eMailAddressValid;
        string postalCode;

        string city;
        string eMailAddress;

        /// <summary>
        /// The constructor fills it once with the two translated salutations. SalutationList
        /// returns this same list, and a List&lt;T&gt; raises no collection change events.
        /// </summary>
        List<string> salutationList = new List<string>();

        /// <summary>
        /// Every text setter resets its highlight to white, so a field marked as missing clears as
        /// soon as the user edits it.
        /// </summary>
        public string UserName { get { return userName; } set { CheckUserNameColor = Color.White; userName = value; RaisePropertyChanged(nameof(UserName)); } }
        public string CompanyName { get { return companyName; } set { CheckCompanyNameColor = Color.White; companyName = value; RaisePropertyChanged(nameof(CompanyName)); } }
        public string AdditionalAddressInfo { get { return additionalAddressInfo; } set { CheckAddAddressInfoColor = Color.White; additionalAddressInfo = value; RaisePropertyChanged(nameof(AdditionalAddressInfo)); } }
        public string Street { get { return street; } set { CheckStreetColor = Color.White; street = value; RaisePropertyChanged(nameof(Street)); } }
        public string StreetNr { get { return streetNr; } set { CheckStreetNrColor = Color.White; streetNr = value; RaisePropertyChanged(nameof(StreetNr)); } }
        public string FirstName { get { return firstName; } set { CheckFirstNameColor = Color.White; firstName = value; RaisePropertyChanged(nameof(FirstName)); } }
        public string LastName { get { return lastName; } set { CheckLastNameColor = Color.White; lastName = value; RaisePropertyChanged(nameof(LastName)); } }
        /// <summary>
        /// Unlike the text setters, this setter has no highlight to reset, because the birthday is
        /// checked by the age alert rather than by CheckMandatoryFields.
        /// </summary>
        public DateTime BirthdayDate { get { return birthdayDate; } set { birthdayDate = value; RaisePropertyChanged(nameof(BirthdayDate)); } }
        public bool EMailAddressValid { get { return eMailAddressValid; } set { eMailAddressValid = value; } }
        public string PostalCode { get { return postalCode; } set { CheckPostalCodeColor = Color.White; postalCode = value; RaisePropertyChanged(nameof(PostalCode)); } }
        public string City { get { return city; } set { CheckCityColor = Color.White; city = value; RaisePropertyChanged(nameof(City)); } }
        public string EMailAddress { get { return eMailAddress; } set { CheckEMailColor = Color.White; eMailAddress = value; RaisePropertyChanged(nameof(EMailAddress)); } }
        public List<string> SalutationList { get { return salutationList; } }

        string selectedSalutation;
        /// <summary>
        /// Sent as the name prefix of the registration, and the constructor sets it to the first
        /// list entry.
        /// </summary>
        public string SelectedSalutation
        {
            get { return selectedSalutation; }
            set
            {
                selectedSalutation = value;
                // A failure while notifying the binding is reported to App Center instead of being
                // thrown, so the salutation change itself is kept.
                try
                {
                    RaisePropertyChanged(nameof(SelectedSalutation));
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            }
        }


        /// <summary>
        /// Backing fields for Password and PasswordConfirm. Writing them directly skips the
        /// highlight reset and the change notification that the properties perform.
        /// </summary>
        public string password;
        public string passwordConfirm;

        /// <summary>
        /// The value is trimmed only for the blank test. RegisterCommand compares and sends it
        /// untrimmed, so "abc " and "abc" count as different passwords.
        /// </summary>
        public string Password { get { return password; } set { CheckPasswordColor = Color.White; password = value; RaisePropertyChanged(nameof(Password)); } }
        public string PasswordConfirm { get { return passwordConfirm; } set { CheckPasswordConfirmColor = Color.White; passwordConfirm = value; RaisePropertyChanged(nameof(PasswordConfirm)); } }

        /// <summary>
        /// AGBConfirmed and DSConfirmed must both be true before RegisterCommand does anything
        /// else. If either is false, only the consent alert appears. Neither setter raises a change
        /// notification.
        /// </summary>
        bool agbConfirmed;
        public bool AGBConfirmed
        { get { return agbConfirmed; } set { agbConfirmed = value; } }

        bool dsConfirmed;
        public bool DSConfirmed
        { get { return dsConfirmed; } set { dsConfirmed = value; } }


        #region Colorchange on TextChange
        Color checkUserNameColor;
        Color checkCompanyNameColor;
        Color checkFirstNameColor;
        Color checkLastNameColor;
        Color checkEMailColor;
        Color checkStreetColor;
        Color checkStreetNrColor;
        Color checkAddAddressInfoColor;
        Color checkPostalCodeColor;
        Color checkCityColor;
        Color checkPasswordColor;
        Color checkPasswordConfirmColor;

        public Color CheckUserNameColor { get { return checkUserNameColor; } set { checkUserNameColor = value; RaisePropertyChanged(nameof(CheckUserNameColor)); } }
        public Color CheckCompanyNameColor { get { return checkCompanyNameColor; } set { checkCompanyNameColor = value; RaisePropertyChanged(nameof(CheckCompanyNameColor)); } }
        public Color CheckFirstNameColor { get { return checkFirstNameColor; } set { checkFirstNameColor = value; RaisePropertyChanged(nameof(CheckFirstNameColor)); } }
        public Color CheckLastNameColor { get { return checkLastNameColor; } set { checkLastNameColor = value; RaisePropertyChanged(nameof(CheckLastNameColor)); } }
        public Color CheckEMailColor { get { return checkEMailColor; } set { checkEMailColor = value; RaisePropertyChanged(nameof(CheckEMailColor)); } }
        public Color CheckStreetColor { get { return checkStreetColor; } set { checkStreetColor = value; RaisePropertyChanged(nameof(CheckStreetColor)); } }
        public Color CheckStreetNrColor { get { return checkStreetNrColor; } set { checkStreetNrColor = value; RaisePropertyChanged(nameof(CheckStreetNrColor)); } }
        public Color CheckAddAddressInfoColor { get { return checkAddAddressInfoColor; } set { checkAddAddressInfoColor = value; RaisePropertyChanged(nameof(CheckAddAddressInfoColor)); } }
        public Color CheckPostalCodeColor { get { return checkPostalCodeColor; } set { checkPostalCodeColor = value; RaisePropertyChanged(nameof(CheckPostalCodeColor)); } }
        public Color CheckCityColor { get { return checkCityColor; } set { checkCityColor = value; RaisePropertyChanged(nameof(CheckCityColor)); } }
        public Color CheckPasswordColor { get { return checkPasswordColor; } set { checkPasswordColor = value; RaisePropertyChanged(nameof(CheckPasswordColor)); } }
        public Color CheckPasswordConfirmColor { get { return checkPasswordConfirmColor; } set { checkPasswordConfirmColor = value; RaisePropertyChanged(nameof(CheckPasswordConfirmColor)); } }
        #endregion

        /// <summary>
        /// Each read of this property builds a new Command around the same handler. All state the
        /// handler uses lives in the page model's fields, so the separate instances behave alike.
        /// </summary>
        public Command RegisterCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // AGB und Datenschutz bestätigt?
                    if (AGBConfirmed && DSConfirmed)
                    {
                        // Only NetworkAccess.Internet passes this test. Constrained, local-only or
                        // unknown access all lead to the internet error alert further down.
                        if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                        {
                            // Geburtstag im zulässingen Bereich 
                            if (BirthdayDate.AddYears(18) > DateTime.Now)
                            {
                                // The check adds 18 years to the birthday and rejects it if the
                                // result still lies after now. For example, the constructor's
                                // default plus 18 years gives the moment of construction, which is
                                // already past, so it passes. A birthday one day later gives
                                // tomorrow, which is after now, so this alert appears.
                                await userDialogService.AlertAsync(
                                TranslationTables.Translate("MsgAlertRegisterBirthdayToYoung"),
                                TranslationTables.Translate("MsgAlertRegisterBirthdayTitle"),
                                "OK");
                            }
                            else
                            {
                                // CheckMandatoryFields shows its own toast when it fails, so
                                // nothing more is shown here.
                                if (CheckMandatoryFields())
                                {
                                    // A confirmation that differs from the password stops the registration.
                                    var resultText = Password == PasswordConfirm ? string.Empty : TranslationTables.Translate("ErrorMsgPasswordCheck_NotEqual");

                                    // resultText is empty exactly when both entries are equal.
                                    // Otherwise it holds the translated mismatch text, which the
                                    // else branch shows.
                                    if (resultText == string.Empty)
                                    {
                                        // IsSuccess and resultReason are declared outside the
                                        // using block so that the alerts after it, shown once the
                                        // loading dialog is gone, can read the outcome.
                                        bool IsSuccess = false;
                                        string resultReason = "";
                                        // The loading dialog closes at the end of the using block,
                                        // before any result alert appears.
                                        using (userDialogService.Loading(TranslationTables.Translate("RegisterText")))
                                        {
                                            // GetSession's result replaces this value before
                                            // anything reads it.
                                            IsSuccess = true;

                                            // The form values are copied as they are, without
                                            // trimming. CheckMandatoryFields only ensures that the
                                            // required ones are not blank.
                                            REST_RegisterUser registerUser = new REST_RegisterUser();
                                            registerUser.Login = UserName;
                                            registerUser.Password = Password;
                                            registerUser.Ecom_ShipTo_Postal_Name_Prefix = SelectedSalutation;
                                            registerUser.Ecom_ShipTo_Postal_Name_First = FirstName;
                                            registerUser.Ecom_ShipTo_Postal_Name_Last = LastName;
                                            // Street and house number are sent as one line joined
                                            // by a space.
                                            registerUser.Ecom_ShipTo_Postal_Street_Line1 = Street + " " + StreetNr;
                                            registerUser.Ecom_ShipTo_Postal_PostalCode = PostalCode;
                                            registerUser.Ecom_ShipTo_Postal_City = City;
                                            // The country code is fixed and does not come from the
                                            // form.
                                            registerUser.Ecom_ShipTo_Postal_CountryCode = "DEU";
                                            registerUser.Ecom_ShipTo_Postal_Street_Company1 = CompanyName;
                                            // CheckMandatoryFields accepted this address only
                                            // while EMailAddressValid was true.
                                            registerUser.Ecom_ShipTo_Online_Email = EMailAddress;
                                            // The birthday is sent in the current culture's short
                                            // date format.
                                            registerUser.Birthday = BirthdayDate.ToShortDateString();

                                            // The session must be fetched and then activated
                                            // before Register is called. Each step runs only if
                                            // the previous one succeeded. If one fails,
                                            // resultReason stays empty and the generic error text
                                            // is shown.
                                            IsSuccess = await restService.GetSession();
                                            if (IsSuccess)
                                            {
                                                IsSuccess = await restService.ActivateSession();
                                                if (IsSuccess)
                                                {
                                                    resultReason = await restService.Register(registerUser);
                                                    // Only the exact reply "ok" counts as success. Any
                                                    // other reply is shown to the user as the error
                                                    // text.
                                                    IsSuccess = resultReason.Equals("ok");
                                                }
                                            }
                                        }

                                        // On success the user must confirm the alert first, so the
                                        // page is popped only after the dialog closes.
                                        if (IsSuccess)
                                        {
                                            await userDialogService.AlertAsync(
                                                TranslationTables.Translate("MsgAlertSuccessLoginText"),
                                                TranslationTables.Translate("MsgSuccessLoginTitle"),
                                                "OK");

                                            // Wieder auf Loginseite wechseln
                                            await CoreMethods.PopPageModel(null, false, true);
                                        }
                                        else
                                        {
                                            // A reply made only of whitespace is treated like an
                                            // empty one and also shows the translated generic
                                            // error text.
                                            await userDialogService.AlertAsync(
                                            string.IsNullOrWhiteSpace(resultReason) ? TranslationTables.Translate("MsgAlertRegisterError") : resultReason,
                                            TranslationTables.Translate("MsgAlertRegisterTitle"),
                                            "OK");
                                        }
                                    }
                                    else
                                    {
                                        // Reached only when the two password entries differ.
                                        await userDialogService.AlertAsync(
                                        resultText,
                                        TranslationTables.Translate("MsgAlertRegisterPwdTitle"),
                                        "OK");
                                    }
                                }
                            }
                        }
                        else
                        {
                            await userDialogService.AlertAsync(
                                                    TranslationTables.Translate("MsgAlertInternetError"),
                                                    TranslationTables.Translate("MsgAlertInternetTitle"),
                                                    "OK");
                        }
                    }
                    else
                    {
                        await userDialogService.AlertAsync(
                        TranslationTables.Translate("MsgAlertNoAGBConfirmed"),
                        TranslationTables.Translate("MsgAlertNoAGBConfirmedTitle"),
                        "OK");
                    }
                });
            }
        }

        /// <summary>
        /// Marks each empty or whitespace-only required field, and an e-mail address that the page's
        /// validator rejects, pink and returns false if any is missing. Company, additional address
        /// info and salutation are optional. Trim requires non-null values, which the constructor
        /// ensures by starting every field as an empty string.
        /// </summary>
        bool CheckMandatoryFields()
        {
            // Every check below runs even after one has failed, so all missing fields turn pink in
            // a single pass and the toast appears at most once. For example, with only City and
            // Password blank, both turn pink and the method returns false.
            bool contentComplete = true;

            // Only the user name is reset here. The other fields lose their pink highlight through
            // their setters when edited.
            CheckUserNameColor = Color.White;

            // fehlender User?
            if (UserName.Trim() == string.Empty)
            {
                CheckUserNameColor = Color.LightPink;
                contentComplete = false;
            }
            if (FirstName.Trim() == string.Empty)
            {
                CheckFirstNameColor = Color.LightPink;
                contentComplete = false;
            }
            if (LastName.Trim() == string.Empty)
            {
                CheckLastNameColor = Color.LightPink;
                contentComplete = false;
            }
            // A non-blank address still fails here while EMailAddressValid is false.
            if (EMailAddress.Trim() == string.Empty || !EMailAddressValid)
            {
                CheckEMailColor = Color.LightPink;
                contentComplete = false;
            }
            if (Street.Trim() == string.Empty)
            {
                CheckStreetColor = Color.LightPink;
                contentComplete = false;
            }
            if (StreetNr.Trim() == string.Empty)
            {
                CheckStreetNrColor = Color.LightPink;
                contentComplete = false;
            }
            if (PostalCode.Trim() == string.Empty)
            {
                CheckPostalCodeColor = Color.LightPink;
                contentComplete = false;
            }
            if (City.Trim() == string.Empty)
            {
                CheckCityColor = Color.LightPink;
                contentComplete = false;
            }
            // The password fields are tested here only for being blank. Whether they match is
            // decided afterwards in RegisterCommand.
            if (Password.Trim() == string.Empty)
            {
                CheckPasswordColor = Color.LightPink;
                contentComplete = false;
            }
            if (PasswordConfirm.Trim() == string.Empty)
            {
                CheckPasswordConfirmColor = Color.LightPink;
                contentComplete = false;
            }

            // The toast is shown only on failure. A complete form returns true without any message
            // from this method.
            if (!contentComplete)
            {
                // The toast text is a fixed German string and does not go through
                // TranslationTables, unlike the alerts.
                ToastConfig toastConfig = new ToastConfig($"  Bitte fehlende Angaben eintragen");
                // The toast stays for 10 seconds at the bottom of the screen.
                toastConfig.Duration = new TimeSpan(0, 0, 10);
                toastConfig.Position = ToastPosition.Bottom;
                // FromArgb with three arguments sets alpha to 255, so the background is an opaque
                // red.
                toastConfig.SetBackgroundColor(System.Drawing.Color.FromArgb(226, 6, 19));
                UserDialogs.Instance.Toast(toastConfig);
            }

            return (contentComplete);
        }

        /// <summary>
        /// Reads the terms as HTML from a local file chosen by App.Language, through the platform's
        /// ISystemHelper, and shows it on a WebTextPageModel page with a translated title.
        /// </summary>
        public Command ShowAGBCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The file name is built from the language value's text, so a language whose
                    // ToString gives "de" reads "agb_de.html".
                    await CoreMethods.PushPageModel<WebTextPageModel>(
                        new WebtextPageModelInitData()
                        {
                            Title = TranslationTables.Translate("AGBPageTitle"),
                            HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString("agb_" + App.Language.ToString() + ".html")
                        });
                });
            }
        }

        public Command ShowDataprotectionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Built the same way as in ShowAGBCommand, but with the "datenschutz_" prefix
                    // for the data protection text.
                    await CoreMethods.PushPageModel<WebTextPageModel>(
                        new WebtextPageModelInitData()
                        {
                            Title = TranslationTables.Translate("DataProtectionPageTitle"),
                            HtmlText = DependencyService.Get<ISystemHelper>().ReadFileToString("datenschutz_" + App.Language.ToString() + ".html")
                        });
                });
            }
        }

        public Command RegisterCancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Wieder auf Loginseite wechseln
                    await CoreMethods.PopPageModel(null, true);
                });
            }
        }

        /// <summary>
        /// The steps run in this order: salutations, then birthday, then the empty text fields,
        /// then the highlight colors.
        /// </summary>
        public RegisterPageModel(IUserDialogs userDialogService, IRestService restService)
        {
            this.userDialogService = userDialogService;
            this.restService = restService;

            //Male/Female in language von Translation holen
            SalutationList.Add(TranslationTables.Translate("SalutationMen"));
            SalutationList.Add(TranslationTables.Translate("SalutationWomen"));
            // The first translated entry is the default salutation.
            SelectedSalutation = SalutationList[0];


            // The default birthday lies exactly at the minimum age, so the picker starts at a date
            // that passes the age check.
            BirthdayDate = DateTime.Now.AddYears(-18);

            // Fields start empty rather than null because CheckMandatoryFields calls Trim on them.
            UserName = String.Empty;
            CompanyName = String.Empty;
            FirstName = String.Empty;
            LastName = String.Empty;
            EMailAddress = String.Empty;
            Street = String.Empty;
            StreetNr = String.Empty;
            AdditionalAddressInfo = String.Empty;
            PostalCode = String.Empty;
            City = String.Empty;
            Password = String.Empty;
            PasswordConfirm = String.Empty;

            // The text setters above have already set these colors. These lines set them white
            // once more, and each raises its change notification again.
            CheckUserNameColor = Color.White;
            CheckCompanyNameColor = Color.White;
            CheckFirstNameColor = Color.White;
            CheckLastNameColor = Color.White;
            CheckEMailColor = Color.White;
            CheckEMailColor = Color.White;
            CheckStreetColor = Color.White;
            CheckStreetNrColor = Color.White;
            CheckPostalCodeColor = Color.White;
            CheckCityColor = Color.White;
            CheckPasswordColor = Color.White;
            CheckPasswordConfirmColor = Color.White;
        }
    }
}
