// Stand-in for the Xamarin.Essentials package (served, but it throws off the phone): only the
// members AppStandard calls. The device is a phone with Android on line; what a phone would hand
// to a share sheet or a mail app is printed to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>
        /// Fixed at Internet in this stub, so every connectivity check passes; Xamarin.Essentials
        /// reports the device's current access.
        /// </summary>
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public static class AppInfo
    {
        public static string VersionString => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName().Version.ToString();
    }

    public enum DevicePlatform
    {
        Android,
        iOS
    }

    public enum DeviceIdiom
    {
        Phone,
        Tablet
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
        public static string VersionString => Environment.OSVersion.Version.ToString();
        public static string Manufacturer => Dmi("sys_vendor");
        public static string Model => Dmi("product_name");

        static string Dmi(string name)
        {
            try
            {
                return File.ReadAllText("/sys/class/dmi/id/" + name).Trim();
            }
            catch (Exception)
            {
                return Environment.MachineName;
            }
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }
        public ShareFile File { get; set; }
        public System.Drawing.Rectangle PresentationSourceBounds { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            // Prints the title and path and finishes at once; Xamarin.Essentials opens the
            // platform share sheet.
            Console.WriteLine("[share] " + request.Title + ": " + request.File?.FullPath);
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            // Prints the message; Xamarin.Essentials opens a mail composer instead.
            Console.WriteLine("[e-mail] To: " + string.Join(", ", message.To ?? new List<string>()));
            Console.WriteLine("[e-mail] Subject: " + message.Subject);
            Console.WriteLine(message.Body);
            return Task.CompletedTask;
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }
}
