// Stand-in for the FreshMvvm package (not served here): only the members AppStandard calls.
// Navigation from a page model through the real Xamarin.Forms INavigation of its container
// (the selected tab's stack inside the tabbed container); modal pages go in a NavigationPage.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    public interface IPageModelCoreMethods
    {
        Task DisplayAlert(string title, string message, string cancel);
        Task PushPageModel<T>(object data, bool modal = false, bool animate = true) where T : FreshBasePageModel;
        Task PushPageModel<T>(bool animate = true) where T : FreshBasePageModel;
        Task PopPageModel(bool modal = false, bool animate = true);
        Task PopPageModel(object data, bool modal = false, bool animate = true);
        Task PopToRoot(bool animate = true);
    }

    public class PageModelCoreMethods : IPageModelCoreMethods
    {
        private readonly Page currentPage;
        private readonly FreshBasePageModel currentPageModel;

        public PageModelCoreMethods(Page currentPage, FreshBasePageModel currentPageModel)
        {
            this.currentPage = currentPage;
            this.currentPageModel = currentPageModel;
        }

        private INavigation Navigation
        {
            get { return currentPageModel.NavigationService?.CurrentNavigation ?? currentPage.Navigation; }
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return currentPage.DisplayAlert(title, message, cancel);
        }

        public Task PushPageModel<T>(bool animate = true) where T : FreshBasePageModel
        {
            return PushPageModel<T>(null, false, animate);
        }

        public async Task PushPageModel<T>(object data, bool modal = false, bool animate = true) where T : FreshBasePageModel
        {
            var pageModel = (T)FreshIOCContainer.Instance.Resolve(typeof(T));
            pageModel.PreviousPageModel = currentPageModel;
            pageModel.NavigationService = currentPageModel.NavigationService;
            Page page = FreshPageModelResolver.ResolvePageModel(data, pageModel);
            if (modal)
            {
                await Navigation.PushModalAsync(new NavigationPage(page), animate);
            }
            else
            {
                await Navigation.PushAsync(page, animate);
            }
        }

        public Task PopPageModel(bool modal = false, bool animate = true)
        {
            return PopPageModel(null, modal, animate);
        }

        public async Task PopPageModel(object data, bool modal = false, bool animate = true)
        {
            if (modal)
            {
                await Navigation.PopModalAsync(animate);
            }
            else
            {
                await Navigation.PopAsync(animate);
            }
            if (data != null)
            {
                currentPageModel.PreviousPageModel?.ReverseInit(data);
            }
        }

        public Task PopToRoot(bool animate = true)
        {
            return Navigation.PopToRootAsync(animate);
        }
    }
}
