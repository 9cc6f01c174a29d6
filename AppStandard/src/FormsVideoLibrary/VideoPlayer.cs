/*
 * Holds the video to play as a bindable property, so a page can bind or set it like any other view
 * property.
 */
using Xamarin.Forms;

namespace FormsVideoLibrary
{
    /// <summary>
    /// Video view; the platform plays its Source.
    /// </summary>
    public class VideoPlayer : View
    {
        /// <summary>
        /// Created without a default value, so Source stays null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer));

        public VideoSource Source
        {
            get { return (VideoSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
    }
}
