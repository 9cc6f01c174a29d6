// Stand-in for the FreshMvvm package (not served here): only the members AppStandard calls.
// The base of every page model: property change notification, the page and navigation it
// belongs to, and the Init/ReverseInit/appearing hooks that the resolver and CoreMethods call.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace FreshMvvm
{
    public class FreshBasePageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public IPageModelCoreMethods CoreMethods { get; internal set; }

        public Page CurrentPage { get; internal set; }

        // The model that pushed this one; PopPageModel(data) hands data to its ReverseInit.
        internal FreshBasePageModel PreviousPageModel;

        // The container whose stacks this model's pushes and pops use (null: the page's own).
        internal IFreshNavigationService NavigationService;

        public virtual void Init(object initData)
        {
        }

        public virtual void ReverseInit(object returnedData)
        {
        }

        protected virtual void ViewIsAppearing(object sender, EventArgs e)
        {
        }

        protected virtual void ViewIsDisappearing(object sender, EventArgs e)
        {
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void WireEvents(Page page)
        {
            page.Appearing += ViewIsAppearing;
            page.Disappearing += ViewIsDisappearing;
        }
    }
}
