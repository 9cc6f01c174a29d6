using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using AppStandard.Interfaces;
using AppStandard.Model;
using AppStandard.Model.VideoUpload;

namespace AppStandard.Services
{
    /// <summary>
    /// Uploads a video to the video server: the file is POSTed as it is to Definitions.VideoUploadServer
    /// with the order it belongs to and its name in the query; the reply {"Id": guid} names it, and the
    /// video is then served at VideoUploadServer + id.
    /// </summary>
    public class VideoUploadService : IVideoUploadService
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromMinutes(10) };

        public async Task<VideoUploadId> UploadVideoFile(string pathToVideoFile, string invoiceNumber)
        {
            var result = new VideoUploadId { Id = Guid.Empty };
            try
            {
                using (var file = File.OpenRead(pathToVideoFile))
                {
                    var content = new StreamContent(file);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    string url = Definitions.VideoUploadServer + "?order=" + Uri.EscapeDataString(invoiceNumber ?? "")
                                 + "&name=" + Uri.EscapeDataString(Path.GetFileName(pathToVideoFile));
                    using (var response = await http.PostAsync(url, content))
                    {
                        string text = await response.Content.ReadAsStringAsync();
                        if (response.IsSuccessStatusCode && Guid.TryParse((string)JObject.Parse(text)["Id"], out Guid id))
                        {
                            result.Id = id;
                        }
                        else
                        {
                            Console.WriteLine("Video upload refused: " + (int)response.StatusCode + " " + text);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is JsonException)
            {
                Console.WriteLine("Video upload failed: " + ex.Message);
            }
            return result;
        }
    }
}
