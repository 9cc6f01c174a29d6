using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppStandard.Helper
{
    public static class ImageSourceExtensions
    {
        /// <summary>
        /// Opens the stream of a StreamImageSource; null when the source has no stream.
        /// </summary>
        public static async Task<Stream> GetStreamFromImageSourceAsync(this StreamImageSource imageSource, CancellationToken cancellationToken = default(CancellationToken))
        {
            return imageSource?.Stream != null ? await imageSource.Stream(cancellationToken) : null;
        }
    }
}
