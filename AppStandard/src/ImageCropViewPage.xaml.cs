using System.Threading.Tasks;
using DLToolkit.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.IO;
namespace AppStandard
{
        public partial class ImageCropViewPage : ContentPage
        {
                public ImageCropViewPage()
                {
                        // Builds cropView from the XAML, which both methods below rely on.
                        InitializeComponent();
                }

                /// <summary>
                /// Returns cropped image as a stream. Call before returning back from the page.
                /// </summary>
                /// <returns>The cropped image.</returns>
                public async Task<Stream> GetCroppedImage()
                {
                        // 90 is the JPEG quality.
                        return await cropView.GetImageAsJpegAsync(90, 0, 0, 0d);
                }

                /// <summary>
                /// Takes height before width, the reverse of the order in which they are set;
                /// callers must pass height first.
                /// </summary>
                internal void SetCropViewSize(double height, double width)
                {
                        cropView.WidthRequest = width;
                        cropView.HeightRequest = height;
                }
        }
}
