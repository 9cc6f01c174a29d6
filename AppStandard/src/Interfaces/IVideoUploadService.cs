/*
 * Uploads a video file tied to an invoice number and returns its upload ID asynchronously.
 */
using System.Threading.Tasks;
using AppStandard.Model.VideoUpload;

namespace AppStandard.Interfaces
{
    public interface IVideoUploadService
    {
        Task<VideoUploadId> UploadVideoFile(string pathToVideoFile, string invoiceNumber);
    }


}
