using System.IO;
using System.Text.RegularExpressions;
using AppStandard.Host;
using AppStandard.Model;
using SkiaSharp;
using Xunit;
using ZXing;

namespace AppStandard.Tests
{
    // Issue: the video jobs (J3, J16): scan a video QR code, deep link, attach or record a video.
    public class VideoTests
    {
        [Fact]
        public void ScanningAVideoQrCodeOpensTheVideoPageAndAPictureWithoutCodeStaysOnTheStartTab()
        {
            var data = TestFolders.NewDataFolder();
            var plain = Path.Combine(data, "Pictures", "plain.jpg");
            // A picture with no code in it must leave the app on the start tab when scanned.
            Picture(plain, null);
            using (var phone = StartOnTabs(data))
            {
                Assert.Contains("[StartPage]", phone.Run("tap " + phone.Number("Video anzeigen")));

                // Deleting the plain picture leaves card.jpg as the only picture in the folder for
                // the second scan.
                File.Delete(plain);
                // The code holds the landing page address with the query 4711, and the video page
                // plays VideoUploadServer + "4711": the query becomes the video id on the upload
                // server.
                Picture(Path.Combine(data, "Pictures", "card.jpg"), Definitions.AppLandingPageUrl + "/?4711");
                var screen = phone.Run("tap " + phone.Number("Video anzeigen"));
                Assert.Contains("[VideoPage] (modal)", screen);
                Assert.Contains("video: " + Definitions.VideoUploadServer + "4711", screen);
                Assert.Contains("[StartPage]", phone.Run("tap " + phone.Number("VIDEO SCHLIESSEN")));
            }
        }

        [Fact]
        public void ADeepLinkOpensTheVideoPageWithTheLinkedVideo()
        {
            using (var phone = StartOnTabs(TestFolders.NewDataFolder()))
            {
                // Switching to the cart tab first shows that a link opens the video page over a
                // tab other than the start tab.
                phone.Run("tap " + phone.Number("tab: WARENKORB"));
                var screen = phone.Run("link " + Definitions.AppLandingPageUrl + "/?4711");
                Assert.Contains("[VideoPage] (modal)", screen);
                Assert.Contains("video: " + Definitions.VideoUploadServer + "4711", screen);
            }
        }

        // VideoPageModel.Init: an address on the video server plays as it is, another address
        // without a query plays the default video.
        [Fact]
        public void AVideoServerAddressPlaysAsItIsAndAnAddressWithoutIdPlaysTheDefaultVideo()
        {
            using (var phone = StartOnTabs(TestFolders.NewDataFolder()))
            {
                // An address already on the video server plays unchanged. The modal is closed
                // before the second link so that only the second video page is checked.
                Assert.Contains("video: " + Definitions.VideoUploadServer + "x.mp4", phone.Run("link " + Definitions.VideoUploadServer + "x.mp4"));
                phone.Run("tap " + phone.Number("VIDEO SCHLIESSEN"));
                // The landing page address has no query, so the default video plays.
                Assert.Contains("video: " + Definitions.DefaultVideoUrl, phone.Run("link " + Definitions.AppLandingPageUrl));
            }
        }

        [Fact]
        public void AVideoFromTheGalleryOrTheCameraIsShownPlayedPreviewedAndChargedInTheCart()
        {
            var data = TestFolders.NewDataFolder();
            Picture(Path.Combine(data, "Pictures", "photo.jpg"), null);
            // Only the clip's name and the path it is played from are checked, so its text content
            // is enough.
            File.WriteAllText(Path.Combine(data, "Pictures", "clip.mp4"), "video");
            using (var phone = StartOnTabs(data))
            {
                phone.Run("tap " + phone.Number("Neue Foto Postkarte"));
                phone.Run("tap " + phone.Number("1er Foto"));
                phone.Run("tap " + phone.Number("ImageBoxEmpty"));
                phone.Run("Kamera");

                // Toggling the video switch opens a sheet: "Videos" picks the gallery, "clip.mp4"
                // picks the file and "ok" confirms.
                phone.Run("toggle " + phone.Number("switch:"));
                phone.Run("Videos");
                phone.Run("clip.mp4");
                var screen = phone.Run("ok");
                Assert.Contains("switch: on", screen);
                Assert.Contains("button: Video ersetzen/löschen", screen);
                // The gallery video plays from Movies under the data folder, not from Pictures
                // where it was written.
                Assert.Contains("video: file://" + Path.Combine(data, "Movies", "clip.mp4"), phone.Run("tap " + phone.Number("button: Video anzeigen")));
                phone.Run("tap " + phone.Number("VIDEO SCHLIESSEN"));

                // Replacing the video through "Kamera" records one whose path is always
                // SelfMadeVideos/SelfMadeVideo.mp4 under the data folder.
                phone.Run("tap " + phone.Number("Video ersetzen"));
                phone.Run("Kamera");
                phone.Run("ok");
                Assert.Contains("video: file://" + Path.Combine(data, "SelfMadeVideos", "SelfMadeVideo.mp4"), phone.Run("tap " + phone.Number("button: Video anzeigen")));
                phone.Run("tap " + phone.Number("VIDEO SCHLIESSEN"));

                phone.Run("tap " + phone.Number("toolbar: done"));
                phone.Run("type " + phone.Number("editor:") + " Hallo");
                phone.Run("tap " + phone.Number("toolbar: done"));
                phone.Run("type " + phone.Number("(Name)") + " Erika Muster");
                phone.Run("type " + phone.Number("(Straße)") + " Hauptstr. 1");
                phone.Run("type " + phone.Number("(PLZ)") + " 10115");
                phone.Run("type " + phone.Number("(Stadt)") + " Berlin");
                phone.Run("tap " + phone.Number("toolbar: done"));
                // The back side reports its canvas as an image path. The regex takes the run of
                // non-space characters after "canvas: ", and its QR code must hold DummyQRCodeURL.
                var back = Regex.Match(phone.Run("tap " + phone.Number("RÜCKSEITE")), @"canvas: (\S+)").Groups[1].Value;
                Assert.Equal(Definitions.DummyQRCodeURL, Decode(back));

                phone.Run("tap " + phone.Number("toolbar: done"));
                // The cart line shows the recipient, the postcard price and the video surcharge.
                Assert.Contains("Erika Muster | 1.99 €* |  + Video | 0.99 €*", phone.Run("ok"));
            }
        }

        // SelectVideoCommand: cancelling the sheet or the gallery, and removing the video, turn
        // video off again.
        [Fact]
        public void CancellingOrRemovingTheVideoTurnsVideoOffAgain()
        {
            var data = TestFolders.NewDataFolder();
            File.WriteAllText(Path.Combine(data, "Pictures", "clip.mp4"), "video");
            using (var phone = StartOnTabs(data))
            {
                phone.Run("tap " + phone.Number("Neue Foto Postkarte"));
                phone.Run("tap " + phone.Number("1er Foto"));
                phone.Run("toggle " + phone.Number("switch:"));
                // "Abbrechen" cancels the sheet before any source is chosen.
                Assert.Contains("switch: off", phone.Run("Abbrechen"));

                phone.Run("toggle " + phone.Number("switch:"));
                phone.Run("Videos");
                // "cancel" leaves the gallery without a file.
                Assert.Contains("switch: off", phone.Run("cancel"));

                phone.Run("toggle " + phone.Number("switch:"));
                phone.Run("Videos");
                phone.Run("clip.mp4");
                phone.Run("ok");
                phone.Run("tap " + phone.Number("Video ersetzen"));
                var screen = phone.Run("Video entfernen");
                Assert.Contains("switch: off", screen);
                Assert.DoesNotContain("Video anzeigen", screen);
                // OnUi reads the template on the UI thread. After removal the path is the empty
                // string, not null.
                Assert.Equal("", phone.OnUi(() => App.CurrentTemplate.VideoPath));
            }
        }

        /// <summary>
        /// "show" brings up the first screen, and ÜBERSPRINGEN skips it to the tabs. The phone uses
        /// StartPhone's default port 9.
        /// </summary>
        static Phone StartOnTabs(string data)
        {
            var phone = TestFolders.StartPhone(dataFolder: data);
            phone.Run("show");
            phone.Run("tap " + phone.Number("ÜBERSPRINGEN"));
            return phone;
        }

        /// <summary>A JPEG: a QR code of the text, or a plain colour when text is null.</summary>
        static void Picture(string path, string text)
        {
            using (var bitmap = new SKBitmap(400, 400))
            {
                // A white background gives the black code modules contrast. Sky blue marks a
                // picture without a code.
                bitmap.Erase(text == null ? SKColors.SkyBlue : SKColors.White);
                if (text != null)
                {
                    // The 300×300 matrix is drawn at offset 50, which centres it on the 400×400
                    // bitmap with a 50-pixel quiet border: 50 + 300 + 50 = 400.
                    var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, 300, 300);
                    for (var y = 0; y < matrix.Height; y++)
                    {
                        for (var x = 0; x < matrix.Width; x++)
                        {
                            if (matrix[x, y])
                            {
                                bitmap.SetPixel(x + 50, y + 50, SKColors.Black);
                            }
                        }
                    }
                }
                using (var image = SKImage.FromBitmap(bitmap))
                using (var jpeg = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                {
                    // JPEG quality 90 keeps the code modules sharp enough to decode.
                    File.WriteAllBytes(path, jpeg.ToArray());
                }
            }
        }

        static string Decode(string png)
        {
            // The copy to Bgra8888 makes the pixel bytes match the BGRA32 layout given to the
            // luminance source.
            using (var bitmap = SKBitmap.Decode(png).Copy(SKColorType.Bgra8888))
            {
                var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                // TryHarder makes the reader search more thoroughly. The result is null when no
                // code is found, so the comparison with the expected URL then fails.
                return new BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode(source)?.Text;
            }
        }
    }
}
