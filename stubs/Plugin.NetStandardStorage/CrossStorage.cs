// Stand-in for the Plugin.NetStandardStorage package (not served here): only the members
// AppStandard calls. The app's local storage is the data folder (APPSTANDARD_DATA, default
// ~/.appstandard); files and folders are real ones on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.NetStandardStorage.Abstractions.Interfaces;
using Plugin.NetStandardStorage.Abstractions.Types;

namespace Plugin.NetStandardStorage
{
    public static class CrossStorage
    {
        public static IFileSystem FileSystem { get; } = new DiskFileSystem();
    }

    class DiskFileSystem : IFileSystem
    {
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

        public IFolder LocalStorage => new DiskFolder(Directory.CreateDirectory(DataFolder).FullName);

        /// <summary>A path that names no folder of this machine is taken inside the app's storage, as on the phone.</summary>
        public IFolder GetFolderFromPath(string path)
        {
            return new DiskFolder(Directory.Exists(path) ? Path.GetFullPath(path) : Path.Combine(DataFolder, path.TrimStart('/', '\\')));
        }
    }

    class DiskFolder : IFolder
    {
        readonly string path;

        public DiskFolder(string path)
        {
            this.path = path;
        }

        public string Name => Path.GetFileName(path.TrimEnd('/', '\\'));

        public IFolder CreateFolder(string name, CreationCollisionOption option)
        {
            var full = Path.Combine(path, name);
            if (option == CreationCollisionOption.ReplaceExisting && Directory.Exists(full))
            {
                Directory.Delete(full, true);
            }
            return new DiskFolder(Directory.CreateDirectory(full).FullName);
        }

        public IList<IFile> GetFiles()
        {
            return Directory.GetFiles(path).OrderBy(f => f, StringComparer.Ordinal).Select(f => (IFile)new DiskFile(f)).ToList();
        }

        public IFile GetFile(string name)
        {
            var full = Path.Combine(path, name);
            if (!File.Exists(full))
            {
                throw new FileNotFoundException("No such file", full);
            }
            return new DiskFile(full);
        }

        public IFile CreateFile(string name, CreationCollisionOption option)
        {
            var full = Path.Combine(path, name);
            if (option == CreationCollisionOption.ReplaceExisting || !File.Exists(full))
            {
                Directory.CreateDirectory(path);
                File.WriteAllBytes(full, new byte[0]);
            }
            return new DiskFile(full);
        }
    }

    class DiskFile : IFile
    {
        public DiskFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public Stream Open(FileAccess access)
        {
            return new FileStream(FullPath, access == FileAccess.Read ? FileMode.Open : FileMode.OpenOrCreate, access, FileShare.Read);
        }

        public void Delete()
        {
            File.Delete(FullPath);
        }
    }
}

namespace Plugin.NetStandardStorage.Abstractions.Interfaces
{
    public interface IFileSystem
    {
        IFolder LocalStorage { get; }

        IFolder GetFolderFromPath(string path);
    }

    public interface IFolder
    {
        string Name { get; }

        IFolder CreateFolder(string name, CreationCollisionOption option);

        IList<IFile> GetFiles();

        IFile GetFile(string name);

        IFile CreateFile(string name, CreationCollisionOption option);
    }

    public interface IFile
    {
        string FullPath { get; }

        Stream Open(FileAccess access);

        void Delete();
    }
}

namespace Plugin.NetStandardStorage.Abstractions.Types
{
    public enum CreationCollisionOption
    {
        OpenIfExists,
        ReplaceExisting
    }
}
