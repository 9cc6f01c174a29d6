/*
 * Maps the page's image controls to string keys made from their hash codes, then fills those
 * images from the current template when the page appears. The constructor resets the app-wide
 * forward and reverse lookup tables to this page's images. OnAppearing rebuilds the page model's
 * map with the same hash-code keys and uses them to look up paths.
 */
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateAPage : ContentPage
    {
        public TemplateAPage()
        {
            InitializeComponent();

            // Clearing first leaves only this page's images in the shared tables.
            App.ImageHashcodeMappingDict.Clear();
            App.ImageHashcodeMappingDict.Add(Image1.GetHashCode().ToString(), "Image1");

            App.ImageHashcodeReverseMappingDict.Clear();
            App.ImageHashcodeReverseMappingDict.Add("Image1", Image1.GetHashCode().ToString());
            // FixedImage gets only a reverse entry, so the forward table and OnAppearing never
            // touch it.
            App.ImageHashcodeReverseMappingDict.Add("FixedImage", FixedImage.GetHashCode().ToString());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                if (this.BindingContext is TemplateAPageModel pageModel)
                {
                    pageModel.imageDict.Clear();
                    pageModel.imageDict.Add(Image1.GetHashCode().ToString(), Image1);

                    if (App.CurrentTemplate.ImageIDPathDict.Count > 0)
                    {
                        foreach (var item in pageModel.imageDict.Keys)
                        {
                            // Images without a template entry keep their current Source.
                            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(item))
                            {
                                pageModel.imageDict[item].Source = App.CurrentTemplate.ImageIDPathDict[item];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and not rethrown, so the page still appears.
                Crashes.TrackError(ex);
            }
        }
    }
}
