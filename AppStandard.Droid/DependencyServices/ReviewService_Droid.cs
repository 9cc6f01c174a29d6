#region

using AppStandard.Droid.DependencyServices;
using AppStandard.Interfaces;
using Plugin.StoreReview;

#endregion

[assembly: Xamarin.Forms.Dependency(typeof(ReviewService_Droid))]

namespace AppStandard.Droid.DependencyServices
{
    #region Class Definitions
    /// <summary>
    ///     Review service droid class. Where all the managing for writing a store reiew is happening.
    /// </summary>
    public class ReviewService_Droid : ReviewService
    {
        public void RequestReview()
        {
            // Opens the store page for the given app id through Plugin.StoreReview. The review
            // page can only be found if this id matches the published app.
            CrossStoreReview.Current.OpenStoreReviewPage("YOUR_STORE_APP_ID");
        }
    }
    #endregion
}
