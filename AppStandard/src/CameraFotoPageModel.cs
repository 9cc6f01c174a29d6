/*
 * Page model for the camera screen. OpenCameraCommand shows a one-time hint and then gates the
 * camera behind a photo limit. Past App.MaxFotoInAppPurchase it needs a stored purchase token, a
 * purchase restored by WasItemPurchased or a new one from InAppPurchase before it sends the
 * "OpenCameraViewControler" message, which CameraFotoPage answers by opening the camera. The
 * constructor restores the saved photo count into App, and ViewIsAppearing applies theme colors
 * and icons, may open the camera on first start and may show the intro video once. Other commands
 * open settings, the info video and the share sheet for the last photo.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AppStandard.Interfaces;
using Xamarin.Forms;
using FreshMvvm;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using System.Linq;

namespace AppStandard
{
    public class CameraFotoPageModel : FreshBasePageModel
    {
        /// <summary>
        /// Injected through the constructor and used for every flag, token and counter read and
        /// write.
        /// </summary>
        IDatabase databaseService;
        ILocalFileSystem localFileSystemService;

        public Command OpenCameraCommand
        {           
            // The getter builds a new Command on each access, and ViewIsAppearing's Execute call
            // goes through this same path.
            get => new Command(async () =>
            {
                // Hilfefenster
                string readCameraHint = databaseService.ReadDBValue("CameraHintValue");
                // One-time hint: the flag is written before the alert, so the alert shows only on
                // the first press.
                if (string.IsNullOrEmpty(readCameraHint))
                {
                    databaseService.UpdateDBValue("CameraHintValue", "TRUE");

                    await App.Current.MainPage.DisplayAlert(TranslationTables.Translate("InfoCameraFotoTitle"), TranslationTables.Translate("InfoCameraFotoText"), TranslationTables.Translate("InfoCameraFotoOK"));
                }


                string purchaseToken = string.Empty;
                // If the limit were 10, a count of 10 would skip this block and open the camera,
                // while 11 would need a token. A token already stored in the database is used
                // without asking the store.
                if (App.CurrentFotoCountInAppPurchase > App.MaxFotoInAppPurchase)
                {
                    purchaseToken = databaseService.ReadDBValue("PurchaseToken");
                    if (purchaseToken==string.Empty)
                    {
                        await App.Current.MainPage.DisplayAlert(TranslationTables.Translate("InAppPurchaseTitle"), TranslationTables.Translate("InAppPurchaseMessage"), TranslationTables.Translate("InfoCameraFotoOK"));

                        // WasItemPurchased returns the literal "Purchased" rather than a store
                        // token, and that string is what gets saved when an earlier purchase is
                        // found.
                        purchaseToken = await WasItemPurchased();
                        if (purchaseToken != string.Empty)
                        {
                            databaseService.UpdateDBValue("PurchaseToken", purchaseToken);
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(TranslationTables.Translate("InAppPurchaseFoundTitle"), TranslationTables.Translate("InAppPurchaseFoundMessage"), TranslationTables.Translate("InfoCameraFotoOK"));
                        }
                        else
                        {
                            // The purchase result is saved even when empty, so the next press over
                            // the limit goes through the store again.
                            purchaseToken = await InAppPurchase();
                            databaseService.UpdateDBValue("PurchaseToken", purchaseToken);
                        }
                    }                   
                }

                // Below the limit purchaseToken stays empty and the first test passes. Above it,
                // only a non-empty token lets the message go out.
                if ((App.CurrentFotoCountInAppPurchase <= App.MaxFotoInAppPurchase) || (purchaseToken != string.Empty))
                { 
                    MessagingCenter.Send<CameraFotoPageModel>(this, "OpenCameraViewControler");
                }              
            });
        }

        /// <summary>
        /// Returns the store's purchase token, or an empty string when connecting fails, the user
        /// does not buy, or the store throws.
        /// </summary>
        async Task<string> InAppPurchase()
        {
            string token = string.Empty;

            try
            {
                try
                {
                    string productId = "UnlimitedFotos";
                    // The store product id differs only in letter case between platforms.
                    if (Device.RuntimePlatform=="Android")
                    {
                       productId = "unlimitedfotos";
                     }
                    var connected = await CrossInAppBilling.Current.ConnectAsync();
                    if (!connected)
                    {
                        if (Device.RuntimePlatform == "Android")
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(TranslationTables.Translate("InAppPurchaseAccountErrorTitle"), TranslationTables.Translate("InAppPurchaseAccountMessageAndroid"), TranslationTables.Translate("InfoCameraFotoOK"));
                        }

                        if (Device.RuntimePlatform == "iOS")
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(TranslationTables.Translate("InAppPurchaseAccountErrorTitle"), TranslationTables.Translate("InAppPurchaseAccountMessageiOS"), TranslationTables.Translate("InfoCameraFotoOK"));
                        }

                        // Returning here still runs the finally block, so the billing connection
                        // is closed on every path.
                        return string.Empty;;
                    }

                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload");
                    //possibility that a null came through.
                    if (purchase == null)
                    {
                        //did not purchase
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(TranslationTables.Translate("InAppPurchaseTitle"), TranslationTables.Translate("NoInAppPurchase"), TranslationTables.Translate("InfoCameraFotoOK"));
                    }
                    else {
                        token = purchase.PurchaseToken;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported and swallowed, leaving token empty for the caller.
                    Crashes.TrackError(ex);
                }
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return token;
        }

        /// <summary>
        /// Returns "Purchased" only when an existing in-app purchase for the platform's product id
        /// is in the Purchased state. Every other outcome returns an empty string.
        /// </summary>
        public async Task<string> WasItemPurchased()
        {
            string token = string.Empty;

            try
            {
                string productId = "UnlimitedFotos";
                if (Device.RuntimePlatform == "Android")
                {
                    productId = "unlimitedfotos";
                }

                try
                {
                    var connected = await CrossInAppBilling.Current.ConnectAsync();
                    // A failed connection counts as no purchase, and the finally block below still
                    // disconnects.
                    if (!connected)
                        return string.Empty;

                    var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
                    //check purchases to see if required subscription/item has been purchased.
                    if (purchases?.Any(p => p.ProductId == productId) ?? false)
                    {
                        //Purchase restored
                        if (purchases.Any(p => p.ProductId == productId && p.State == PurchaseState.Purchased))
                        {
                            token = "Purchased";
                        }
                    }
                }
                catch (InAppBillingPurchaseException purchaseEx)
                {
                    // Purchase errors are reported and any other exception is ignored. Both leave
                    // token empty.
                    Crashes.TrackError(purchaseEx);
                }
                catch (Exception)
                {
                    //Something has gone wrong
                }
                finally
                {
                    await CrossInAppBilling.Current.DisconnectAsync();
                }
            }
            catch (Exception ex)
            {
                // This outer catch also receives an exception thrown by DisconnectAsync in the
                // finally block.
                Crashes.TrackError(ex);
            }

            return token;
        }


        bool isShareVisible;
        /// <summary>
        /// Raises change notifications for the binding. It is set here in ViewIsAppearing and by
        /// CameraFotoPage after each photo.
        /// </summary>
        public bool IsShareVisible { get => isShareVisible;
            set
            {
                isShareVisible = value;
                RaisePropertyChanged("IsShareVisible");
            }
        }

        string shareIcon;
        /// <summary>
        /// ShareIcon and CameraLogoIcon hold image file names chosen by theme and are always set
        /// together.
        /// </summary>
        public string ShareIcon
        {
            get => shareIcon;
            set
            {
                shareIcon = value;
                RaisePropertyChanged("ShareIcon");
            }
        }

        string cameraLogoIcon;
        public string CameraLogoIcon
        {
            get => cameraLogoIcon;
            set
            {
                cameraLogoIcon = value;
                RaisePropertyChanged("CameraLogoIcon");
            }
        }



        public Command OpenSettingsCommand
        {
            get => new Command(() =>
            {
                // Pushed non-modally with no init data.
                CoreMethods.PushPageModel<SettingsPageModel>(null, false);
            });
        }

        public Command InfoOpenCommand
        {
            get => new Command(async () =>
            {
                // iOS passes the bundled video with its Video folder and Android the bare file
                // name. InfoPageModel receives the path as init data.
                string videoPath = "Video/VideoEnglishCut.mp4";
                if (Device.RuntimePlatform == "Android")
                {
                    videoPath = "VideoEnglishCut.mp4";
                }
                await CoreMethods.PushPageModel<InfoPageModel>(videoPath, false, true);
            });
        }

        public Command ShareCommand
        {
            get => new Command(async () =>
            {
                string sharePath = string.Empty;

                // On a platform other than iOS or Android, or with no stored path, sharePath stays
                // empty.
                if ((Device.RuntimePlatform == "iOS") && (App.CurrentSharePhotoPath_iOS != string.Empty))
                {
                    sharePath = App.CurrentSharePhotoPath_iOS;
                }
                if ((Device.RuntimePlatform == "Android") && (App.CurrentSharePhotoPath_Android != string.Empty))
                {
                    sharePath = App.CurrentSharePhotoPath_Android;
                }

                // iOS tablets need a source rectangle to anchor the share popover. A zero-size one
                // at (0, 20) is used there, and an empty rectangle elsewhere.
                await Share.RequestAsync(new ShareFileRequest
                {
                    Title = TranslationTables.Translate("TabTitleCameraFotoPage"),
                    File = new ShareFile(sharePath),
                    PresentationSourceBounds = DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Idiom == DeviceIdiom.Tablet
                                        ? new System.Drawing.Rectangle(0, 20, 0, 0)
                                        : System.Drawing.Rectangle.Empty
                });               
            });
        }

        /// <summary>
        /// The saved count replaces App.CurrentFotoCountInAppPurchase only when it parses as an
        /// integer. Otherwise App keeps its current value.
        /// </summary>
        public CameraFotoPageModel(IDatabase databaseService, ILocalFileSystem localFileSystem)
        {
            this.databaseService = databaseService;
            this.localFileSystemService = localFileSystem;

            IsShareVisible = false;

            string readCurrentFotoCountInAppPurchase = databaseService.ReadDBValue("CurrentFotoCountInAppPurchase");
            int convertInt = 0;
            if (!string.IsNullOrEmpty(readCurrentFotoCountInAppPurchase)&&Int32.TryParse(readCurrentFotoCountInAppPurchase, out convertInt))
            {
                App.CurrentFotoCountInAppPurchase = convertInt;
            }
           
        }

        /// <summary>
        /// Runs on each appearance of the page. Because it is async void, the caller does not wait
        /// for the camera command or the video push.
        /// </summary>
        protected override async void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);

            if (App.AppTheme == TAppTheme.Light)
            {
                App.freshNavigationContainer.BarBackgroundColor = (Color)Application.Current.Resources["TitleBackgroundColor"];
                ((NavigationPage)App.freshNavigationContainer).BarTextColor = (Color)Application.Current.Resources["TitleTextColor"];
            }
            else
            {
                App.freshNavigationContainer.BarBackgroundColor = (Color)Application.Current.Resources["TitleBackgroundColor"];
                ((NavigationPage)App.freshNavigationContainer).BarTextColor = (Color)Application.Current.Resources["TitleTextColor"];
            }

            // Same share and icon values that CameraFotoPage sets after each photo.
            IsShareVisible = App.ShareEnabled;

            if (App.AppTheme == TAppTheme.Light)
            {
                ShareIcon = "ShareIconBlack.png";
                CameraLogoIcon = "CameraIcon2.png";
            }
            else
            {
                ShareIcon = "ShareIconWhite.png";
                CameraLogoIcon = "CameraIcon2_dark.png";
            }

            string readOpenCameraAtStart = string.Empty;
            // The App flag is set before OpenCameraAtStart is read, so the automatic camera open
            // is tried only on the first appearance while the flag is unset.
            if (!App.FirstAppStartOpenCameraCheck)
            {
                App.FirstAppStartOpenCameraCheck = true;

                readOpenCameraAtStart = databaseService.ReadDBValue("OpenCameraAtStart");
                if (!string.IsNullOrEmpty(readOpenCameraAtStart) && (readOpenCameraAtStart.ToUpper() == "TRUE") )
                {
                    // Execute starts the async command without awaiting it, and the hint and
                    // purchase check still apply.
                    OpenCameraCommand.Execute(null);                   
                }
            }
            
            // On later appearances readOpenCameraAtStart stays empty, so the intro check runs
            // whenever the camera was not opened automatically.
            if (readOpenCameraAtStart.ToUpper() != "TRUE")
            {
                string readShowIntroVideo = databaseService.ReadDBValue("ShowIntroVideo");
                if (string.IsNullOrEmpty(readShowIntroVideo) && (readShowIntroVideo.ToUpper() != "TRUE"))
                {
                    // The flag is written before the push so the intro video is shown once.
                    databaseService.UpdateDBValue("ShowIntroVideo", "TRUE");

                    string videoPath = "Video/VideoEnglishCut.mp4";
                    if (Device.RuntimePlatform == "Android")
                    {
                        videoPath = "VideoEnglishCut.mp4";
                    }
                    // Pushed modally and animated, unlike the info page, which InfoOpenCommand
                    // pushes non-modally.
                    await CoreMethods.PushPageModel<VideoPageModel>(videoPath, true, true);                   
                }
            }
        }
    }
}
