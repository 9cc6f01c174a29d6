/*
 * Runs the camera screen. When its page model sends a camera request, the page asks for camera and
 * storage permission, copies the stored timer, motion and hand-detection settings into static App
 * values, and shows one reusable camera page modally. When that camera page reports a photo, the
 * handler closes it and refreshes the model's share and icon properties. It then shows a one-time
 * photo hint and saves the photo counter. The page model is expected as BindingContext: the
 * message filter compares against it and the result handler casts to it.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using AppStandard.Interfaces;
using Microsoft.AppCenter.Crashes;

namespace AppStandard
{
    public partial class CameraFotoPage : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and pushed again on every camera request, so its
        /// OnPhotoResult handler is attached only once.
        /// </summary>
        CustomControl.CameraPage cameraPage;

        public CameraFotoPage()
        {
            InitializeComponent();

            // Sets the text of the back button that pages pushed on top of this one show on iOS.
            NavigationPage.SetBackButtonTitle(this, TranslationTables.Translate("BackButtonText"));

            cameraPage = new CustomControl.CameraPage();
            // Attached before any push, so the first photo already reaches
            // CameraPage_OnPhotoResult.
            cameraPage.OnPhotoResult += CameraPage_OnPhotoResult;

            // The message comes from CameraFotoPageModel.OpenCameraCommand, and only after its
            // photo-limit check passes.
            MessagingCenter.Subscribe<CameraFotoPageModel>(this, "OpenCameraViewControler", async (sender) =>
            {
                // Only this page's own model opens its camera; an earlier page of the session
                // leaves the message to the page that sent it.
                if (sender != BindingContext)
                    return;
                try
                {
                    // Storage is requested only after camera access is granted. If either is
                    // refused, the handler ends without a message and the camera stays closed.
                    var status = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
                    if (status == PermissionStatus.Granted)
                    {
                        var storageStatus = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
                        if (storageStatus == PermissionStatus.Granted)
                        {
                            // Settings are read fresh on each request, so values saved elsewhere
                            // apply to the next camera open.
                            IDatabase databaseService = FreshMvvm.FreshIOC.Container.Resolve<IDatabase>();

                            // TimerSeconds
                            string readSelectedTimerSecondsIndividualValue = databaseService.ReadDBValue("SelectedTimerSecondsIndividualValue");
                            // An individual timer value takes precedence, and the preset value is
                            // used only when it is empty. Any text that fails to parse falls back
                            // to 5 seconds.
                            if (!string.IsNullOrEmpty(readSelectedTimerSecondsIndividualValue))
                            {
                                Int32 seconds = 0;
                                if (Int32.TryParse(readSelectedTimerSecondsIndividualValue, out seconds))
                                App.TimeSeconds = seconds;
                                else
                                App.TimeSeconds = 5;                           
                            }
                            else
                            {
                                // Int32.TryParse returns false for unparsable or null text, which
                                // also ends in the 5-second default.
                                string readSelectedTimerSecondValue = databaseService.ReadDBValue("SelectedTimerSecondValue");
                                if (readSelectedTimerSecondValue==string.Empty)
                                {
                                    App.TimeSeconds = 5;
                                }
                                else
                                {
                                    Int32 seconds = 0;
                                    if (Int32.TryParse(readSelectedTimerSecondValue, out seconds))
                                        App.TimeSeconds = seconds;
                                    else
                                        App.TimeSeconds = 5;
                                }                               
                            }

                             // MotionSlider
                            string readSelectedMotionSlider = databaseService.ReadDBValue("SelectedMotionSliderValue");
                            // When no slider value is stored, App.MotionSliderValue keeps whatever
                            // it already holds.
                            if (!string.IsNullOrEmpty(readSelectedMotionSlider))
                            {
                                double sliderValue = 0;
                                if (double.TryParse(readSelectedMotionSlider, out sliderValue))
                                {
                                    // The stored value is shifted by one before scaling. A stored
                                    // 2 gives 1600 - 3*150 = 1150, the same as the fallback for
                                    // unparsable text, and a stored 0 gives 1450.
                                    sliderValue += 1;
                                    App.MotionSliderValue = 1600 - sliderValue*150;                
                                }
                                else
                                   App.MotionSliderValue = 1150;                               
                            }

                            // MLHandDetection
                            string readSelectedMLHandDetectionCheck = databaseService.ReadDBValue("MLHandDetectionEnabled");
                            if (!string.IsNullOrEmpty(readSelectedMLHandDetectionCheck))
                            {
                                // Compared after ToUpper, so any casing of "true" enables it and
                                // any other text disables it.
                                App.MLHandDetectionEnabled = (readSelectedMLHandDetectionCheck.ToUpper() == "TRUE") ? true : false;
                            }
                            else
                            {
                                App.MLHandDetectionEnabled = false;
                            }

                            // A failing push is reported to App Center and the handler ends
                            // normally. The outer catch covers the permission and database calls.
                            try
                            {
                                await Navigation.PushModalAsync(cameraPage, true);
                            }
                            catch (Exception openCameraError)
                            {
                                Crashes.TrackError(openCameraError);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            });
        }

        /// <summary>
        /// Runs when the camera page reports a photo. It first closes the modal camera and then
        /// updates the bound model.
        /// </summary>
        async void CameraPage_OnPhotoResult(CustomControl.PhotoResultEventArgs result)
        {
            await Navigation.PopModalAsync();

            var dataContext = BindingContext as CameraFotoPageModel;
            if (dataContext != null)
            {
                // Mirrors the share visibility and theme icons that
                // CameraFotoPageModel.ViewIsAppearing sets.
                dataContext.IsShareVisible = App.ShareEnabled;

                if (App.AppTheme == TAppTheme.Light)
                {
                    dataContext.ShareIcon = "ShareIconBlack.png";
                    dataContext.CameraLogoIcon = "CameraIcon2.png";
                }
                else
                {
                    dataContext.ShareIcon = "ShareIconWhite.png";
                    dataContext.CameraLogoIcon = "CameraIcon2_dark.png";
                }
            }

            // True only when the share path on App for the running platform is non-empty. Any
            // other platform leaves it false.
            bool SharePhotoExit = false;
            if ((Device.RuntimePlatform == "iOS") && (App.CurrentSharePhotoPath_iOS != string.Empty))
            {
                SharePhotoExit = true;
            }
            if ((Device.RuntimePlatform == "Android") && (App.CurrentSharePhotoPath_Android != string.Empty))
            {
                SharePhotoExit = true;
            }

            if (SharePhotoExit)
            {
                IDatabase databaseService = FreshMvvm.FreshIOC.Container.Resolve<IDatabase>();
                
                string readFotoHint = databaseService.ReadDBValue("FotoHintValue");
                // The hint appears once, because the flag is saved before the alert is awaited.
                if (string.IsNullOrEmpty(readFotoHint))
                {
                    databaseService.UpdateDBValue("FotoHintValue", "TRUE");

                    await App.Current.MainPage.DisplayAlert(TranslationTables.Translate("InfoFotoTitle"), TranslationTables.Translate("InfoFotoText"), TranslationTables.Translate("InfoFotoOK"));
                }

                // Saved as text so the CameraFotoPageModel constructor can read it back into
                // App.CurrentFotoCountInAppPurchase.
                databaseService.UpdateDBValue("CurrentFotoCountInAppPurchase", App.CurrentFotoCountInAppPurchase.ToString());
            }
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so it does not leave this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
