/*
 * Info screen whose constructor sizes the video player from the screen height.
 */
using Xamarin.Forms;
using FreshMvvm;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using AppStandard.Interfaces;
using Microsoft.AppCenter.Crashes;

namespace AppStandard
{
    public partial class InfoPage : ContentPage
    {
        public InfoPage()
        {
            InitializeComponent();
           
            // Leaves 230 units for other content. A height of 830 gives a player 600 tall and 216
            // wide.
            double videoViewHeight = App.DisplayScreenHeight - 230;
            double videoViewWidth = videoViewHeight * 0.36;
            videoPlayer.WidthRequest = videoViewWidth;
            videoPlayer.HeightRequest = videoViewHeight;

            NavigationPage.SetBackButtonTitle(this, TranslationTables.Translate("BackButtonText"));
        }
    }
}
