// Stand-in for the Plugin.Media package (not served here): only the members AppStandard calls.
// The gallery and the camera are the picture folder (APPSTANDARD_PICTURES, default
// <data folder>/Pictures): a gallery pick chooses among its files through CrossMedia.ChooseFile,
// the camera "takes" the next file there in name order on each call. As on the phone, a picked video
// and a recording named by the app are the app's own copies under the data folder; a name already
// taken there gets _1, _2, ... before its extension, so no earlier copy is overwritten.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();

        /// <summary>
        /// Set by the host: (title, full paths in name order) -> the chosen path, or null when the
        /// user cancels. The default takes the first file.
        /// </summary>
        public static Func<string, IList<string>, string> ChooseFile = (title, files) => files.FirstOrDefault();
    }

    public class MediaImplementation
    {
        static readonly string[] PhotoTypes = { ".jpg", ".jpeg", ".png" };
        static readonly string[] VideoTypes = { ".mp4", ".mov", ".3gp" };
        int nextPhoto, nextVideo;

        public bool IsCameraAvailable => true;
        public bool IsPickPhotoSupported => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickVideoSupported => true;
        public bool IsTakeVideoSupported => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options)
        {
            return Task.FromResult(Pick("Pick a photo", PhotoTypes));
        }

        public Task<MediaFile> PickVideoAsync()
        {
            var picked = Pick("Pick a video", VideoTypes);
            return Task.FromResult(picked == null ? null : new MediaFile(CopyToApp(picked.Path, "Movies", Path.GetFileName(picked.Path))));
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(Take(PhotoTypes, ref nextPhoto, options.Directory, options.Name));
        }

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options)
        {
            return Task.FromResult(Take(VideoTypes, ref nextVideo, options.Directory, options.Name));
        }

        static string DataFolder
        {
            get
            {
                var data = Environment.GetEnvironmentVariable("APPSTANDARD_DATA");
                return string.IsNullOrEmpty(data)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".appstandard")
                    : Path.GetFullPath(data);
            }
        }

        static List<string> Files(string[] types)
        {
            var folder = Environment.GetEnvironmentVariable("APPSTANDARD_PICTURES");
            folder = string.IsNullOrEmpty(folder) ? Path.Combine(DataFolder, "Pictures") : Path.GetFullPath(folder);
            if (!Directory.Exists(folder))
            {
                return new List<string>();
            }
            return Directory.GetFiles(folder)
                .Where(f => types.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal).ToList();
        }

        static MediaFile Pick(string title, string[] types)
        {
            var files = Files(types);
            var chosen = files.Count == 0 ? null : CrossMedia.ChooseFile(title, files);
            return chosen == null ? null : new MediaFile(chosen);
        }

        MediaFile Take(string[] types, ref int next, string directory, string name)
        {
            string taken;
            lock (this)
            {
                var files = Files(types);
                if (files.Count == 0)
                {
                    return null;
                }
                taken = files[next++ % files.Count];
            }
            if (string.IsNullOrEmpty(directory) && string.IsNullOrEmpty(name))
            {
                return new MediaFile(taken);
            }
            return new MediaFile(CopyToApp(taken, directory ?? "", string.IsNullOrEmpty(name) ? Path.GetFileName(taken) : name));
        }

        /// <summary>Copies the file to directory/name under the data folder, under a free name.</summary>
        static string CopyToApp(string source, string directory, string name)
        {
            var folder = Path.Combine(DataFolder, directory);
            Directory.CreateDirectory(folder);
            var target = Path.Combine(folder, name);
            for (int i = 1; File.Exists(target); i++)
            {
                target = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + "_" + i + Path.GetExtension(name));
            }
            File.Copy(source, target);
            return target;
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Small,
        Full
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public int CompressionQuality { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public bool SaveToAlbum { get; set; }
        public int? MaxWidthHeight { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
    }
}
