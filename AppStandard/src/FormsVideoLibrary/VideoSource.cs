namespace FormsVideoLibrary
{
    /// <summary>
    /// Where a video comes from: an address (Uri) or a file (File); the other one is null.
    /// </summary>
    public class VideoSource
    {
        public string Uri { get; private set; }

        public string File { get; private set; }

        public static VideoSource FromUri(string uriString)
        {
            return new VideoSource { Uri = uriString };
        }

        public static VideoSource FromFile(string file)
        {
            return new VideoSource { File = file };
        }

        public override string ToString()
        {
            return Uri ?? File;
        }
    }
}
