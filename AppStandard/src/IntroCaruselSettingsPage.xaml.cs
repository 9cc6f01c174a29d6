/*
 * Code-behind for a page whose button click asks the bound page model to navigate to the start
 * screen.
 */
using System;
using FreshMvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroCaruselSettingsPage : ContentPage
    {
        public IntroCaruselSettingsPage()
        {
            InitializeComponent();
        }

        void Handle_Clicked(object sender, System.EventArgs e)
        {
            // The as-cast yields null for a missing or differently typed binding context, so the
            // click then does nothing.
            var model = BindingContext as IntroCaruselSettingsPageModel;
            if(model != null) 
            {
                model.NavigateToStartScreen();
            }
        }
    }
}
