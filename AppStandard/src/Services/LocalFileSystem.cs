/*
 * Reads, writes and deletes image files in app-local storage through the CrossStorage plugin, and
 * copies files into the documents directory that the platform ISystemHelper reports. The helper is
 * fetched from the Xamarin.Forms DependencyService once, in the constructor. Methods with a try
 * block log failures to App Center Crashes and return null, false or an empty string instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Xamarin.Essentials;

using Plugin.NetStandardStorage;
using Plugin.NetStandardStorage.Abstractions.Interfaces;
using Plugin.NetStandardStorage.Abstractions.Types;

using Microsoft.AppCenter.Crashes;

using AppStandard.Interfaces;
using AppStandard.Model;

namespace AppStandard.Services
{
    public class LocalFileSystem : ILocalFileSystem
    {
        #region Fields
        /// <summary>
        /// Supplies the documents directory path and file copying; set in the constructor and read
        /// by three methods.
        /// </summary>
        ISystemHelper systemHelper;
        #endregion

        #region Interface
        public String GetRootFolderName()
        {
            return CrossStorage.FileSystem.LocalStorage.Name;
        }

        public IList<IFile> GetAllImagesInFolder(string foldername)
        {
            // Looks under the fixed "/Documents" path rather than LocalStorage, creating the
            // subfolder if absent.
            return CrossStorage.FileSystem.GetFolderFromPath("/Documents").CreateFolder(foldername, CreationCollisionOption.OpenIfExists).GetFiles();
        }

        public Stream LoadImageAsStream(string folderName, string fileName)
        {
            try
            {
                // Creates the folder if missing and returns a read-only stream the caller must
                // dispose; a missing file or other error is logged and yields null.
                return CrossStorage.FileSystem.LocalStorage.CreateFolder(folderName, CreationCollisionOption.OpenIfExists).GetFile(fileName).Open(FileAccess.Read);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                return null;
            }
        }

        public Stream LoadImage(string folderName, string fileName)
        {
            return LoadImageAsStream(folderName, fileName);
        }

        public bool LoadAndSetImage(Xamarin.Forms.Image image, string fileName)
        {
            try
            {
                // The factory runs later, when the image loads, so this try only covers setting
                // Source; only the name part of fileName is kept, e.g. "/x/y/a.png" reads "a.png"
                // from the documents directory.
                image.Source = Xamarin.Forms.ImageSource.FromStream(
                    () =>
                    { return LoadImage(systemHelper.GetDocumentsDirectory(), Path.GetFileName(fileName)); });

                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                return false;
            }
        }

        public string SaveImage(Stream image, string folderName, string fileName)
        {
            try
            {
                // ReplaceExisting overwrites a same-named file; the input stream is copied from
                // its current position and is not disposed here.
                var file = CrossStorage.FileSystem.LocalStorage.CreateFolder(folderName, CreationCollisionOption.OpenIfExists).CreateFile(fileName, CreationCollisionOption.ReplaceExisting);
                using (var writeStream = file.Open(FileAccess.ReadWrite))
                {
                    image.CopyTo(writeStream);
                }

                return file.FullPath;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                return string.Empty;
            }
        }

        public bool DeleteImage(string folderName, string fileName)
        {
            try
            {
                // OpenIfExists creates a missing file before deleting it, so a file that never
                // existed still returns true.
                CrossStorage.FileSystem.LocalStorage.CreateFolder(folderName, CreationCollisionOption.OpenIfExists).CreateFile(fileName, CreationCollisionOption.OpenIfExists).Delete();

                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                return false;
            }
        }

        public string SaveFileToDocumentsFolder(string sourcePath, string fileName)
        {
            string savedPath = string.Empty;
            // Splits the path, e.g. "/a/b/pic.jpg" into folder "/a/b" and file "pic.jpg"; a null
            // stream leaves the result empty.
            Stream sourceStream = LoadImage(Path.GetDirectoryName(sourcePath), Path.GetFileName(sourcePath));
            if (sourceStream != null)
            {
                savedPath = SaveImage(sourceStream, systemHelper.GetDocumentsDirectory(), fileName);
                sourceStream.Dispose();
            }

            return savedPath;
        }

        public string CopyFileToDocumentsFolder(string sourcePath, string fileName)
        {
            try
            {
                // Any error while copying is logged and gives an empty string instead of the path.
                string targetPath = Path.Combine(systemHelper.GetDocumentsDirectory(), fileName);

                systemHelper.CopyFile(sourcePath, targetPath);
                systemHelper.FileExists(targetPath);

                return targetPath;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

                return string.Empty;
            }
        }
        #endregion

        #region 
        public LocalFileSystem()
        {
            // ISystemHelper must be registered with DependencyService before construction, since
            // it is resolved only here.
            systemHelper = Xamarin.Forms.DependencyService.Get<ISystemHelper>();
        }
        #endregion
    }
}
