using System;
using Xamarin.Forms;
using AppStandard.Interfaces;
using SkiaSharp;
using AppStandard.Droid.DependencyServices;
using Android.Content.Res;
using System.IO;

[assembly: Dependency(typeof(GetFontPath_Droid))]
namespace AppStandard.Droid.DependencyServices
{
    /// <summary>
    /// GetFontPath class which uses the Dependency Service to load a font from the app assets as a SkiaSharp typeface
    /// </summary>
    public class GetFontPath_Droid : IGetFontPath
    {
        #region IGetFont Interface
        /// <summary>
        /// Loads the named asset into memory before handing it to SkiaSharp. The asset stream is
        /// disposed at the end of the using block, while the typeface reads from the memory copy.
        /// </summary>
        public SKTypeface GetSkiaSharpFont(string fontName)
        {
            SKTypeface rValue;
            using (var asset = MainApplication.ActivityContext.Assets.Open(fontName))
            {
                MemoryStream memstrm = new MemoryStream();
                asset.CopyTo(memstrm);
                memstrm.Flush();
                // Rewinds the stream, otherwise SkiaSharp would read from the end and find no
                // data.
                memstrm.Position = 0;
                rValue = SKTypeface.FromStream(memstrm);
            }
            return rValue;
        }
        #endregion
    }
}
