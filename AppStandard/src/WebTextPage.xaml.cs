/*
 * A Xamarin.Forms content page with no code beyond its XAML layout.
 */
using Xamarin.Forms;

namespace AppStandard {
    public partial class WebTextPage : ContentPage {
        /// <summary>
        /// InitializeComponent builds the page's controls from the paired XAML markup.
        /// </summary>
        public WebTextPage () { InitializeComponent (); }
    }
}
