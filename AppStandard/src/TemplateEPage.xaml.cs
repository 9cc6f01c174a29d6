/*
 * Ties the page's six image controls to the current template's image paths through a shared key:
 * each control's hash code as a string. The constructor fills two app-wide lookups between that
 * key and the control name, one in each direction. On each appearance, OnAppearing fills the view
 * model's imageDict from the same keys. It then sets a control's Source wherever
 * App.CurrentTemplate.ImageIDPathDict has a matching key.
 */
using FFImageLoading.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public partial class TemplateEPage : ContentPage
    {
        public TemplateEPage()
        {
            this.InitializeComponent();

            // Dictionary.Add throws on an existing key, so clearing first keeps a newly built page
            // from failing on entries left by an earlier instance.
            App.ImageHashcodeMappingDict.Clear();
            App.ImageHashcodeMappingDict.Add(Image1.GetHashCode().ToString(), "Image1");
            App.ImageHashcodeMappingDict.Add(Image2.GetHashCode().ToString(), "Image2");
            App.ImageHashcodeMappingDict.Add(Image3.GetHashCode().ToString(), "Image3");
            App.ImageHashcodeMappingDict.Add(Image4.GetHashCode().ToString(), "Image4");
            App.ImageHashcodeMappingDict.Add(Image5.GetHashCode().ToString(), "Image5");
            App.ImageHashcodeMappingDict.Add(Image6.GetHashCode().ToString(), "Image6");

            // The reverse map turns a name such as "Image3" back into the key that imageDict and
            // ImageIDPathDict use.
            App.ImageHashcodeReverseMappingDict.Clear();
            App.ImageHashcodeReverseMappingDict.Add("Image1", Image1.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image2", Image2.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image3", Image3.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image4", Image4.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image5", Image5.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image6", Image6.GetHashCode().ToString());

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The `as` cast gives null when no TemplateEPageModel is bound, and then no images
                // are loaded.
                var viewModel = BindingContext as TemplateEPageModel;

                if (viewModel != null)
                {
                    // imageDict is rebuilt on each appearance, and the Clear stops a repeat
                    // OnAppearing from throwing on duplicate keys.
                    viewModel.imageDict.Clear();
                    viewModel.imageDict.Add(Image1.GetHashCode().ToString(), Image1);
                    viewModel.imageDict.Add(Image2.GetHashCode().ToString(), Image2);
                    viewModel.imageDict.Add(Image3.GetHashCode().ToString(), Image3);
                    viewModel.imageDict.Add(Image4.GetHashCode().ToString(), Image4);
                    viewModel.imageDict.Add(Image5.GetHashCode().ToString(), Image5);
                    viewModel.imageDict.Add(Image6.GetHashCode().ToString(), Image6);

                    if (App.CurrentTemplate.ImageIDPathDict.Count > 0)
                    {
                        foreach (string strKey in viewModel.imageDict.Keys)
                        {
                            // Only controls whose key appears in the template get a new Source,
                            // and the rest keep their current one.
                            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(strKey))
                            {
                                viewModel.imageDict[strKey].Source = App.CurrentTemplate.ImageIDPathDict[strKey];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is reported to App Center instead of crashing, and sources set before
                // it stay in place.
                Crashes.TrackError(ex);
            }
        }
    }
}
