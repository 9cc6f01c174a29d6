// Stand-in for the Android head (MainActivity) and the phone: starts AppStandard on the stand-in
// platform with the Droid head's services, pointed at the order server on this machine, and runs
// the console screen on standard input and output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Acr.UserDialogs;
using AppStandard.Droid.Services;
using AppStandard.Model;
using Plugin.Media;

namespace AppStandard.Host
{
    public static class Program
    {
        /// <summary>
        /// Settings: APPSTANDARD_DATA (default ~/.appstandard), APPSTANDARD_PICTURES,
        /// APPSTANDARD_SERVER (default 127.0.0.1), APPSTANDARD_PORT (default 8480).
        /// </summary>
        public static void Main()
        {
            Console.InputEncoding = Console.OutputEncoding = new UTF8Encoding(false);
            var data = Setting("APPSTANDARD_DATA", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".appstandard"));
            var phone = Phone.Start(Path.GetFullPath(data), Setting("APPSTANDARD_SERVER", "127.0.0.1"), int.Parse(Setting("APPSTANDARD_PORT", "8480")), Setting("APPSTANDARD_PICTURES", null));
            phone.RunConsole(Console.In, Console.Out, Console.IsInputRedirected);
        }

        static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrWhiteSpace(value) ? fallback : value;
        }
    }

    public partial class Phone
    {
        /// <summary>
        /// Starts AppStandard as MainActivity does: data under dataFolder, the order server at
        /// http://server:port/, gallery and camera pictures in picturesFolder (null: the stubs'
        /// default, dataFolder/Pictures). The stand-in packages find the folders in the process
        /// environment, so this sets APPSTANDARD_DATA (and APPSTANDARD_PICTURES when given).
        /// </summary>
        public static Phone Start(string dataFolder, string server, int port, string picturesFolder = null)
        {
            dataFolder = Path.GetFullPath(dataFolder);
            Environment.SetEnvironmentVariable("APPSTANDARD_DATA", dataFolder);
            if (picturesFolder != null)
            {
                Environment.SetEnvironmentVariable("APPSTANDARD_PICTURES", Path.GetFullPath(picturesFolder));
            }
            var baseUrl = "http://" + server + ":" + port + "/";
            return Start(dataFolder, new[] { server }, phone =>
            {
                App.DisplayScreenWidth = PhoneDeviceInfo.Width;
                App.DisplayScreenHeight = PhoneDeviceInfo.Height;
                Services.Register(phone);
                App.GallavoService = new GALLAVOServer(baseUrl + "cgi-bin/SOAPpts");
                Definitions.RestBaseUrl = baseUrl + "rest/";
                Definitions.VideoUploadServer = baseUrl + "files/";
                Definitions.AppLandingPageUrl = baseUrl + "app";
                Definitions.DefaultVideoUrl = baseUrl + "files/default.mp4";
                Definitions.DummyQRCodeURL = baseUrl + "app/?preview";
                UserDialogs.Instance = new ConsoleDialogs(phone);
                CrossMedia.ChooseFile = (title, files) => phone.Choose(title, files);
            }, () => new App());
        }

        /// <summary>
        /// The gallery: lists the files and waits for the choice (null when cancelled).
        /// </summary>
        string Choose(string title, IList<string> files)
        {
            var cancel = "cancel";
            var index = Ask(title, files.Select(Path.GetFileName).Concat(new[] { cancel }).ToArray()).Result;
            return index < files.Count ? files[index] : null;
        }
    }
}
