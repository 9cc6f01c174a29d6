/*
 * Fills this page's four image views with paths from the current template, keying each view by its
 * hash-code string. The constructor publishes key-to-name and name-to-key tables in shared App
 * dictionaries, replacing any earlier page's tables. On each appearance the bound model's
 * imageDict is rebuilt with the same keys, and matching template paths set each image's Source.
 */
using FFImageLoading.Forms;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public partial class TemplateDPage : ContentPage
    {
        public TemplateDPage()
        {
            InitializeComponent();
            // Clearing first drops the previous page's entries, since Dictionary.Add throws on a
            // key already present.
            App.ImageHashcodeMappingDict.Clear();
            App.ImageHashcodeMappingDict.Add(Image1.GetHashCode().ToString(), "Image1");
            App.ImageHashcodeMappingDict.Add(Image2.GetHashCode().ToString(), "Image2");
            App.ImageHashcodeMappingDict.Add(Image3.GetHashCode().ToString(), "Image3");
            App.ImageHashcodeMappingDict.Add(Image4.GetHashCode().ToString(), "Image4");

            App.ImageHashcodeReverseMappingDict.Clear();
            App.ImageHashcodeReverseMappingDict.Add("Image1", Image1.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image2", Image2.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image3", Image3.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image4", Image4.GetHashCode().ToString());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                TemplateDPageModel model = BindingContext as TemplateDPageModel;
                if (model != null)
                {
                    // Cleared before refilling so that a second appearance does not throw on
                    // duplicate keys.
                    model.imageDict.Clear();
                    model.imageDict.Add(Image1.GetHashCode().ToString(), Image1);
                    model.imageDict.Add(Image2.GetHashCode().ToString(), Image2);
                    model.imageDict.Add(Image3.GetHashCode().ToString(), Image3);
                    model.imageDict.Add(Image4.GetHashCode().ToString(), Image4);

                    // A path only applies if the template stored it under this same hash-code
                    // string, such as the one ImageHashcodeReverseMappingDict gives for "Image1".
                    if (App.CurrentTemplate.ImageIDPathDict.Count > 0)
                    {
                        foreach (string key in model.imageDict.Keys)
                        {
                            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(key))
                            {
                                model.imageDict[key].Source = App.CurrentTemplate.ImageIDPathDict[key];
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is recorded and swallowed, so the page still shows with whichever
                // images were already set.
                Crashes.TrackError(e);
            }
        }
    }
}
