// Stand-in for the FreshMvvm package (not served here): only the members AppStandard calls.
// The two navigation containers: a NavigationPage, and a TabbedPage whose tabs each hold a
// NavigationPage; page models inside them push and pop on the stack these return.
using System.Linq;
using Xamarin.Forms;

namespace FreshMvvm
{
    internal interface IFreshNavigationService
    {
        INavigation CurrentNavigation { get; }
    }

    public class FreshNavigationContainer : NavigationPage, IFreshNavigationService
    {
        // navigationPageName names the container; there is one container at a time here.
        public FreshNavigationContainer(Page page, string navigationPageName) : base(page)
        {
            if (page.BindingContext is FreshBasePageModel pageModel)
            {
                pageModel.NavigationService = this;
            }
        }

        INavigation IFreshNavigationService.CurrentNavigation
        {
            get { return Navigation; }
        }
    }

    public class FreshTabbedNavigationContainer : TabbedPage, IFreshNavigationService
    {
        public Page AddTab<T>(string title, string icon) where T : FreshBasePageModel
        {
            var pageModel = (T)FreshIOCContainer.Instance.Resolve(typeof(T));
            pageModel.NavigationService = this;
            var tab = new NavigationPage(FreshPageModelResolver.ResolvePageModel(null, pageModel))
            {
                Title = title,
                IconImageSource = icon
            };
            Children.Add(tab);
            return tab;
        }

        INavigation IFreshNavigationService.CurrentNavigation
        {
            get { return (CurrentPage ?? Children.First()).Navigation; }
        }
    }
}
