/*
 * Platform hook that turns a font file name into a SkiaSharp typeface.
 */
using Xamarin.Forms;

namespace AppStandard.Interfaces
{
    public interface IGetFontPath
    {
        SkiaSharp.SKTypeface GetSkiaSharpFont(string fontName);
    }
}
