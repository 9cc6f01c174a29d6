/*
 * Shows a two-sided postcard preview on a SkiaSharp canvas and saves both sides as JPEG files when
 * the user orders. The constructor decodes the template's images into a dictionary and subscribes
 * to a mail message. Each time the page appears, a QR code is created and saved on a background
 * task, which sets QRCodeDBPath and then asks the canvas to repaint. The paint handler stores the
 * canvas fields and then draws the front or the back, depending on the frontSide flag that the
 * switch button toggles. Ordering saves the front, waits for the QR task, saves the back, and
 * opens the cart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

using Plugin.Messaging;

using SkiaSharp;
using SkiaSharp.Views.Forms;

using Xamarin.Essentials;
using Xamarin.Forms;

using ExifLib;

using Microsoft.AppCenter.Crashes;

using AppStandard.Helper;
using AppStandard.Interfaces;
using AppStandard.Model;

namespace AppStandard
{
    public partial class PreviewPage : ContentPage
    {
        /// <summary>
        /// The preview starts on the front side, and each tap of the switch button flips this flag.
        /// </summary>
        bool frontSide = true;
        int angle = 90;
        float zoomFactor = 1.0f;

        float deltaX = 0.0f;
        float deltaY = 0.0f;

        float maxDrawX = 0.0f;
        float maxDrawY = 0.0f;

        /// <summary>
        /// These three fields are set again on every paint. The Draw methods read them, so those
        /// methods only work when called from SkCanvasView_OnPaintSurface.
        /// </summary>
        SKImageInfo canvasInfo;
        SKSurface surface;
        SKCanvas canvas;

        /// <summary>
        /// This stays empty until the QR saving task has stored the file and updated the database.
        /// Both the back-side preview and the order read it.
        /// </summary>
        String QRCodeDBPath = string.Empty;
        // The saving of the latest QR code; the back side is saved only after it.
        Task qrCodeSaving = Task.CompletedTask;

        /// <summary>
        /// Maps each template image ID to its decoded bitmap. The bitmaps stay here after the
        /// streams they came from are disposed.
        /// </summary>
        Dictionary<String, SKBitmap> skiaImageDict = new Dictionary<string, SKBitmap>();

        public PreviewPage()
        {
            InitializeComponent();

            // load the bitmaps for upscaling...
            foreach (KeyValuePair<String, String> imagePair in App.CurrentTemplate.ImageIDPathDict)
            {
                // load the images...
                Stream stream = File.OpenRead(imagePair.Value);
                // Wraps the file stream so that SkiaSharp can decode it.
                SKManagedStream skiaStream = new SKManagedStream(stream);

                // load the bitmap as SKBitmap...
                SKBitmap skiaBitmap = SKBitmap.Decode(skiaStream);

                // clear memory
                stream.Dispose();
                // Decode has already read the whole stream into the bitmap, so both streams can be
                // closed here. The keys come from another dictionary, so Add never meets a
                // duplicate.
                skiaStream.Dispose();

                // store in dictionary...
                skiaImageDict.Add(imagePair.Key, skiaBitmap);
            }

            // Removing any earlier subscription first keeps this instance from holding two
            // handlers for the same message.
            MessagingCenter.Unsubscribe<PreviewPage, string>(this, "MailImageForTest");

            // The message text is used as the attachment, sent with the JPEG MIME type, to the
            // fixed test address.
            MessagingCenter.Subscribe<PreviewPage, String>(this, "MailImageForTest", (sender, values) =>
            {
                // Composing the email involves UI, so it is moved to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    var messenger = CrossMessaging.Current.EmailMessenger;

                    // If the device cannot send email, the message is dropped without any notice.
                    if (messenger.CanSendEmail)
                    {
                        var mail = new EmailMessageBuilder()
                        .To(Definitions.TestEMailAddress)
                        .Subject("Image Test")
                        .Body("Sample Image Mail Test")
                        .WithAttachment(values, "image/JPEG")
                        .Build();

                        messenger.SendEmail(mail);
                    }
                });
            });
        }

        private void SkCanvasView_OnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            canvasInfo = args.Info;
            surface = args.Surface;
            canvas = surface.Canvas;

            // clear the canvas
            canvas.Clear(SKColors.White);

            // The flag is read on each paint, so flipping it only shows after the surface is
            // invalidated.
            if (frontSide)
            {
                DrawPCFrontSide();
            }
            else
            {
                DrawPCBackSide();
            }
        }
        
        /// <summary>
        /// Renders the full front side, rotates it, and scales it into the largest rectangle with
        /// the card's aspect ratio that fits the canvas. The rectangle is centred horizontally and
        /// sits against the top edge.
        /// </summary>
        private void DrawPCFrontSide()
        {
            // render the front side to a bitmap...
            var renderedBitmap = PreviewGenerator.RenderPCFrontSide(Definitions.pcWidthMM, Definitions.pcHeightMM);

            // reset the orientation of the bitmap if necessary...
            var generatedBitmap = PreviewGenerator.ResetOrientation(renderedBitmap, ExifLib.ExifOrientation.RightTop);

            // calculate the bounds
            var postCardAspectRatio = (1.0 * Definitions.pcHeightMM) / Definitions.pcWidthMM;

            float drawingWidth = canvasInfo.Width;
            float drawingHeight = canvasInfo.Height;

            // Worked example with a ratio of 0.7. A 1000x2000 canvas has 0.5 < 0.7, so the height
            // becomes 1000/0.7 ≈ 1428.6. A 2000x1000 canvas has 2.0 ≥ 0.7, so the width becomes
            // 700 and the left edge (2000−700)/2 = 650.
            if ((1.0 * drawingWidth / drawingHeight) < postCardAspectRatio)
            {
                drawingHeight = drawingWidth / (float)postCardAspectRatio;
            }
            else
            {
                drawingWidth = drawingHeight * (float)postCardAspectRatio;
            }

            // The right and bottom edges are pulled in by 1, so the outline below falls just
            // inside the card's area.
            var destination = new SKRect((canvasInfo.Width - drawingWidth) / 2, 0, (canvasInfo.Width - drawingWidth) / 2 + drawingWidth - 1, drawingHeight - 1);

            // draw the image
            canvas.DrawBitmap(
                generatedBitmap,
                new SKRect(0, 0, generatedBitmap.Width - 1, generatedBitmap.Height - 1),
                destination,
                new SKPaint { FilterQuality = SKFilterQuality.High }
            );

            // Draws a red outline along the card's edge, over the image.
            canvas.DrawRect(destination,
                new SKPaint
                {
                    Style = SKPaintStyle.Stroke,
                    Color = SKColors.Red,
                    StrokeCap = SKStrokeCap.Round
                }
            );

            // A fresh bitmap is rendered on every paint, so both are released here after drawing.
            renderedBitmap.Dispose();
            generatedBitmap.Dispose();
        }

        /// <summary>
        /// Returns true once the image is encoded and saved. False means the bitmap could not be
        /// encoded, or the save or database update threw; those errors are reported to App Center.
        /// </summary>
        private bool SaveSkiaBitmap(SKBitmap bitmap, String fileName)
        {
            // The outer catch covers failures from SKImage.FromBitmap and Encode, which happen
            // before any stream exists.
            try
            {
                var image = SKImage.FromBitmap(bitmap);
                var data = image.Encode(SKEncodedImageFormat.Jpeg, 95);
                var stream = data.AsStream();

                try
                {
                    ISystemHelper systemHelper = DependencyService.Get<ISystemHelper>(DependencyFetchTarget.GlobalInstance);

                    // The file is named after the draft key and the side, for example
                    // "<DraftDBKey>_FrontSideImage.jpg".
                    var imagePath = App.CurrentTemplate.DraftDBKey + "_" + fileName + ".jpg";

                    // When the binding context is not a PreviewPageModel, nothing is written, yet
                    // the method still returns true.
                    if (this.BindingContext is PreviewPageModel vm)
                    {
                        var fileString = vm.localFileSystem.SaveImage(stream, systemHelper.GetDocumentsDirectory(), imagePath);
                        var keyName = App.CurrentTemplate.DraftDBKey + "_" + fileName;

                        // The database key is the file name without ".jpg", and its value is the
                        // path that SaveImage returned.
                        vm.databaseService.UpdateDBValue(keyName, fileString);
                    }
                }
                catch (Exception exception)
                {
                    Crashes.TrackError(exception);
                    return false;
                }
                finally
                {
                    // Runs on both the success path and the failure path, before the inner catch's
                    // return false takes effect.
                    stream.Dispose();
                    data.Dispose();
                    image.Dispose();
                }

                return true;
            }
            catch (Exception exception)
            {
                Crashes.TrackError(exception);
                return false;
            }
        }

        void CreateDummyQRCode(String link)
        {
            // The background lambda captures this local, and it also assigns the field from it.
            String QRCodeFileName = string.Empty;

            if (this.BindingContext is PreviewPageModel pageModel)
            {
                ImageSource imageSource = null;
                IQRCodeWriter qrCodeWriter = DependencyService.Get<IQRCodeWriter>(DependencyFetchTarget.GlobalInstance);

                imageSource = qrCodeWriter.CreateQRCode(link);

                var streamImageSource = imageSource as StreamImageSource;

                // The QR code is saved on a background task, so QRCodeDBPath stays empty until
                // that task finishes. The order waits for it, and a back side drawn before then is
                // drawn again with the QR code.
                qrCodeSaving = Task.Run(async () =>
                {
                    var stream = await streamImageSource.GetStreamFromImageSourceAsync(CancellationToken.None);
                    ISystemHelper systemHelper = DependencyService.Get<ISystemHelper>(DependencyFetchTarget.GlobalInstance);
                    QRCodeFileName = pageModel.localFileSystem.SaveImage(stream, systemHelper.GetDocumentsDirectory(), "QRCode.jpg");
                    stream?.Dispose();

                    // The path is stored under the fixed database key "QRCodePath".
                    pageModel.databaseService.UpdateDBValue("QRCodePath", QRCodeFileName);

                    // Set only after the file and the database entry are written, so a non-empty
                    // value means the save finished.
                    QRCodeDBPath = QRCodeFileName;
                    // The repaint has to be requested on the main thread, because this code runs
                    // on a pool thread.
                    Device.BeginInvokeOnMainThread(() => this.SkCanvasView.InvalidateSurface());
                });
            }
        }

        /// <summary>
        /// Returns a copy of the first layout entry whose ImageHashCode matches the key. If none
        /// match, it returns a newly constructed object holding default bounds.
        /// </summary>
        private LayoutBoundsSingleObject GetLayoutBounds(String key)
        {
            LayoutBoundsSingleObject boundsObject = new LayoutBoundsSingleObject();

            foreach (LayoutBoundsSingleObject bounds in App.CurrentTemplate.LayoutBoundsInfo.LayoutBoundsSingleObjects)
            {
                if (bounds.ImageHashCode == key)
                {
                    boundsObject = new LayoutBoundsSingleObject()
                    {
                        Left = bounds.Left,
                        Top = bounds.Top,
                        Width = bounds.Width,
                        Height = bounds.Height
                    };

                    break;
                }
            }

            return boundsObject;
        }

        /// <summary>
        /// Works like DrawPCFrontSide, but passes the QR code path, which is empty until the
        /// background save finishes.
        /// </summary>
        private void DrawPCBackSide()
        {
            // render the back side to a bitmap...
            var renderedBitmap = PreviewGenerator.RenderPCBackSide(Definitions.pcWidthMM, Definitions.pcHeightMM, QRCodeDBPath);

            // reset the orientation of the bitmap if necessary...
            var generatedBitmap = PreviewGenerator.ResetOrientation(renderedBitmap, ExifLib.ExifOrientation.RightTop);

            // calculate the bounds
            var postCardAspectRatio = (1.0 * Definitions.pcHeightMM) / Definitions.pcWidthMM;

            float drawingWidth = canvasInfo.Width;
            float drawingHeight = canvasInfo.Height;

            if ((1.0 * drawingWidth / drawingHeight) < postCardAspectRatio)
            {
                drawingHeight = drawingWidth / (float)postCardAspectRatio;
            }
            else
            {
                drawingWidth = drawingHeight * (float)postCardAspectRatio;
            }

            var destination = new SKRect((canvasInfo.Width - drawingWidth) / 2, 0, (canvasInfo.Width - drawingWidth) / 2 + drawingWidth - 1, drawingHeight - 1);

            // draw the image
            canvas.DrawBitmap(
                generatedBitmap,
                new SKRect(0, 0, generatedBitmap.Width - 1, generatedBitmap.Height - 1),
                destination,
                new SKPaint { FilterQuality = SKFilterQuality.High }
            );

            canvas.DrawRect(destination,
                new SKPaint
                {
                    Style = SKPaintStyle.Stroke,
                    Color = SKColors.Red,
                    StrokeCap = SKStrokeCap.Round
                }
            );

            renderedBitmap.Dispose();
            generatedBitmap.Dispose();
        }

        /// <summary>
        /// After the flip, the button names the side that the next tap will show.
        /// </summary>
        void SwitchSideClicked(object sender, EventArgs e)
        {
            frontSide = !frontSide;

            if (frontSide)
            {
                this.SkCanvasView.InvalidateSurface();
                this.SwitchSideButton.Text = TranslationTables.Translate("BackPageLabel");
            }
            else
            {
                this.SkCanvasView.InvalidateSurface();
                this.SwitchSideButton.Text = TranslationTables.Translate("FrontPageLabel");
            }

        }

        /// <summary>
        /// Runs on the UI thread, which is blocked while it waits for the QR task.
        /// </summary>
        void Order_Clicked(object sender, EventArgs e)
        {
            // save the rendered samples...
            var frontSideSKBitmap = PreviewGenerator.RenderPCFrontSide(Definitions.pcWidthMM, Definitions.pcHeightMM);
            bool frontSideSaved = SaveSkiaBitmap(frontSideSKBitmap, "FrontSideImage");
            frontSideSKBitmap.Dispose();

            // The back side carries the QR code, so its saving is awaited, whether or not it works.
            Task.WhenAny(qrCodeSaving).Wait();
            // Rendered straight from PreviewGenerator at full size, without the orientation reset
            // used for the preview.
            var backSideSKBitmap = PreviewGenerator.RenderPCBackSide(Definitions.pcWidthMM, Definitions.pcHeightMM, QRCodeDBPath);
            bool backSideSaved = SaveSkiaBitmap(backSideSKBitmap, "BackSideImage");
            backSideSKBitmap.Dispose();
            
            // The cart opens only when both sides were saved.
            if (frontSideSaved && backSideSaved && this.BindingContext is PreviewPageModel pageModel)
            {
                pageModel.ShowShoppingCartPage.Execute(null);
            }
        }

        /// <summary>
        /// Copies the stream in chunks of 16 KB until Read returns 0. For 40,000 bytes, the reads
        /// return 16,384, 16,384, 7,232 and then 0.
        /// </summary>
        private byte[] ConvertToByteArray(Stream input)
        {
            byte[] buffer = new byte[16 * 1024];

            using (MemoryStream ms = new MemoryStream())
            {
                int read;

                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                // ToArray copies only the bytes actually written, not the buffer's spare capacity.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Maps the template's font name to a bundled font file name and asks the platform service
        /// for the typeface.
        /// </summary>
        SKTypeface GetTextFont()
        {
            string FontSrc = string.Empty;

            switch (App.CurrentTemplate.PostcardFont)
            {
                case "Cinzel":
                    FontSrc = "Cinzel-Regular.ttf";
                    break;

                case "Dancing Script":
                    FontSrc = "DancingScript-Bold.ttf";
                    break;

                case "Inconsolata":
                    FontSrc = "Inconsolata-Regular.ttf";
                    break;

                case "Just Another Hand":
                    FontSrc = "JustAnotherHand.ttf";
                    break;

                case "Lobster":
                    FontSrc = "Lobster.ttf";
                    break;

                case "Mops":
                    FontSrc = "Mops.ttf";
                    break;

                case "Petit Formal Script":
                    FontSrc = "PetitFormalScript-Regular.ttf";
                    break;

                case "Source Sans Pro":
                    FontSrc = "SourceSansPro-Regular.ttf";
                    break;
            }

            // A font name that matches no case leaves FontSrc empty, and that empty name is passed
            // on unchanged.
            IGetFontPath getFontPath = DependencyService.Get<IGetFontPath>(DependencyFetchTarget.GlobalInstance);

            return getFontPath.GetSkiaSharpFont(FontSrc);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so returning to the page starts a new QR save and clears
            // nothing already stored.
            CreateDummyQRCode(Definitions.DummyQRCodeURL);
        }
    }
}
