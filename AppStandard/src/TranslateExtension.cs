using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppStandard
{
    /// <summary>
    /// XAML markup extension {i18n:Translate Key} (or Text=Key): the text of the key from the
    /// translation table. Also called from code with no service provider.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return TranslationTables.Translate(Text);
        }
    }
}
