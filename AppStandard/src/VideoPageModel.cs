/*
 * Chooses the video for a player page from the string passed to Init and exposes it as a bindable
 * VideoSource. Strings starting with "http" become a web source, rewritten onto the upload server
 * unless they already point to it. Any other string is taken as an absolute file path. Failures,
 * including a null or non-string initData, are reported to App Center and leave VideoSource as it
 * was.
 */
using FormsVideoLibrary;
using AppStandard.Model;
using FreshMvvm;
using System;
using Xamarin.Forms;

namespace AppStandard
{
    public class VideoPageModel : FreshBasePageModel
    {
        private VideoSource videoSource;
        public VideoSource VideoSource
        {
            get { return this.videoSource; }
            set
            {
                this.videoSource = value;
                RaisePropertyChanged(nameof(this.VideoSource));
            }
        }

        public Command BackCommand => new Command(async () =>
        {
            try
            {
                // Pops with no return data; errors are reported rather than thrown.
                await CoreMethods.PopPageModel(null, true);
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        });


        public VideoPageModel() : base()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            try
            {
                var videoURI = initData as string;

                if (videoURI.StartsWith("http"))
                {
                    // trat als Uri-String auf = ????.mp4 / ohne Serverangabe
                    string sourceUri = string.Empty;
                    // Compared ignoring case; such a link is used unchanged.
                    if (videoURI.StartsWith(Definitions.VideoUploadServer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        sourceUri = videoURI;
                    }
                    else
                    {
                        Uri uri = new Uri(videoURI);

                        string uriQueryString = uri.Query;
                        // Only the query part is kept, without its leading '?'. Worked: a link
                        // whose query is "?clip.mp4" yields VideoUploadServer + "clip.mp4", and a
                        // link with no query plays DefaultVideoUrl. A string that is not a valid
                        // absolute URI throws in the line above.
                        sourceUri = string.IsNullOrWhiteSpace(uriQueryString) ? Definitions.DefaultVideoUrl : Definitions.VideoUploadServer + uriQueryString.Substring(1);

                    }
                    this.VideoSource = VideoSource.FromUri(sourceUri);
                }
                else
                {
                    // trat als Filename auf mit absoluten Pfad = /Users/.../.....mp4
                    this.VideoSource = VideoSource.FromFile("file://" + videoURI);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }

        }
    }
}
