/*
 * Builds app-wide two-way mappings between the three image views' hash-code strings and their
 * names, and registers the views by hash-code key in the page model. Each time the page appears,
 * it gives each view the path the current template stores under that view's key. The constructor
 * must fill the mappings before the model uses them. OnAppearing rebuilds the model's dictionary
 * on every appearance.
 */
using System;

using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using Microsoft.AppCenter.Crashes;

namespace AppStandard
{
    public partial class TemplateCPage : ContentPage
    {
        public TemplateCPage()
        {
            InitializeComponent();

            //
            //  Setzen Hashcode Mappings
            //  X.GetHashCode() != X liefert nicht dasselbe als X
            //  daher muss sehr früh einmalig eine Zuordnung Hashcode zu X erstellt wird
            //  In der Model wird die Zuordnung von Hashcode zum Image verwendet

            App.ImageHashcodeMappingDict.Clear();
            App.ImageHashcodeMappingDict.Add(Image1.GetHashCode().ToString(), "Image1");
            App.ImageHashcodeMappingDict.Add(Image2.GetHashCode().ToString(), "Image2");
            App.ImageHashcodeMappingDict.Add(Image3.GetHashCode().ToString(), "Image3");

            App.ImageHashcodeReverseMappingDict.Clear();
            App.ImageHashcodeReverseMappingDict.Add("Image1", Image1.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image2", Image2.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image3", Image3.GetHashCode().ToString());

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // If the binding context is not this model type, no image is registered or loaded.
                if (BindingContext is TemplateCPageModel model)
                {
                    // Cleared so Add does not throw on keys left from an earlier appearance.
                    model.imageDict.Clear();
                    model.imageDict.Add(Image1.GetHashCode().ToString(), Image1);
                    model.imageDict.Add(Image2.GetHashCode().ToString(), Image2);
                    model.imageDict.Add(Image3.GetHashCode().ToString(), Image3);

                    //Bilder Laden - Achtung CurrentTemplate.ImageIDPathDict hier bereits gefüllt
                    if (App.CurrentTemplate.ImageIDPathDict.Count > 0)
                    {
                        foreach (string key in model.imageDict.Keys)
                        {
                            // Views with no entry keep their current source.
                            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(key))
                            {
                                model.imageDict[key].Source = App.CurrentTemplate.ImageIDPathDict[key];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, such as duplicate keys, are reported to App Center and swallowed, so
                // the page still shows.
                Crashes.TrackError(ex);
            }

        }

    }
}
