/*
 * Renders a string as a 300×300 black-on-white QR code bitmap using ZXing, then exposes it to
 * Xamarin.Forms as a JPEG stream-backed ImageSource.
 */
using Android.Graphics;
using AppStandard.Droid.DependencyServices;
using AppStandard.Interfaces;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using ZXing.Rendering;

[assembly: Dependency(typeof(QRCodeWriter_Droid))]
namespace AppStandard.Droid.DependencyServices
{
    public class QRCodeWriter_Droid : IQRCodeWriter
    {
        public ImageSource CreateQRCode(string barCodeContent)
        {
            BarcodeWriter barcodeWriter = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = 300,
                    Height = 300
                },
                Renderer = new BitmapRenderer
                {
                    Background = Android.Graphics.Color.White,
                    Foreground = Android.Graphics.Color.Black
                }
            };

            Bitmap barcodeBitMap = barcodeWriter.Write(barCodeContent);
            // The delegate runs whenever Forms asks for the image, and each call compresses the
            // same bitmap into a new stream at JPEG quality 100.
            return ImageSource.FromStream(() =>
            {
                var memStream = new System.IO.MemoryStream();

                barcodeBitMap.Compress(Bitmap.CompressFormat.Jpeg, 100, memStream);
                // The stream is rewound after writing, because otherwise the reader would start at
                // the end and see no data.
                memStream.Seek(0, System.IO.SeekOrigin.Begin);
                return memStream;
            });
        }
    }
}
