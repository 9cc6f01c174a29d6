using System;

namespace AppStandard.Model.VideoUpload
{
    /// <summary>
    /// The id under which the server keeps an uploaded video; Guid.Empty means the upload failed.
    /// </summary>
    public class VideoUploadId
    {
        public Guid Id { get; set; }
    }
}
