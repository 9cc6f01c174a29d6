/*
 * Code-behind of the introduction carousel. Skip, Next and Close follow the carousel position, and
 * Next steps forward only until the last screen.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroCaruselPage : ContentPage
    {
        public IntroCaruselPage()
        {
            InitializeComponent();
            // The last screen offers Close in place of Skip and Next, whether reached by Next or
            // by swiping.
            carousel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(carousel.Position))
                {
                    // The first screen counts as last when no IntroCaruselPageModel is bound,
                    // since LastPosition is then 0.
                    bool last = carousel.Position >= LastPosition;
                    SkipButton.IsVisible = !last;
                    NextButton.IsVisible = !last;
                    CloseButton.IsVisible = last;
                }
            };
        }

        /// <summary>
        /// This is the count of IntroScreens minus one, so three screens give 2. It falls back to 1
        /// - 1 = 0 without a model.
        /// </summary>
        int LastPosition => ((BindingContext as IntroCaruselPageModel)?.IntroScreens.Count ?? 1) - 1;

        void Next_Clicked(object sender, EventArgs e)
        {
            // This check keeps Next from moving the carousel past the last screen.
            if (carousel.Position < LastPosition)
            {
                carousel.Position++;
            }
        }
    }
}
