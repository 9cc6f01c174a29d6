// Stand-in for the ZXing.Net.Mobile package (not served here): only the members AppStandard calls.
// The camera is the picture folder (APPSTANDARD_PICTURES, default <data folder>/Pictures): each scan
// "films" the next picture there in name order and decodes it with ZXing.Net.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        static readonly string[] PhotoTypes = { ".jpg", ".jpeg", ".png" };
        static int next;

        /// <summary>Null when there is no picture or no code in it, as for a cancelled scan.</summary>
        public Task<Result> Scan()
        {
            return Task.Run(() =>
            {
                var folder = Environment.GetEnvironmentVariable("APPSTANDARD_PICTURES");
                if (string.IsNullOrEmpty(folder))
                {
                    var data = Environment.GetEnvironmentVariable("APPSTANDARD_DATA");
                    data = string.IsNullOrEmpty(data) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".appstandard") : data;
                    folder = Path.Combine(data, "Pictures");
                }
                var files = Directory.Exists(folder)
                    ? Directory.GetFiles(folder).Where(f => PhotoTypes.Contains(Path.GetExtension(f).ToLowerInvariant()))
                        .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToList()
                    : null;
                if (files == null || files.Count == 0)
                {
                    return null;
                }
                var file = files[(Interlocked.Increment(ref next) - 1) % files.Count];
                using (var decoded = SKBitmap.Decode(file))
                {
                    if (decoded == null)
                    {
                        return null;
                    }
                    using (var bitmap = decoded.Copy(SKColorType.Bgra8888))
                    {
                        var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                        var reader = new BarcodeReaderGeneric { AutoRotate = true };
                        reader.Options.TryHarder = true;
                        return reader.Decode(source);
                    }
                }
            });
        }
    }
}
