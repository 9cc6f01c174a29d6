/*
 * Registers the page's three Image views in app-wide lookup tables and fills them with saved image
 * paths whenever the page appears. The constructor links each view's hash code, as text, to a
 * fixed name in both directions in two static App dictionaries. OnAppearing puts the same views,
 * under the same keys, into the bound page model's dictionary. It then sets each view's Source
 * from App.CurrentTemplate.ImageIDPathDict where that dictionary holds the key.
 */
using System;
using System.Runtime.CompilerServices;
using Corcav.Behaviors;
using DLToolkit.Forms.Controls;
using FFImageLoading.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace AppStandard
{
	/// <summary>
	/// Template b page.
	/// </summary>
	public partial class TemplateBPage : ContentPage
    {

        #region VARIABLES

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Called when appearing.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // Any other binding context, including null, leaves the images untouched.
                if (this.BindingContext is TemplateBPageModel model)
                {
                    // Clearing first matters because Dictionary.Add throws on an existing key, and
                    // OnAppearing runs every time the page is shown.
                    model.imageDict.Clear();
                    model.imageDict.Add(Image1.GetHashCode().ToString(), Image1);
                    model.imageDict.Add(Image2.GetHashCode().ToString(), Image2);
                    model.imageDict.Add(Image3.GetHashCode().ToString(), Image3);

                    if (App.CurrentTemplate.ImageIDPathDict.Count > 0)
                    {
                        foreach (var id in model.imageDict.Keys)
                        {
                            // A view gets a saved path only when its hash-code string is a key in
                            // the template's dictionary.
                            if (App.CurrentTemplate.ImageIDPathDict.ContainsKey(id)) { model.imageDict[id].Source = App.CurrentTemplate.ImageIDPathDict[id]; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to App Center and swallowed, so the page still appears.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
		/// Initializes a new instance of the <see cref="T:AppStandard.TemplateBPage"/> class.
		/// </summary>
		public TemplateBPage()
        {
            InitializeComponent();

            // Create dicitonary to link between hashcodes and text elements --> file names
            App.ImageHashcodeMappingDict.Clear();
            App.ImageHashcodeMappingDict.Add(Image1.GetHashCode().ToString(), "Image1");
            App.ImageHashcodeMappingDict.Add(Image2.GetHashCode().ToString(), "Image2");
            App.ImageHashcodeMappingDict.Add(Image3.GetHashCode().ToString(), "Image3");

            // Each new page clears and replaces both tables, so they only ever hold this page's
            // three views.
            App.ImageHashcodeReverseMappingDict.Clear();
            App.ImageHashcodeReverseMappingDict.Add("Image1", Image1.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image2", Image2.GetHashCode().ToString());
            App.ImageHashcodeReverseMappingDict.Add("Image3", Image3.GetHashCode().ToString());

        }

        #endregion

        #region OVERRIDE METHODS

        #endregion

        #region DESTRUCTORS

        #endregion

        #region INTERNAL METHODS

        #endregion

        #region PUBLIC METHODS

        #endregion
    }
}
