// Stand-in for the Stormlion.ImageCropper package (not served here): only the members AppStandard calls.
// There is no crop screen here: the picture is turned upright, cut to the largest centred rectangle of
// the requested aspect ratio, written as a new file under <data folder>/Cropped, and Success gets its path.
using System;
using System.IO;
using SkiaSharp;

namespace Stormlion.ImageCropper
{
    public class ImageCropper
    {
        public int AspectRatioX { get; set; }
        public int AspectRatioY { get; set; }
        public Action<string> Success { get; set; }

        /// <summary>
        /// Needs a readable picture file: unlike the package, it offers no way to pick one and
        /// calls Success before returning, with no user step.
        /// </summary>
        public void Show(string imageFile)
        {
            SKBitmap upright;
            using (var codec = SKCodec.Create(imageFile))
            {
                if (codec == null)
                {
                    throw new FileNotFoundException("No picture to crop", imageFile);
                }
                upright = Upright(SKBitmap.Decode(codec), codec.EncodedOrigin);
            }
            using (upright)
            {
                var area = new SKRectI(0, 0, upright.Width, upright.Height);
                // If either ratio is not positive, the whole picture is kept and only re-encoded,
                // where the package would let the user crop freely.
                if (AspectRatioX > 0 && AspectRatioY > 0)
                {
                    int width = upright.Width, height = (int)Math.Round((double)upright.Width * AspectRatioY / AspectRatioX);
                    if (height > upright.Height)
                    {
                        height = upright.Height;
                        width = (int)Math.Round((double)upright.Height * AspectRatioX / AspectRatioY);
                    }
                    int left = (upright.Width - width) / 2, top = (upright.Height - height) / 2;
                    area = new SKRectI(left, top, left + Math.Max(width, 1), top + Math.Max(height, 1));
                }
                bool png = Path.GetExtension(imageFile).Equals(".png", StringComparison.OrdinalIgnoreCase);
                var data = Environment.GetEnvironmentVariable("APPSTANDARD_DATA");
                data = string.IsNullOrEmpty(data) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".appstandard") : data;
                var target = Path.Combine(Directory.CreateDirectory(Path.Combine(data, "Cropped")).FullName, Guid.NewGuid() + (png ? ".png" : ".jpg"));
                using (var image = SKImage.FromBitmap(upright))
                using (var cropped = image.Subset(area))
                using (var encoded = cropped.Encode(png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, 95))
                using (var file = File.Create(target))
                {
                    encoded.SaveTo(file);
                }
                Success?.Invoke(target);
            }
        }

        /// <summary>Applies the EXIF rotation, as a crop screen shows the picture upright.</summary>
        static SKBitmap Upright(SKBitmap bitmap, SKEncodedOrigin origin)
        {
            int degrees = origin == SKEncodedOrigin.RightTop ? 90 : origin == SKEncodedOrigin.BottomRight ? 180 : origin == SKEncodedOrigin.LeftBottom ? 270 : 0;
            if (degrees == 0)
            {
                return bitmap;
            }
            bool swap = degrees != 180;
            var turned = new SKBitmap(swap ? bitmap.Height : bitmap.Width, swap ? bitmap.Width : bitmap.Height);
            using (var canvas = new SKCanvas(turned))
            {
                canvas.Translate(turned.Width / 2f, turned.Height / 2f);
                canvas.RotateDegrees(degrees);
                canvas.Translate(-bitmap.Width / 2f, -bitmap.Height / 2f);
                canvas.DrawBitmap(bitmap, 0, 0);
            }
            bitmap.Dispose();
            return turned;
        }
    }
}
