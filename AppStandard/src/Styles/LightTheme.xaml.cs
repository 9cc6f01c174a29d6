/*
 * Xamarin.Forms resource dictionary built from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard.Styles
{
    public partial class LightTheme : ResourceDictionary
    {
        public LightTheme()
        {
            // Fills this dictionary with the resources declared in the XAML.
            InitializeComponent();
        }
    }
}
