using AppStandard.Interfaces;
using Xamarin.Forms;

namespace AppStandard
{
    /// <summary>
    /// The device locale, from the platform's ILocale service.
    /// </summary>
    public static class L10n
    {
        public static string Locale()
        {
            return DependencyService.Get<ILocale>().GetCurrent();
        }
    }
}
