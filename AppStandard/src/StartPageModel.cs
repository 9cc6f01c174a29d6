/*
 * Runs the start page, which opens the template list or scans a QR code with the camera and opens
 * its text as a video URL. The constructor also subscribes to the "ShowDeepLinkVideo" application
 * message, so a deep link pushes the same video page with the same modal flags as a scan.
 */
using System.Threading.Tasks;
using FreshMvvm;
using Xamarin.Forms;
using ZXing.Mobile;
using Plugin.Permissions;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using Microsoft.AppCenter.Crashes;
using Acr.UserDialogs;

namespace AppStandard
{
    public class StartPageModel : FreshBasePageModel
    {
        protected IUserDialogs userDialogService;
        Interfaces.IDatabase databaseService;

        public Command CreatePostcardCommand
        {
            get
            {
                return new Command(() =>
                    {
                        // Passes true as the initialization data for the template list page.
                        CoreMethods.PushPageModel<TemplateListPageModel>(true);
                    });
            }
        }

        public Command ScanVideoQRCodeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await ScanQRCode();
                });
            }
        }

        async Task ScanQRCode()
        {
            try
            {

                // Any exception in the scan flow is sent to App Center and goes no further.
                await CrossMedia.Current.Initialize();

                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

                // Permission is requested only when it is not already granted, and the new status
                // is read from the camera entry of the result.
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera });
                    status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    var scanner = new MobileBarcodeScanner();

                    var result = await scanner.Scan();

                    // A null result means no code was read, and then nothing is pushed.
                    if (result != null)
                    {
                        // The decoded text is used unchanged as the video URL and is pushed
                        // modally, without animation.
                        var videoURL = result.Text;

                        // push Videopage
                        await CoreMethods.PushPageModel<VideoPageModel>(videoURL, true, false);
                    }

                }
                else
                {
                    // After a denial the user is sent to the app's system settings, where camera
                    // access can be granted.
                    await CoreMethods.DisplayAlert("Permissions Denied", "Unable to take video.", "OK");
                    CrossPermissions.Current.OpenAppSettings();
                }

            }
            catch (System.Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // Constructor
        public StartPageModel(IUserDialogs userDialogService, Interfaces.IDatabase database)
        {
            this.userDialogService = userDialogService;
            this.databaseService = database;

            // add subscribers
            try
            {
                MessagingCenter.Subscribe<Xamarin.Forms.Application, string>(this, "ShowDeepLinkVideo", async (sender, videoURL) =>
                {
                    await CoreMethods.PushPageModel<VideoPageModel>(videoURL, true, false);
                });

            }
            catch (System.Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }

}
