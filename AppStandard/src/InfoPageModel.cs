using FormsVideoLibrary;
using FreshMvvm;

namespace AppStandard
{
    /// <summary>
    /// Info screen of the camera: plays the intro video whose path is the init data.
    /// </summary>
    public class InfoPageModel : FreshBasePageModel
    {
        public VideoSource VideoSource { get; private set; }

        public override void Init(object initData)
        {
            base.Init(initData);
            VideoSource = VideoSource.FromFile(initData as string);
            RaisePropertyChanged(nameof(VideoSource));
        }
    }
}
