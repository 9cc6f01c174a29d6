/*
 * Asks the server to reset the password for an entered e-mail address. ResetPasswordCommand runs
 * three REST calls in order behind a loading dialog, with each call running only if the previous
 * one succeeded. It then shows a success alert and leaves the page, or shows an error alert.
 * EMailAddressValid and ShowEMailEntryError are bindable state for the entry field.
 */
using System;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model.RestAPI;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace AppStandard
{
    public class ForgotPasswordPageModel : FreshBasePageModel
    {
        protected IUserDialogs userDialogService;
        private readonly IRestService restService;

        private string eMailAddress;
        public string EMailAddress
        {
            get
            {
                return eMailAddress;

            }
            set
            {
                eMailAddress = value;
                RaisePropertyChanged(nameof(EMailAddress));
            }
        }

        /// <summary>
        /// Nothing in this class computes this flag; it has to be set from outside, through
        /// binding, before the command will send anything.
        /// </summary>
        private bool eMailAddressValid;
        public bool EMailAddressValid
        {
            get
            {
                return eMailAddressValid;

            }
            set
            {
                eMailAddressValid = value;
                RaisePropertyChanged(nameof(EMailAddressValid));
            }
        }

        private bool showEMailEntryError;
        public bool ShowEMailEntryError
        {
            get
            {
                return showEMailEntryError;

            }
            set
            {
                showEMailEntryError = value;
                RaisePropertyChanged(nameof(ShowEMailEntryError));
            }
        }        

        /// <summary>
        /// The page starts with an empty, invalid address and the entry error shown.
        /// </summary>
        public ForgotPasswordPageModel(IUserDialogs userDialogService, IRestService restService)
        {
            this.userDialogService = userDialogService;
            this.restService = restService;
            EMailAddress = string.Empty;
            EMailAddressValid = false;
            ShowEMailEntryError = true;

        }

        public Command ResetPasswordCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // The address must be non-blank and flagged as valid; otherwise only the
                        // invalid-mail alert appears.
                        if (!string.IsNullOrWhiteSpace(EMailAddress) && EMailAddressValid)
                        {
                            bool executed = false;
                            // The loading dialog is disposed when the using block ends, including
                            // when an exception is thrown, so the alerts below appear without it.
                            using (userDialogService.Loading(TranslationTables.Translate("ResetPasswordText"), null, null, true))
                            {
                                // A session is requested, then activated, and only then is the
                                // reset sent. The first false result skips the rest and ends in
                                // the error alert.
                                executed = await restService.GetSession();
                                if (executed)
                                {
                                    executed = await restService.ActivateSession();
                                    if (executed)
                                    {
                                        executed = await restService.ForgotPassword(EMailAddress);
                                    }
                                }
                            }
                            if (executed)
                            {
                                await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertSuccessResetPwdText"), TranslationTables.Translate("MsgSuccessResetPwdTitle"), "OK");
                                // The page is left only after a successful reset and after the
                                // user has dismissed the alert.
                                await CoreMethods.PopPageModel();
                            }
                            else
                            {
                                await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertResetPwdError"), TranslationTables.Translate("MsgAlertResetPwdTitle"), "OK");
                            }
                        }
                        else
                        {
                            await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertResetPwdInvalidMail"), TranslationTables.Translate("MsgAlertResetPwdTitle"), "OK");
                        }
                    }
                    catch (Exception ex)
                    {
                        
                        // Exceptions are reported to App Center and swallowed, so the user sees no
                        // alert in that case.
                        Crashes.TrackError(ex);

                    }
                });
            }
        }
    }
}
