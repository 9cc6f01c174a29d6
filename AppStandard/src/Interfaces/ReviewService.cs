/*
 * Platform hook with a single call that requests a review.
 */
namespace AppStandard.Interfaces
{
    public interface ReviewService
    {
        void RequestReview();
    }
}
