using System.Collections.Generic;
using System.IO;
using Plugin.NetStandardStorage.Abstractions.Interfaces;
using Xamarin.Forms;

namespace AppStandard.Interfaces
{
    /// <summary>
    /// Represents an interface to the platform specific IO
    /// </summary>
    public interface ILocalFileSystem
    {
        /// <summary>
        /// Loads an image as stream
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        Stream LoadImage(string folderName, string fileName);

        /// <summary>
        /// load an image and sets it to the image control. As some implementAtiation need async operation we need a synchronous call, too
        /// </summary>
        /// <param name="image"></param>
        /// <param name="fileName"></param>
        /// <returns>true if load was successful, false if not</returns>
        bool LoadAndSetImage(Image image, string fileName);


        /// <summary>
        /// Saves an image to the disk
        /// </summary>
        /// <param name="image"></param>
        /// <param name="folderName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string SaveImage(Stream image, string folderName, string fileName);

        /// <summary>
        /// returns true if delete was successful and false if not
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        bool DeleteImage(string folderName, string fileName);

        /// <summary>
        /// returns a stream to an image
        /// </summary>
        Stream LoadImageAsStream(string folderName, string fileName);

        /// <summary>
        /// Lists the images stored in a folder under the app's storage.
        /// </summary>
        IList<IFile> GetAllImagesInFolder(string foldername);

        /// <summary>
        /// Gives the name of the storage root that folder names are relative to.
        /// </summary>
        string GetRootFolderName();

        /// <summary>
        /// Returns the path of the file once it is in the documents folder.
        /// </summary>
        string SaveFileToDocumentsFolder(string sourcePath, string fileName);

        /// <summary>
        /// Copies into the documents folder and returns the path of the copy.
        /// </summary>
        string CopyFileToDocumentsFolder(string sourcePath, string fileName);
    }
}
