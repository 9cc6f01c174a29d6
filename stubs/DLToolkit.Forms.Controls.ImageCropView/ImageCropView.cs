// Stand-in for the DLToolkit.Forms.Controls.ImageCropView package (not served here): only the
// members AppStandard calls. The view's frame shows the image filled in (rotated in quarter
// turns, panned by the manual offsets); GetImageAsJpegAsync cuts that frame out with SkiaSharp.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class ImageCropView : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageCropView));

        public static readonly BindableProperty ManualOffsetXProperty =
            BindableProperty.Create(nameof(ManualOffsetX), typeof(double), typeof(ImageCropView), 0d);

        public static readonly BindableProperty ManualOffsetYProperty =
            BindableProperty.Create(nameof(ManualOffsetY), typeof(double), typeof(ImageCropView), 0d);

        public static readonly BindableProperty PanSpeedProperty =
            BindableProperty.Create(nameof(PanSpeed), typeof(double), typeof(ImageCropView), 1d);

        public static readonly BindableProperty ImageRotationProperty =
            BindableProperty.Create(nameof(ImageRotation), typeof(int), typeof(ImageCropView), 0);

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        // Pan of the image inside the frame, in view units (positive: image moved right/down).
        public double ManualOffsetX
        {
            get { return (double)GetValue(ManualOffsetXProperty); }
            set { SetValue(ManualOffsetXProperty, value); }
        }

        public double ManualOffsetY
        {
            get { return (double)GetValue(ManualOffsetYProperty); }
            set { SetValue(ManualOffsetYProperty, value); }
        }

        // How far a pan gesture moves the image per view unit dragged (gestures need a screen).
        public double PanSpeed
        {
            get { return (double)GetValue(PanSpeedProperty); }
            set { SetValue(PanSpeedProperty, value); }
        }

        // Clockwise, in degrees; applied in quarter turns.
        public int ImageRotation
        {
            get { return (int)GetValue(ImageRotationProperty); }
            set { SetValue(ImageRotationProperty, value); }
        }

        // The framed part as JPEG; maxWidth/maxHeight 0 mean no limit, framePadding (view units)
        // shrinks the frame on every side.
        public async Task<Stream> GetImageAsJpegAsync(int quality, int maxWidth, int maxHeight, double framePadding)
        {
            SKBitmap source = await LoadSourceAsync();
            if (source == null)
            {
                return null;
            }
            using (source)
            using (SKBitmap rotated = Rotate(source, (int)Math.Round(ImageRotation / 90.0) & 3))
            {
                double frameWidth = Width > 0 ? Width : WidthRequest > 0 ? WidthRequest : rotated.Width;
                double frameHeight = Height > 0 ? Height : HeightRequest > 0 ? HeightRequest : rotated.Height;
                double scale = Math.Max(frameWidth / rotated.Width, frameHeight / rotated.Height);
                double cropWidth = Math.Min(rotated.Width, Math.Max(1, frameWidth - 2 * framePadding) / scale);
                double cropHeight = Math.Min(rotated.Height, Math.Max(1, frameHeight - 2 * framePadding) / scale);
                double left = Clamp((rotated.Width - cropWidth) / 2 - ManualOffsetX / scale, 0, rotated.Width - cropWidth);
                double top = Clamp((rotated.Height - cropHeight) / 2 - ManualOffsetY / scale, 0, rotated.Height - cropHeight);
                double shrink = Math.Min(maxWidth > 0 ? maxWidth / cropWidth : 1, maxHeight > 0 ? maxHeight / cropHeight : 1);
                shrink = Math.Min(1, shrink);
                var outInfo = new SKImageInfo(Math.Max(1, (int)Math.Round(cropWidth * shrink)), Math.Max(1, (int)Math.Round(cropHeight * shrink)));
                using (var result = new SKBitmap(outInfo))
                using (var canvas = new SKCanvas(result))
                using (var paint = new SKPaint { FilterQuality = SKFilterQuality.High })
                {
                    var sourceRect = SKRect.Create((float)left, (float)top, (float)cropWidth, (float)cropHeight);
                    canvas.DrawBitmap(rotated, sourceRect, SKRect.Create(outInfo.Width, outInfo.Height), paint);
                    canvas.Flush();
                    var output = new MemoryStream();
                    using (SKData data = result.Encode(SKEncodedImageFormat.Jpeg, quality))
                    {
                        data.SaveTo(output);
                    }
                    output.Position = 0;
                    return output;
                }
            }
        }

        private static double Clamp(double value, double min, double max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        private async Task<SKBitmap> LoadSourceAsync()
        {
            switch (Source)
            {
                case FileImageSource file:
                    return SKBitmap.Decode(file.File);
                case StreamImageSource streamSource:
                    using (Stream stream = await streamSource.Stream(CancellationToken.None))
                    {
                        return stream == null ? null : SKBitmap.Decode(stream);
                    }
                // This stub gives null here for a UriImageSource or any other source kind, while
                // the package loads its image through FFImageLoading, which also takes images from
                // a URI.
                default:
                    return null;
            }
        }

        private static SKBitmap Rotate(SKBitmap bitmap, int quarterTurns)
        {
            bool swap = quarterTurns % 2 == 1;
            var rotated = new SKBitmap(swap ? bitmap.Height : bitmap.Width, swap ? bitmap.Width : bitmap.Height);
            using (var canvas = new SKCanvas(rotated))
            {
                canvas.Translate(rotated.Width / 2f, rotated.Height / 2f);
                canvas.RotateDegrees(90 * quarterTurns);
                canvas.DrawBitmap(bitmap, -bitmap.Width / 2f, -bitmap.Height / 2f);
            }
            return rotated;
        }
    }
}
