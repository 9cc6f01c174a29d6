/*
 * Platform hook that renders the given text as a QR code ImageSource.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace AppStandard.Interfaces
{
    public interface IQRCodeWriter
    {
        ImageSource CreateQRCode(string barCodeContent);
    }
}
