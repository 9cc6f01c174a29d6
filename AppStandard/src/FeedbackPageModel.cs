/*
 * Builds the two commands behind a feedback page. One opens the device mail composer with a
 * translated recipient, subject and body. The other asks a review service resolved through
 * DependencyService to request a store review. Mail errors take two paths: a missing mail feature
 * gets a translated alert, and any other exception is only reported to crash tracking.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Acr.UserDialogs;
using FreshMvvm;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using AppStandard.Interfaces;

namespace AppStandard
{
    /// <summary>
    /// Page model that offers a feedback mail and a store review request.
    /// </summary>
    public class FeedbackPageModel : FreshBasePageModel
    {
        private IUserDialogs userDialogService;

        /// <summary>
        /// Each read of this property creates a new Command. The composer call is awaited inside
        /// the try, so its failures reach the handlers below.
        /// </summary>
        public Command FeedbackCommand => new Command(async () =>
        {
            try
            {
                var toAddress = new List<string>();
                toAddress.Add(TranslationTables.Translate("EMailReceiverAddress"));

                await Email.ComposeAsync(new EmailMessage
                {
                    Subject = TranslationTables.Translate("EMailSubject"),
                    Body = TranslationTables.Translate("EMailBody"),
                    To = toAddress
                });
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                await userDialogService.AlertAsync(new AlertConfig()
                {
                    Message = TranslationTables.Translate("NoFeedbackEMailPossible"),
                    OkText = TranslationTables.Translate("AddressNotFilledMsgOK")
                });
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        public Command StoreCommand => new Command(() =>
        {
            // The service is resolved anew on every execution, and no exception is caught here.
            DependencyService.Get<ReviewService>().RequestReview();
        });

        public FeedbackPageModel(IUserDialogs userDialogService)
        {
            this.userDialogService = userDialogService;
        }
    }
}
