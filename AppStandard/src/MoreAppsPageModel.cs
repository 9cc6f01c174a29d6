/*
 * Declares an empty FreshMvvm page model with no state or commands.
 */
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace AppStandard
{
    public class MoreAppsPageModel : FreshBasePageModel
    {

    }
}
