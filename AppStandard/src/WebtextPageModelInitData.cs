/*
 * Plain holder pairing a title string with an HTML text string.
 */
using FreshMvvm;

using AppStandard.Model;

namespace AppStandard
{
    public class WebtextPageModelInitData
    {
        public string Title;
        public string HtmlText;
    }
}
