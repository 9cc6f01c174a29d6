/*
 * Platform hook to read the current locale string and apply the locale.
 */
namespace AppStandard.Interfaces
{
    public interface ILocale
    {
        string GetCurrent();

        void SetLocale();
    }
}
