/*
 * Login starts only when both entries are non-blank and the device has internet access. It then
 * runs GetSession, ActivateSession and GetUser in that order, each only if the step before
 * returned true, and pushes OrderPageModel with the returned user. Every failure path ends in a
 * translated alert, and any exception is reported to Crashes and shows the general login error.
 * The forgot-password and register commands only push their pages, with no init data.
 */
using System;
using Xamarin.Forms;
using AppStandard;
using FreshMvvm;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model.RestAPI.RestUser;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace AppStandard
{
    /// <summary>
    /// Logs a user in through the REST session and opens the order page with the returned user.
    /// </summary>
    public class LoginPageModel : FreshBasePageModel
    {

        /// <summary>
        /// These public fields back the properties. Writing them directly skips
        /// RaisePropertyChanged, so a bound entry would not update.
        /// </summary>
        public string userName;
        public string password;
        private readonly IUserDialogs userDialogService;
        private readonly IRestService restService;

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                RaisePropertyChanged(nameof(UserName));
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Only the constructor sets this flag, to false, within this class.
        /// </summary>
        private bool showUserNameEntryError;
        public bool ShowUserNameEntryError
        {
            get
            {
                return showUserNameEntryError;

            }
            set
            {
                showUserNameEntryError = value;
                RaisePropertyChanged(nameof(ShowUserNameEntryError));
            }
        }

        /// <summary>
        /// Each read of the property creates a new Command instance.
        /// </summary>
        public Command LoginCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // A null UserName or Password throws here. The exception is tracked and
                        // the login error is shown.
                        if (UserName.Trim().Length > 0 && Password.Trim().Length > 0)
                        {
                            // Only NetworkAccess.Internet counts as online. Limited, local or
                            // unknown access gets the internet alert below.
                            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                            {
                                // Holds the outcome of each session step in turn, and ends true
                                // only when GetSession and ActivateSession both succeed.
                                bool result = false;
                                // An empty user object is the fallback when the session steps
                                // fail. In that case result is false and the user object is not
                                // shown.
                                REST_User user = new REST_User
                                {
                                    Content = new System.Collections.Generic.Dictionary<
                                        string, string>()
                                };

                                using (userDialogService.Loading(TranslationTables.Translate("LoginText"), null, null, true))
                                {
                                    // When GetSession returns false, neither ActivateSession nor
                                    // GetUser runs, and the general login error follows.
                                    result = await restService.GetSession();
                                    if (result)
                                    {
                                        result = await restService.ActivateSession();
                                        if (result)
                                        {
                                            // The backing fields are read here, not the
                                            // properties, and they are passed without trimming.
                                            user = await restService.GetUser(userName, password);
                                            // The password is kept in App after GetUser returns,
                                            // whether or not a user was found.
                                            App.LoginUserPwd = password;
                                        }
                                    }
                                }
                                // The loading dialog is hidden again after the using block, which
                                // already disposed it.
                                userDialogService.HideLoading();
                                // This flag reflects only the two session steps, not whether
                                // GetUser found a user.
                                if (result)
                                {
                                    // A successful session can still return no user, and that case
                                    // gets its own alert.
                                    if (user != null)
                                    {
                                        //User gefunden, jetzt navigieren
                                        await this.CoreMethods.PushPageModel<OrderPageModel>(user);
                                    }
                                    else
                                    {
                                        // Reached when both session steps succeeded but GetUser
                                        // returned null.
                                        await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertLoginNoDataError"), TranslationTables.Translate("MsgAlertLoginNoDataTitle"), "OK");
                                    }
                                }
                                else
                                {
                                    // Shown when GetSession or ActivateSession returned false.
                                    await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertLoginError"), TranslationTables.Translate("MsgAlertLoginTitle"), "OK");
                                }
                            }
                            else
                            {
                                // The internet check comes after the blank check, so blank entries
                                // get their own alert even when offline.
                                await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertInternetError"), TranslationTables.Translate("MsgAlertInternetTitle"), "OK");
                            }
                        }
                        else
                        {
                            // Blank means empty after Trim, so "   " in either entry lands here.
                            await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertNoUserOrPwdError"), TranslationTables.Translate("MsgAlertNoUserOrPwdTitle"), "OK");
                        }
                    }
                    catch (Exception ex)
                    {
                        
                        // Exceptions from validation, the REST calls or navigation all end here.
                        // If one is thrown inside the using block, the HideLoading call above is
                        // skipped, but disposing the using block has already run.
                        Crashes.TrackError(ex);
                        // The user sees the same alert as for a failed session step, so the cause
                        // only shows in the tracked error.
                        await userDialogService.AlertAsync(TranslationTables.Translate("MsgAlertLoginError"), TranslationTables.Translate("MsgAlertLoginTitle"), "OK");

                    }
                });
            }
        }

        public Command ForgotPasswordCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Pushed without init data.
                    await this.CoreMethods.PushPageModel<ForgotPasswordPageModel>();
                });
            }
        }

        public Command RegisterCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Pushed without init data.
                    await this.CoreMethods.PushPageModel<RegisterPageModel>();
                });
            }
        }

        public LoginPageModel(IUserDialogs userDialogService, IRestService restService)
        {
            this.userDialogService = userDialogService;
            this.restService = restService;
            // Both entries start as empty strings, so Trim in LoginCommand has a value until the
            // view sets something else.
            UserName = string.Empty;
            Password = string.Empty;
            ShowUserNameEntryError = false;
        }
    }
}
