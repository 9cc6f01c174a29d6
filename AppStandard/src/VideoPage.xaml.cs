/*
 * Shows a XAML-built page whose video player is the screen height minus 160.
 */
using FormsVideoLibrary;

using Xamarin.Forms;

namespace AppStandard
{
    public partial class VideoPage : ContentPage
    {
        public VideoPage()
        {
            // Must come before the resize, because it creates the videoPlayer element.
            InitializeComponent();

            this.videoPlayer.HeightRequest = App.DisplayScreenHeight - 160;
        }
    }
}
